// Stand-in for Unity's UI components (namespace UnityEngine.UI): plain components, nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}

// Stand-in for Unity's crash reporting (namespace UnityEngine.CrashLog): the scripts only name the
// namespace and call nothing in it, so it holds one empty class.
namespace UnityEngine.CrashLog
{
    public static class CrashReporting { }
}
