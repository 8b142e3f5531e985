// Stand-in for the Unity engine (UnityEngine.UI.Image, UnityEngine.UI.Text, UnityEngine.CanvasGroup: state only).
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Text : MonoBehaviour
    {
        public Color color = new Color(0f, 0f, 0f, 1f);
        public string text = string.Empty;
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
