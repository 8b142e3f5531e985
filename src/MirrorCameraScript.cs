using UnityEngine;

/// <summary>
/// The mirror's camera, rendered by MirrorReflectionScript when the mirror is drawn.
/// </summary>
public class MirrorCameraScript : MonoBehaviour
{
    public void RenderMirror()
    {
        GetComponent<Camera>().Render();
    }
}
