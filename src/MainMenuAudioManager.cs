/*
 * Plays menu sound effects and keeps the menu audio sources in line with the stored music and
 * sound settings, reachable through the static _instance set in Awake. Update polls the
 * preferences each frame, so a changed setting takes effect on the next frame without any
 * notification. The play methods send their clip through the shared SFX source as a one-shot, but
 * only while sound is enabled.
 */
using UnityEngine;

public class MainMenuAudioManager : MonoBehaviour
{

    public AudioSource _aeroplaneAudioSource;
    public AudioSource _audioSourceSFX;
    public AudioSource _audioSourceMusic;

    public AudioClip mainMenuSound;
    public AudioClip buttonClickSound;
    public AudioClip inSettingButtonClickSound;
    public AudioClip planeSelectionSound;
    public AudioClip ErrorSound;
    public AudioClip TransitionSound;
    public AudioClip StartSound;

    public static MainMenuAudioManager _instance;

    private void Awake()
    {
        _instance = this;
    }

    void Update()
    {
        // Only the music and aeroplane sources are switched here; the SFX source stays enabled,
        // and each play method checks the sound setting itself.
        if (PlayerPrefsHelper.getMusic())
        {
            _audioSourceMusic.enabled = true;
        }
        else
        {
            _audioSourceMusic.enabled = false;
        }

        if (PlayerPrefsHelper.getSound())
        {
            _aeroplaneAudioSource.enabled = true;
        }
        else
        {
            _aeroplaneAudioSource.enabled = false;
        }


    }

    public void PlayButtonClickSound()
    {

        if (PlayerPrefsHelper.getSound())
        {
            _audioSourceSFX.PlayOneShot(buttonClickSound);
        }
        else
            return;
    }

    public void PlayButtonSettingClickSound()
    {
        if (PlayerPrefsHelper.getSound())
        {
            _audioSourceSFX.PlayOneShot(inSettingButtonClickSound);
        }
        else
            return;
    }

    public void PlayErrorSound()
    {
        if(PlayerPrefsHelper.getSound())
        {
            _audioSourceSFX.PlayOneShot(ErrorSound);
        }
        else
            return;
    }

    public void PlayTransitionSound()
    {
        if (PlayerPrefsHelper.getSound())
        {
            _audioSourceSFX.PlayOneShot(TransitionSound);
        }
        else
            return;
    }

    public void PlayStartSound()
    {
        if (PlayerPrefsHelper.getSound())
        {
            _audioSourceSFX.PlayOneShot(StartSound);
        }
        else
            return;
    }
}
