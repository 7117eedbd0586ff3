/*
 * Holds one AudioSource per kind of sound plus one clip table. Each public method only picks its
 * source, and PlayOn looks up the clip by Sounds value. Awake stores this object in the static
 * instance field.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds, each with its clip from clips (indexed by Sounds), and only while
/// sound is on.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioSource soundAudioSource;
    public AudioSource ballshootAudioSource;
    public AudioSource fantasticAudioSource;
    public AudioSource amazingAudioSource;
    public AudioSource awesomeAudioSource;
    public AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }

    public void PlaySound(Sounds sound)
    {
        PlayOn(soundAudioSource, sound);
    }

    public void PlayBallShootSound(Sounds sound)
    {
        PlayOn(ballshootAudioSource, sound);
    }

    public void PlayFantasticSound(Sounds sound)
    {
        PlayOn(fantasticAudioSource, sound);
    }

    public void PlayAmazingSound(Sounds sound)
    {
        PlayOn(amazingAudioSource, sound);
    }

    public void PlayAwesomeSound(Sounds sound)
    {
        PlayOn(awesomeAudioSource, sound);
    }

    void PlayOn(AudioSource source, Sounds sound)
    {
        // Plays only when soundStatus is exactly 1. An unset value reads 0, so a new player starts
        // with sound off.
        if (Prefs.soundStatus.Equals(1))
        {
            // PlayOneShot lets sounds overlap on one source.
            source.PlayOneShot(clips[(int)sound]);
        }
    }
}
