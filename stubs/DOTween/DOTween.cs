// Stand-in for DOTween (DG.Tweening: enums, callback, DOTween settings).
namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Easing curves; a tween eases with OutQuad unless told otherwise.</summary>
    public enum Ease { Linear, InOutSine, InCubic, OutQuad }

    public enum PathType { Linear, CatmullRom }

    /// <summary>How a path tween orients its target: Ignore leaves the rotation alone.</summary>
    public enum PathMode { Ignore }

    /// <summary>Fast turns to the given angles; LocalAxisAdd adds them to the local rotation.</summary>
    public enum RotateMode { Fast, LocalAxisAdd }

    public static class DOTween
    {
        /// <summary>Editor path drawing; kept only.</summary>
        public static bool drawGizmos;
    }
}
