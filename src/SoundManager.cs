/*
 * Plays the game's sound effects and music through four AudioSources, and turns the effect and
 * music objects on or off from saved settings. Awake stores the static _Instance and applies the
 * saved settings. OnEnable subscribes to Events so later changes apply, and OnDisable
 * unsubscribes; both need Events._Instance to exist at that time. Shooting, danger and prompt
 * sounds are switched by activating objects or enabling sources rather than by stopping clips.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public AudioClip missileLaunch;
    public AudioClip bulletHit;
    public AudioClip checkpointSound;
    public AudioClip dangerSound;
    public AudioClip clickSoundClip;
    public AudioClip denySoundClip;
    public AudioClip starSoundClip;
    public AudioClip gameMusicClip;

    public AudioSource _SoundFx;
    public AudioSource _shootFx;
    public AudioSource LoppingSoundFX;
    public AudioSource _gameMusic;

    public GameObject soundEffectsObject;
    public GameObject gameMusicObject;

    /// <summary>
    /// Set in Awake; if there is more than one SoundManager, the last to wake is the one stored.
    /// </summary>
    public static SoundManager _Instance;
    void Awake()
    {
        _Instance = this;
        // Applied here as well as on events, so the saved settings hold before any change is
        // raised.
        soundStateChange();
        musicStateChange();
    }

    void OnEnable()
    {
        AddEvents();
    }

    void AddEvents()
    {
        Events._Instance.soundStateChange += soundStateChange;
        Events._Instance.musicStateChange += musicStateChange;
    }

    void RemoveEvents()
    {
        Events._Instance.soundStateChange -= soundStateChange;
        Events._Instance.musicStateChange -= musicStateChange;
    }

    void soundStateChange()
    {
        if (PlayerPrefsHelper.getSound())
        {
            soundEffectsObject.SetActive(true);
        }
        else
        {
            soundEffectsObject.SetActive(false);
        }
    }

    void musicStateChange()
    {
        if (PlayerPrefsHelper.getMusic())
        {
            gameMusicObject.SetActive(true) ;
        }
        else
        {
            gameMusicObject.SetActive(false);
        }
    }

   /// <summary>
   /// Silences the three effect sources by disabling them and enables only _gameMusic;
   /// ClosePromptSound reverses exactly these four switches.
   /// </summary>
   public void OpenPromptSounds()
    {
        _SoundFx.enabled = false;
        _shootFx.enabled = false;
        LoppingSoundFX.enabled = false;
        _gameMusic.enabled = true;

    }
    public void ClosePromptSound()
    {
        _SoundFx.enabled = true;
        _shootFx.enabled = true;
        LoppingSoundFX.enabled = true;
        _gameMusic.enabled = false;
    }
    public void playClickSound()
    {
        _SoundFx.PlayOneShot(clickSoundClip);
    }

    public void playDenySound()
    {
        _SoundFx.PlayOneShot(denySoundClip);
    }

    public void playCheckpointSound()
    {
        Debug.Log("Play Checkpoint Sound");
        _SoundFx.PlayOneShot(checkpointSound);
    }

    public void playStarSound()
    {
        _SoundFx.PlayOneShot(starSoundClip);
    }

    public void playMissileLaunch()
    {
        _SoundFx.PlayOneShot(missileLaunch);
    }

     public void playBulletHitFx(){
         _shootFx.PlayOneShot(bulletHit);
         // The one-second stop uses scaled time, so with Time.timeScale at 0 it waits until time
         // runs again.
         StartCoroutine(stopAudio(_shootFx, 1));
     }
     IEnumerator stopAudio(AudioSource _audioSource, float time)
     {
        yield return new WaitForSeconds(time);
        _audioSource.Stop();
     }
     
    public void playShootFx(){
        // The shooting sound is tied to the object's active state; stopShootFx deactivates the
        // object instead of stopping a clip.
        if(!_shootFx.gameObject.activeSelf){
            _shootFx.gameObject.SetActive(true);
        }
    }

    public void stopShootFx()
    {
        _shootFx.gameObject.SetActive(false);
    }

    public void PlayDangerSound()
    {
        LoppingSoundFX.clip = dangerSound;
        LoppingSoundFX.gameObject.SetActive(true);
        // The object is activated before Play, since a source on an inactive object does not play.
        LoppingSoundFX.Play();
    }

    public void StopDangerSound()
    {
        LoppingSoundFX.gameObject.SetActive(false);
    }


     public void PlaySoundWithClip(AudioClip _clip)
    {
        // Skipped while _SoundFx reports that it is playing, so rapid calls do not stack;
        // PlayOneShotWithClip below always plays.
        if (!_SoundFx.isPlaying)
        {
            _SoundFx.PlayOneShot(_clip);
        }
    }

    public void PlayOneShotWithClip(AudioClip _clip)
    {
        _SoundFx.PlayOneShot(_clip);
    }

    void OnDisable()
    {
        RemoveEvents();
    }
}
