// Stand-in for DOTween (DG.Tweening.Tweener and its settings).
using System;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    /// <summary>
    /// One running tween on a transform: after its delay it reads its start values, then applies the
    /// eased progress 0..1 each frame on scaled time, loop after loop (-1 loops = endless).
    /// </summary>
    public class Tweener
    {
        internal readonly Transform target;
        internal float delay;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;
        internal bool killed;
        internal TweenCallback onComplete, onStepComplete;
        readonly float duration;
        readonly Action begin;
        readonly Action<float> apply;
        float elapsed;
        int done;
        bool started, finished;

        internal Tweener(Transform target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            TweenManager.Add(this);
        }

        internal void Tick(float dt)
        {
            if (target == null) { killed = true; return; }
            if (finished) return;
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f) return;
                dt = -delay;
            }
            if (!started) { started = true; begin(); }
            elapsed += dt;
            if (elapsed < duration) { apply(Eased(elapsed / duration)); return; }
            apply(1f);
            done++;
            if (onStepComplete != null) onStepComplete();
            if (killed) return;
            if (loops >= 0 && done >= loops) Complete();
            else elapsed = duration > 0f ? elapsed % duration : 0f;
        }

        /// <summary>Ends the tween: with jump, its value goes to the end first; OnComplete fires.</summary>
        internal void Complete(bool jump = false)
        {
            if (jump)
            {
                if (!started) { started = true; begin(); }
                apply(1f);
            }
            finished = true;
            killed = killed || autoKill;
            if (onComplete != null) onComplete();
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return 0.5f - 0.5f * Mathf.Cos(t * Mathf.PI);
                case Ease.InCubic: return t * t * t;
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    /// <summary>Settings chained on a tween; each returns the tween.</summary>
    public static class TweenSettingsExtensions
    {
        public static Tweener SetDelay(this Tweener t, float delay) { t.delay = delay; return t; }

        public static Tweener SetEase(this Tweener t, Ease ease) { t.ease = ease; return t; }

        /// <summary>-1 loops forever; each loop starts over from the start values.</summary>
        public static Tweener SetLoops(this Tweener t, int loops) { t.loops = loops; return t; }

        /// <summary>False keeps a finished tween until DOKill.</summary>
        public static Tweener SetAutoKill(this Tweener t, bool autoKill) { t.autoKill = autoKill; return t; }

        public static Tweener OnComplete(this Tweener t, TweenCallback action) { t.onComplete = action; return t; }

        /// <summary>Fires at the end of each loop, before OnComplete on the last one.</summary>
        public static Tweener OnStepComplete(this Tweener t, TweenCallback action) { t.onStepComplete = action; return t; }
    }
}
