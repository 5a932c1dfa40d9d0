// Stand-in for Unity's audio (AudioClip, AudioSource, AudioListener): keeps what is set and played; no sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip() { }

        public float length { get; set; }
    }

    public class AudioBehaviour : Behaviour
    {
    }

    public class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class AudioSource : AudioBehaviour
    {
        bool m_Playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }

        /// <summary>Between Play and Stop, while the source is active and enabled.</summary>
        public bool isPlaying { get { return m_Playing && isActiveAndEnabled; } }

        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
