// Stand-in for the Unity engine (UnityEngine.Animator, Animation, ParticleSystem: state only).
using System.Collections.Generic;

namespace UnityEngine
{
    // No state machine runs, so the current state carries no tag.
    public struct AnimatorStateInfo
    {
        public bool IsTag(string tag) { return false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly HashSet<string> triggers = new HashSet<string>();

        public bool isInitialized { get { return true; } }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void Play(string stateName) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }

    public class Animation : Behaviour
    {
        string playing;
        public bool isPlaying { get { return playing != null; } }
        public bool Play() { return Play("default"); }
        public bool Play(string animation) { playing = animation; return true; }
        public void Stop() { playing = null; }
    }

    // Plays for the default duration of five seconds after Play, unless stopped first.
    public class ParticleSystem : Component
    {
        const double Duration = 5.0;
        double stopAt = double.NegativeInfinity;

        public bool isPlaying { get { return Host.time < stopAt; } }
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { stopAt = Host.time + Duration; }
        public void Stop() { stopAt = double.NegativeInfinity; }
    }
}
