// Stand-in for DOTween (DG.Tweening.Plugins.Options: options of vector tweens).
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    /// <summary>Options of a position tween: with snapping, values are rounded to whole units.</summary>
    public struct VectorOptions
    {
        internal bool snapping;

        internal Vector3 Apply(Vector3 v)
        {
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }
    }
}
