// Stand-in for DOTween (DG.Tweening.Plugins: the path plugin).
using UnityEngine;
using DG.Tweening.Plugins.Core.PathCore;

namespace DG.Tweening.Plugins
{
    /// <summary>Makes path tweens: from the target's position at the start through the waypoints.</summary>
    public static class PathPlugin
    {
        internal static Tweener Create(Transform target, Vector3[] waypoints, float duration, PathType type, int resolution)
        {
            Path path = null;
            return new Tweener(target, duration, () =>
            {
                Vector3[] points = new Vector3[waypoints.Length + 1];
                points[0] = target.position;
                waypoints.CopyTo(points, 1);
                path = new Path(type, points, resolution);
            }, e => target.position = path.GetPoint(e));
        }
    }
}
