using UnityEngine;

/// <summary>
/// Plays the menu's click clips on its AudioSource; the sound and music toggles go through the
/// scene's SoundListnerManager, so its flags, button sprites and sources follow.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public AudioClip BtnClickClip;
    public AudioClip CloseClickClip;

    AudioSource _source;

    void Awake()
    {
        Instance = this;
        _source = GetComponent<AudioSource>();
    }

    public void PlayOnShot(AudioClip clip)
    {
        _source.PlayOneShot(clip);
    }

    public void MusicToggling()
    {
        FindObjectOfType<SoundListnerManager>().MuteSoundEMusic();
    }

    public void SoundToggling()
    {
        FindObjectOfType<SoundListnerManager>().MuteSoundEffects();
    }
}
