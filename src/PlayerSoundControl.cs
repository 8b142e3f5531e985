using UnityEngine;

/// <summary>
/// The pet's own eating sound, played by MouseZoon for the pets that have one.
/// </summary>
public class PlayerSoundControl : MonoBehaviour
{
    public AudioClip EatAudio;
}
