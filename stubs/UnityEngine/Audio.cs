// Stand-in for Unity's audio: AudioSource, AudioClip, AudioListener and UnityEngine.Audio.AudioMixerGroup.
// Nothing is heard; a source only keeps what the scripts set and read.
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
