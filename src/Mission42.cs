/*
 * Runs a damaged-plane landing mission. Once AeroplaneExplossion reports a missile hit, the
 * throttle is dragged toward idle every frame, and a throttle pointer and a message are shown
 * once. CheckPointTriger, when called, deals 60 damage, shows the timer and starts tying health to
 * the remaining time. Running out of time fails the mission, while touching the ground starts
 * completion 6 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Mission42 : MissionSpecs
{
    int counter;
    public float timeTOReachGround;
    public GameObject m_ThrottlePointer;
    bool healthDepletion;
    float throttleInput;
    bool landed;

    void OnEnable()
    {
        OnEnableParent();
        m_aeroplane.GetComponent<AeroplaneExplossion>().isMissileHitMission = false;
        m_GamePlayManager.infoText.text = missionDescription;
    }

    void Start()
    {
        OnStart();
        m_aeroplane.GetComponent<AeroplaneExplossion>().damagePartical.SetActive(false);
        _controller.HEALTH = 100;
    }
    void OnDisable()
    {
        OnDisableParent();
    }


    void Update()
    {
      // This block runs before the failure check, so the throttle pull continues after failure.
      // Lerp closes 1.5×deltaTime of the gap each frame: at 60 fps the throttle goes from 1 to
      // about 0.95.
      if (m_aeroplane.GetComponent<AeroplaneExplossion>().isMissileHitMission)
        {
            throttleInput = Mathf.Lerp(CrossPlatformInputManager.GetAxis("Throttle"),-1,Time.deltaTime * 1.5f);
            CrossPlatformInputManager.SetAxis("Throttle", throttleInput);
            counter++;
            // counter keeps rising on every frame in the hit state, so the pointer and message
            // appear only on the first such frame.
            if (counter == 1)
            {
                StartCoroutine(ThrottleTutorial(5));
                GamePlayManager._Instance.infoText.text = "Reach the Closest Airport";
                GamePlayManager._Instance.infoButton();
            }
        }

        if (isMissionFailed == true)
        {
            return;
        }

        if (healthDepletion)
        {
            // Health equals half the remaining seconds. For example, 80 seconds left gives 40, and
            // it falls by 0.5 per second.
            _controller.HEALTH = 0.5f * timeTOReachGround;
            timeTOReachGround -= Time.deltaTime;
        }
        if (timeTOReachGround <= 0f)
        {
            MissionFailed();
        }
        // Shown as the raw float, without time formatting.
        m_GamePlayManager.timeUIText.text = timeTOReachGround + string.Empty;
        // The first grounded frame starts the completion, once.
        if (!_controller.isInAir && !landed)
        {
            landed = true;
            GamePlayManager._Instance._cameraFollowScript.ShakeStart(false);
            StartCoroutine(MissionComplete(6f));

        }
    }

    /// <summary>
    /// Starts the countdown display, applies 60 damage and begins the health drain.
    /// </summary>
    public void CheckPointTriger()
    {
        m_GamePlayManager.TimerUIObject.SetActive(true);
        m_aeroplane.GetComponent<AeroplaneExplossion>().Damage(60);
        healthDepletion = true;
    }

    IEnumerator ExplosionTrigger(float time)
    {
        Debug.Log("Lightning Trigger is On");
        yield return new WaitForSeconds(time);
        m_aeroplane.GetComponent<AeroplaneExplossion>().Damage(60);
        
    }
    public IEnumerator MissionComplete(float time)
    {

        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(false, false,false,-1);
    }

    public IEnumerator ThrottleTutorial(float time)
    {
        m_ThrottlePointer.SetActive(true);
        yield return new WaitForSeconds(time);
        m_ThrottlePointer.SetActive(false);
    }
}
