/*
 * Plays UI clips as one-shots on a single source, exposed through a static _instance set in Awake.
 */
using UnityEngine;

public class UISoundManager : MonoBehaviour
{
    public static UISoundManager _instance;
    public AudioSource _SoundFx;
    void Awake()
    {
        _instance = this;
    }

    public void PlaySoundWithClip(AudioClip _clip)
    {
        _SoundFx.PlayOneShot(_clip);
    }
}
