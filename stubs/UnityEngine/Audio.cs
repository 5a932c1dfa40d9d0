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
        AudioClip m_LastOneShot;
        int m_OneShotCount;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        /// <summary>Between Play and Stop, while the source is active and enabled.</summary>
        public bool isPlaying { get { return m_Playing && isActiveAndEnabled; } }
        /// <summary>Stand-in only: the last clip given to PlayOneShot, and how many were played.</summary>
        public AudioClip lastOneShot { get { return m_LastOneShot; } }
        public int oneShotCount { get { return m_OneShotCount; } }

        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { m_LastOneShot = clip; m_OneShotCount++; }
    }
}
