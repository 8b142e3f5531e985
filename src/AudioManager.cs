using UnityEngine;

/// <summary>
/// Plays the bubble game's sound effects through the AudioSource on its object, added if missing.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    private AudioSource source;

    /// <summary>
    /// PlayOneShot lets sounds overlap without cutting each other off.
    /// </summary>
    public void PlaySound(AudioClip clip)
    {
        if (source == null)
        {
            source = GetComponent<AudioSource>();
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
        }
        source.PlayOneShot(clip);
    }
}
