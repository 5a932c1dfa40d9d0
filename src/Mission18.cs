/*
 * Runs a night storm mission in which lightning strikes after explosionTime seconds.
 * CheckPointTriger starts the lightning and the health drain, and five seconds later
 * ExplosionTrigger marks the plane exploded and damages it. Once exploded, Update shows a one-time
 * instruction to reach the closest airport. The mission fails when the remaining time to reach the
 * ground runs out. Stopping the plane, or passing the takeoff point, reports objectives; in the
 * second case airport1 and airport2 grant the second and third.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Mission18 : MissionSpecs {

    public int explosionTime;
    public float timeTOReachGround;
    public StopPoint airport1;
    public StopPoint airport2;

    private int counter;
    private int strikeCounter;
    private bool healthDepletion;
    private float throttleInput;
    private float timer;
    private bool firstObjective = true;
    private bool secondObjective = false;
    private bool thirdObjective = false;
    private bool isExploded;

    void OnEnable() {
        OnEnableParent();
        m_aeroplane.GetComponent<AeroplaneExplossion>().isMissileHitMission = false;
        m_GamePlayManager.infoText.text = missionDescription;
        m_GamePlayManager.LoaderBarUIObject.gameObject.SetActive(true);
    }

    void Start() {
        WeatherController._instance._wetherType = WeatherController.WeatherType.ThunderNightWeather;
        m_aeroplane.GetComponent<AeroPlaneLights>().NightEffectOn();
        OnStart();
        m_aeroplane.GetComponent<AeroplaneExplossion>().damagePartical.SetActive(false);
        _controller.HEALTH = 100.0f;
        m_GamePlayManager.LoaderBarFillAmount(_controller.HEALTH / 100.0f);
    }

    void OnDisable() {
        OnDisableParent();
    }

    void Update() {
        // The bar and timer update before the isMissionFailed check, so they keep running after
        // failure.
        m_GamePlayManager.LoaderBarFillAmount(_controller.HEALTH / 100.0f);
        timer += Time.deltaTime;

        if (timer > explosionTime) {
            strikeCounter++;
            // strikeCounter lets the strike start only once, although the condition stays true on
            // later frames.
            if (strikeCounter == 1) {
                CheckPointTriger();
            }
        }

        if (isExploded) {
            m_GamePlayManager.isExploded = true;
            counter++;
            // counter allows the instruction and coroutine to start only on the first exploded
            // frame.
            if (counter == 1) {
                StartCoroutine(ThrottleTutorial(5));
                GamePlayManager._Instance.infoText.text = "Reach the Closest Airport";
                GamePlayManager._Instance.infoButton();
            }
        }

        if (isMissionFailed) {
            return;
        }
        if (healthDepletion) {
            // Health is overwritten with half the remaining time each frame: with 60 seconds left
            // it reads 30 and falls by 0.5 per second, replacing any value set elsewhere.
            _controller.HEALTH = (0.5f * timeTOReachGround);
            timeTOReachGround -= Time.deltaTime;
        }

        if (timeTOReachGround <= 0) {
            MissionFailedManager._instance.isHealthEmpty = true;
            MissionFailed();
        }

        // Speed below 0.1 counts as stopped. With the drain active, health of at least 50 needs
        // 100 or more seconds left.
        if (_controller.m_Rigidbody.velocity.magnitude < 0.1f){
            if(_controller.HEALTH >= 50.0f) {
                secondObjective = true;
            }
            MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 15);
        }
    }

    private void CheckPointTriger() {
        StartCoroutine(WeatherController._instance.LightningFall(6));
        healthDepletion = true;
        StartCoroutine(ExplosionTrigger(5));
    }

    /// <summary>
    /// Runs five seconds after the lightning starts, so the drain begins before the plane is marked
    /// exploded.
    /// </summary>
    private IEnumerator ExplosionTrigger(float time) {
        Debug.Log("Lightning Trigger is On");
        yield return new WaitForSeconds(time);
        isExploded = true;
        m_aeroplane.GetComponent<AeroplaneExplossion>().Damage(50);
        m_aeroplane.GetComponent<AeroplaneExplossion>().damagePartical.SetActive(true);
    }

    public void TakeOffPointTriger() {
        if (airport1.isChecked) {
            secondObjective = true;
        }
        if (airport2.isChecked) {
            thirdObjective = true;
        }
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 15);
    }
    private IEnumerator ThrottleTutorial(float time) {
        yield return new WaitForSeconds(time);
    }
}
