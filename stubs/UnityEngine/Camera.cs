// Stand-in for the Unity engine (UnityEngine.Camera: plain projections, one world unit = 100 pixels).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100f;

        public RenderTexture targetTexture;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

        // The enabled camera tagged "MainCamera" on an active object.
        public static Camera main
        {
            get
            {
                foreach (Component c in Host.comps)
                {
                    Camera cam = c as Camera;
                    if (cam != null && !cam.destroyed && cam.en && cam.go.tag == "MainCamera" && cam.go.activeInHierarchy) return cam;
                }
                return null;
            }
        }

        public int pixelWidth { get { return Host.ScreenWidth; } }
        public int pixelHeight { get { return Host.ScreenHeight; } }

        // Fills the target texture with the background colour.
        public void Render()
        {
            if (targetTexture != null) targetTexture.Fill(backgroundColor);
        }

        // The camera's position is the screen centre; it looks along +z.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) * PixelsPerUnit + pixelWidth / 2f, (position.y - c.y) * PixelsPerUnit + pixelHeight / 2f, position.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - pixelWidth / 2f) / PixelsPerUnit + c.x, (position.y - pixelHeight / 2f) / PixelsPerUnit + c.y, c.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
        }
    }
}
