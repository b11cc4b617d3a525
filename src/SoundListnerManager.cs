/*
 * Lets two buttons mute sound effects and music separately. Start gathers the scene's AudioSources
 * once, sorts them by mixer group name, and disables those whose category flag is off. The toggle
 * methods flip the static flag, swap the button sprite, and enable or disable only the sources
 * gathered then. The flags are static, so the choice carries into later scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SoundListnerManager : MonoBehaviour
{

    public Sprite SoundBtnEnabledImage;
    public Sprite SoundBtnDisabledImage;

    public Sprite MusicBtnEnabledImage;
    public Sprite MusicBtnDisabledImage;
    
    /// <summary>
    /// Both flags default to false, so until a toggle sets them, Start disables every source it
    /// finds.
    /// </summary>
    public static bool isEffectOn;
    public static bool isMusicOn;

    public AudioSource[] AllAudioSource;
    public List<AudioSource> AllAudioSourceEffect;
    public List<AudioSource> AllAudioSourceMusic;

    public GameObject btnSound;
    public GameObject btnMusic;
    
    void Start()
    {
        // FindObjectsOfType returns only components on active objects, so sources created or
        // activated later are not controlled.
        AllAudioSource = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (var item in AllAudioSource)
        {
            // Each source needs an output mixer group, since its name is read; any group not named
            // effects counts as music.
            if (item.outputAudioMixerGroup.name=="effects")
            {
                AllAudioSourceEffect.Add(item);
                if (!isEffectOn)
                {
                    item.enabled=false;
                    btnSound.GetComponent<Image>().sprite = SoundBtnDisabledImage;
                }
            }
            else
            {
                AllAudioSourceMusic.Add(item);
                if (!isMusicOn)
                {
                    item.enabled=false;
                    btnMusic.GetComponent<Image>().sprite = MusicBtnDisabledImage;
                }
            }
        }

    }
    public void MuteSoundEffects()
    {
        if(isEffectOn)
            {
                isEffectOn = false;
                btnSound.GetComponent<Image>().sprite=SoundBtnDisabledImage;
                
                foreach (var item in AllAudioSourceEffect)
                {
                    item.enabled=false;
                }
            }
            else
            {
                isEffectOn=true;
                btnSound.GetComponent<Image>().sprite=SoundBtnEnabledImage;
                
                foreach (var item in AllAudioSourceEffect)
                {
                    item.enabled=true;
                }
            }
    }

    public void MuteSoundEMusic()
    {
        if(isMusicOn)
            {
                isMusicOn = false;
                btnMusic.GetComponent<Image>().sprite=MusicBtnDisabledImage;
                
                foreach (var item in AllAudioSourceMusic)
                {
                    item.enabled=false;
                }
            }
            else
            {
                isMusicOn=true;
                btnMusic.GetComponent<Image>().sprite=MusicBtnEnabledImage;
                
                foreach (var item in AllAudioSourceMusic)
                {
                    item.enabled=true;
                }
            }
    }
}
