// Stand-in for DOTween (DG.Tweening: the Transform shortcuts).
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    /// <summary>Tweens started straight from a Transform. Start values are read when each tween starts.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            VectorOptions options = new VectorOptions { snapping = snapping };
            Vector3 start = Vector3.zero;
            return new Tweener(t, duration, () => start = t.position, e => t.position = options.Apply(Lerp(start, endValue, e)));
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            VectorOptions options = new VectorOptions { snapping = snapping };
            Vector3 start = Vector3.zero;
            return new Tweener(t, duration, () => start = t.localPosition,
                e => t.localPosition = options.Apply(Lerp(start, new Vector3(endValue, start.y, start.z), e)));
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(t, duration, () => start = t.localScale, e => t.localScale = Lerp(start, endValue, e));
        }

        /// <summary>Fast turns the rotation to endValue by the shortest way; LocalAxisAdd turns the local rotation on by endValue.</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero;
            Quaternion local = Quaternion.identity;
            if (mode == RotateMode.LocalAxisAdd)
                return new Tweener(t, duration, () => local = t.localRotation, e => t.localRotation = local * Quaternion.Euler(endValue * e));
            return new Tweener(t, duration, () => start = t.eulerAngles, e => t.rotation = Quaternion.Euler(
                Mathf.LerpAngle(start.x, endValue.x, e), Mathf.LerpAngle(start.y, endValue.y, e), Mathf.LerpAngle(start.z, endValue.z, e)));
        }

        /// <summary>Moves to endValue in numJumps arcs, each rising jumpPower above the straight line.</summary>
        public static Tweener DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            VectorOptions options = new VectorOptions { snapping = snapping };
            Vector3 start = Vector3.zero;
            return new Tweener(t, duration, () => start = t.position, e =>
            {
                float hop = e * numJumps - Mathf.Floor(e * numJumps);
                t.position = options.Apply(Lerp(start, endValue, e) + Vector3.up * (jumpPower * 4f * hop * (1f - hop)));
            });
        }

        /// <summary>Shakes `vibrato` times along strength turned up to `randomness` degrees, fading out, and ends where it began.</summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato, float randomness)
        {
            Vector3 start = Vector3.zero;
            Vector3 way = Quaternion.Euler(0f, 0f, Random.Range(-randomness, randomness)) * strength;
            return new Tweener(t, duration, () => start = t.position,
                e => t.position = start + way * (Mathf.Sin(e * vibrato * 2f * Mathf.PI) * (1f - e)));
        }

        /// <summary>Moves from the current position through the waypoints at an even speed.</summary>
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Ignore, int resolution = 10)
        {
            return PathPlugin.Create(t, path, duration, pathType, resolution);
        }

        /// <summary>Stops the tweens on this transform; with complete they jump to their end first. Returns how many.</summary>
        public static int DOKill(this Transform t, bool complete = false)
        {
            return TweenManager.Kill(t, complete);
        }

        static Vector3 Lerp(Vector3 a, Vector3 b, float e) { return e >= 1f ? b : a + (b - a) * e; }
    }
}
