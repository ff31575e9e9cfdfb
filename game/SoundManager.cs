using UnityEngine;

/// <summary>
/// Plays the guitar's notes through the AudioSource on its own object.
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set when it wakes.
    /// </summary>
    public static SoundManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void PlayAudioClip(AudioClip clip, float volume)
    {
        GetComponent<AudioSource>().PlayOneShot(clip, volume);
    }
}
