// Stand-in for DOTween (DG.Tweening.Plugins.Core.PathCore: path maths).
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>
    /// A path through its points, straight (Linear) or a Catmull-Rom curve that passes through each
    /// point. Points along it are found by travelled length, measured in `resolution` steps a segment.
    /// </summary>
    public class Path
    {
        readonly Vector3[] points;
        readonly PathType type;
        readonly int resolution;
        readonly float[] lengths;

        internal Path(PathType type, Vector3[] points, int resolution)
        {
            this.type = type;
            this.points = points;
            this.resolution = Mathf.Max(1, resolution);
            lengths = new float[(points.Length - 1) * this.resolution + 1];
            for (int k = 1; k < lengths.Length; k++)
                lengths[k] = lengths[k - 1] + (At((float)k / this.resolution) - At((float)(k - 1) / this.resolution)).magnitude;
        }

        /// <summary>The point at a share 0..1 of the path's length.</summary>
        internal Vector3 GetPoint(float share)
        {
            int last = lengths.Length - 1;
            if (share >= 1f || last == 0) return points[points.Length - 1];
            float goal = share * lengths[last];
            int k = 0;
            while (k < last - 1 && lengths[k + 1] < goal) k++;
            float span = lengths[k + 1] - lengths[k];
            float part = span > 0f ? (goal - lengths[k]) / span : 0f;
            return At((k + part) / resolution);
        }

        /// <summary>The point at t along the points: segment (int)t, at its share t - (int)t.</summary>
        Vector3 At(float t)
        {
            int i = Mathf.Min((int)t, points.Length - 2);
            float u = t - i;
            Vector3 b = points[i], c = points[i + 1];
            if (type == PathType.Linear) return b + (c - b) * u;
            Vector3 a = points[Mathf.Max(i - 1, 0)], d = points[Mathf.Min(i + 2, points.Length - 1)];
            return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
        }
    }
}
