// Stand-in for DOTween (DG.Tweening.DOTweenPath, the path component).
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>A path set up on the object in the scene; DOPlay moves the object along it.</summary>
    public class DOTweenPath : MonoBehaviour
    {
        public Vector3[] waypoints = new Vector3[0];
        public float duration = 1f;
        public PathType pathType = PathType.Linear;
        public Ease easeType = Ease.OutQuad;

        public void DOPlay()
        {
            transform.DOPath(waypoints, duration, pathType).SetEase(easeType);
        }
    }
}
