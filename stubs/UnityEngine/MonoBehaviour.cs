// Stand-in for the Unity engine (UnityEngine.MonoBehaviour, coroutines, ScriptableObject).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, on, started, deferred;

        // Awake on first activation, then OnEnable/OnDisable as activeInHierarchy && enabled changes.
        internal override void Refresh()
        {
            if (destroyed || go.template || Host.hold > 0) return;
            bool active = go.activeInHierarchy;
            if (!active) Host.StopCoroutines(this);
            if (active && !awoken)
            {
                if (Host.building) { if (!deferred) { deferred = true; Host.deferredWake.Add(this); } return; }
                awoken = true;
                Host.Message(this, "Awake");
                if (destroyed) return;
                active = go.activeInHierarchy;
            }
            bool want = active && en && awoken;
            if (want && !on) { on = true; Host.Message(this, "OnEnable"); }
            else if (!want && on) { on = false; Host.Message(this, "OnDisable"); }
        }

        // Runs the routine at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy || destroyed)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Host.coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

        /// <summary>
        /// The repeat rate is stored as given, with no check; Unity's InvokeRepeating throws when
        /// the rate is non-zero and at most 0.00001.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Host.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running routine: a stack of nested enumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int waitFrame;
        double waitUntil;
        Coroutine waitFor;
        AsyncOperation waitOp;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready
        {
            get
            {
                return Host.frame > waitFrame && Host.time + 1e-6 >= waitUntil
                    && (waitFor == null || waitFor.done) && (waitOp == null || waitOp.isDone);
            }
        }

        internal void Advance()
        {
            waitFor = null; waitOp = null; waitUntil = 0;
            while (stack.Count > 0 && !done)
            {
                IEnumerator e = stack.Peek();
                if (!e.MoveNext()) { stack.Pop(); continue; }
                if (done) return;
                object y = e.Current;
                waitFrame = Host.frame;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                Coroutine c = y as Coroutine;
                if (c != null) { if (c.done) continue; waitFor = c; return; }
                WaitForSeconds w = y as WaitForSeconds;
                if (w != null) waitUntil = Host.time + w.seconds;
                waitOp = y as AsyncOperation;
                return;
            }
            Stop();
        }

        internal void Stop() { done = true; Host.coroutines.Remove(this); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T o = (T)Activator.CreateInstance(typeof(T), true);
            o.objName = typeof(T).Name;
            return o;
        }
    }
}
