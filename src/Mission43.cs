/*
 * Runs a lightning-strike landing mission. Update counts time from the start; after explosionTime
 * seconds, CheckPointTriger runs once and starts a 6-second lightning effect and the health drain.
 * Five seconds later the plane takes 60 damage and is marked exploded. From then on, health
 * follows the remaining time, expiry fails the mission, and stopping near either end point sets an
 * objective. TakeOffPointTriger reports completion 3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Mission43 : MissionSpecs
{
    int counter;
    int strikeCounter;
    int missionCompleteCounter;
    /// <summary>
    /// Seconds after start before the strike. It is compared as an int against the float timer.
    /// </summary>
    public int explosionTime;
    public float timeTOReachGround;
    public GameObject endPoint1, endPoint2;
    bool healthDepletion;
    float throttleInput;
    float timer;
    bool isFirstObjCompleted;
    private bool isSecondObjCompleted;
    private bool isThirdObjCompleted;
    bool isExploded;
    void OnEnable()
    {
        OnEnableParent();
        m_aeroplane.GetComponent<AeroplaneExplossion>().isMissileHitMission = false;
        m_GamePlayManager.infoText.text = missionDescription;
        m_GamePlayManager.TimerUIObject.SetActive(false);
    }

    void Start()
    {
        OnStart();
        m_aeroplane.GetComponent<AeroplaneExplossion>().damagePartical.SetActive(false);
        _controller.HEALTH = 100;
        m_GamePlayManager.LoaderBarUIObject.SetActive(true);
    }
    void OnDisable()
    {
        OnDisableParent();
    }


    void Update()
    {
        // The strike timing runs above the failure check, so it proceeds even after failure.
        timer += Time.deltaTime;
        if(timer > explosionTime)
        {
            // strikeCounter rises every frame after explosionTime, so CheckPointTriger runs only on
            // the first such frame.
            strikeCounter++;
            if(strikeCounter == 1)
            {
                 CheckPointTriger();
            }
        }
        // counter gates the one-time motion blur, explosion flag and message; the manager's
        // isExploded flag is set on every frame.
        if (isExploded)
        {
            m_GamePlayManager.isExploded = true;
            counter++;

            if (counter == 1)
            {
                StartCoroutine(m_GamePlayManager._cameraFollowScript.setActiveMotionBlur(2f));
                GamePlayUITouchManager.airplaneExploded = true;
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
            // Health is half the remaining seconds, and the bar shows remaining/200. With 120
            // seconds left, health is 60 and the bar reads 0.6.
            _controller.HEALTH = 0.5f*timeTOReachGround;
        timeTOReachGround -= Time.deltaTime;
        }
        if (timeTOReachGround <= 0f)
        {
            // Marks the failure as health-related before failing.
            MissionFailedManager._instance.isHealthEmpty = true;
            
            MissionFailed();
        }
        m_GamePlayManager.LoaderBarFillAmount(timeTOReachGround/200);
        // A stop counts when the plane is grounded, within 150 units of an end point and moving
        // with ForwardSpeed below 2.
        if (!_controller.isInAir)
        {        
          if(((_controller.gameObject.transform.position - endPoint1.transform.position).magnitude < 150) && (_controller.ForwardSpeed < 2))
            {
               // One counter is shared by both end points and keeps rising on each frame spent
               // stopped there, so only the first end point reached sets its objective. Stopping
               // at endPoint1 first sets the second objective, and stopping at endPoint2
               // afterwards finds the counter already past 1.
               missionCompleteCounter++;
                if(missionCompleteCounter == 1)
                {
                    Debug.Log("ACTIVE HERE");
                    isSecondObjCompleted = true;
                }
            }
        }
         if (!_controller.isInAir)
        {        
          if(((_controller.gameObject.transform.position - endPoint2.transform.position).magnitude < 150) && (_controller.ForwardSpeed < 2))
            {
               missionCompleteCounter++;
                if(missionCompleteCounter == 1)
                {
                    Debug.Log("ACTIVE HERE");
                    isThirdObjCompleted = true;
                }
            }
        }
    }

    void CheckPointTriger()
    {
        Debug.Log("Checkopoint Called");
        StartCoroutine(WeatherController._instance.LightningFall(6f));
        healthDepletion = true;
        StartCoroutine(ExplosionTrigger(5f));
    }

    /// <summary>
    /// Runs 5 seconds after the strike and shows the damage particles that Start hid.
    /// </summary>
    IEnumerator ExplosionTrigger(float time)
    {
        Debug.Log("Lightning Trigger is On");
        yield return new WaitForSeconds(time);
        m_aeroplane.GetComponent<AeroplaneExplossion>().Damage(60);
        m_aeroplane.GetComponent<AeroplaneExplossion>().damagePartical.SetActive(true);
        isExploded = true;       
    }

    void TakeOffPointTriger()
    {
        Debug.Log("Mission Completed");
        GamePlayManager._Instance._cameraFollowScript.ShakeStart(false);
        StartCoroutine(MissionComplete(3));
    }
    void GetStar()
    {
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted,isThirdObjCompleted, 7);
    }
    /// <summary>
    /// The first objective is set before the wait, so this path always reports it as true.
    /// </summary>
    IEnumerator MissionComplete(float time)
    {
        isFirstObjCompleted = true;
        yield return new WaitForSeconds(time);
         GetStar();
    }

    IEnumerator ThrottleTutorial(float time)
    {
        yield return new WaitForSeconds(time);
    }
}
