// Stand-in for DOTween (DG.Tweening.Core: the runner that ticks every tween).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>
    /// Lives on a hidden object kept across scene loads, made on first use (again if it was destroyed),
    /// and ticks the tweens each frame on scaled time.
    /// </summary>
    public class TweenManager : MonoBehaviour
    {
        static TweenManager runner;
        static readonly List<Tweener> tweens = new List<Tweener>();

        static TweenManager() { Host.Resetting += () => tweens.Clear(); }

        internal static void Add(Tweener t)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenManager>();
            }
            tweens.Add(t);
        }

        /// <summary>Stops the tweens on the target (completing them first if asked); returns how many.</summary>
        internal static int Kill(Transform target, bool complete)
        {
            int count = 0;
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.killed || t.target != target) continue;
                count++;
                if (complete) t.Complete(true);
                t.killed = true;
            }
            return count;
        }

        void Update()
        {
            foreach (Tweener t in tweens.ToArray())
                if (!t.killed) t.Tick(Time.deltaTime);
            tweens.RemoveAll(t => t.killed);
        }
    }
}
