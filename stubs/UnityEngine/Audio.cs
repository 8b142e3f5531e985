// Stand-in for the Unity engine (UnityEngine.AudioSource and AudioClip: state only, no sound).
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }
}
