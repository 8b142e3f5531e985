// Stand-in for the Unity engine (UnityEngine enums the code names).
namespace UnityEngine
{
    /// <summary>
    /// Unity defines many more key codes than these two.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public enum HideFlags { None = 0, HideAndDontSave = 61 }
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
}
