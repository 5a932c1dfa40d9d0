/*
 * Runs a timed checkpoint course with stars. Checkpoints light up one at a time as each is passed,
 * and the last one enables the stop point. The take-off point trigger then reports completion with
 * three objectives: the first always met, the second for collecting exactly noOfStars stars, the
 * third for finishing under safeTimer seconds. After the first checkpoint, a minimap tutorial
 * nearly freezes time until MinMapTutorialDone is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mission2 : MissionSpecs
{
    public int noOfStars;
  
    public Checkpoint[] checkpointScript;

    private int checkPointCounter;
    private bool isTakeOff;
    private float timer;
    public Color safeZoneTimer;
    public Color dangerTimer;
    public int safeTimer;

    private bool firstObjective = true;
    private bool secondObjective;
    private bool thirdObjective;

    private int currentStarsCount;

    public GameObject stopPoint;

    public GameObject minMapTutorialObject;
    public GameObject miniMapTutorialObject;

    public GameObject minimap_TutorialObj;
    public GameObject initialMinimapTutorial;
    private bool isMinMapDone;
    [HideInInspector]
    public int num_checkpoints;

    private void OnEnable()
    {
        OnEnableParent();
        AddEvent();
        m_GamePlayManager.TimerUIObject.SetActive(true);
        m_GamePlayManager.LeftBar.SetActive(true);

        // Shows progress from the start, for example 0/5 for five checkpoints.
        m_GamePlayManager.TopLeftBarInfo.text = checkPointCounter + "/" + checkpointScript.Length;
    }
    void AddEvent()
    {
        Events._Instance._starTake += GetStar;
    }

    void RemoveEvent()
    {
        Events._Instance._starTake -= GetStar;
    }

    void Start()
    {
        OnStart();
    }
    void Update()
    {

        if (isMissionFailed)
        {
            return;
        }
        // The timer counts up only while the game manager's timer runs and is held at 0 otherwise.
        if (m_GamePlayManager.startTimer)
        {
            timer += Time.deltaTime;
            m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute(timer);
        }
        else
        {
            timer = 0;
            m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute(timer);
        }

        if (timer < safeTimer)
        {
            m_GamePlayManager.timeUIText.color = safeZoneTimer;
        }
        else
        {
            m_GamePlayManager.timeUIText.color = dangerTimer;
        }

        // Setting isMissionFailed after the report makes Update return early from then on, so
        // completion is reported only once.
        if (isTakeOff)
        {
            if (timer < safeTimer)
            {
                thirdObjective = true;
            }
            MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective,1);


            Debug.Log("Mission Completed");
            isMissionFailed = true;
        }
    }

    /// <summary>
    /// The counter doubles as the index of the next checkpoint. With five checkpoints, passing the
    /// first sets it to 1 and activates element 1. Passing the fifth sets it to 5, which has no
    /// element, so the stop point is enabled instead.
    /// </summary>
    public void CheckPointTriger(Transform checkPoint)
    {

        checkPointCounter++;
        if(checkPointCounter==1 && !isMinMapDone)
        {
            StartCoroutine(OpenTutorialMinimap(2));
        }
        if (checkPointCounter < checkpointScript.Length)
        {
            checkpointScript[checkPointCounter].gameObject.SetActive(true);
        }
        if (checkPointCounter == checkpointScript.Length)
        {
            stopPoint.SetActive(true);
        }
        m_GamePlayManager.TopLeftBarInfo.text = checkPointCounter + "/" + checkpointScript.Length;
        Debug.Log("CheckPointTriger");

    }

    public void TakeOffPointTriger()
    {
        isTakeOff = true;        
    }
    private void GetStar()
    {
        currentStarsCount++;
        // Stars collected beyond noOfStars leave the objective set.
        if (currentStarsCount == noOfStars)
        {
            secondObjective = true;
        }
    }
    /// <summary>
    /// WaitForSeconds runs on scaled time, so the 2-second wait ends before the time scale drops to
    /// 0.001. While the tutorial shows, its object is moved under the minimap holder.
    /// </summary>
    IEnumerator OpenTutorialMinimap(float time)
    {
        yield return new WaitForSeconds(time);
        minMapTutorialObject.transform.parent = minimap_TutorialObj.transform;
        miniMapTutorialObject.SetActive(true);
        Time.timeScale = 0.001f;
    }
    /// <summary>
    /// Moves the tutorial object back, sets isMinMapDone, which CheckPointTriger checks before
    /// opening the tutorial, and restores normal time.
    /// </summary>
    public void MinMapTutorialDone()
    {
        minMapTutorialObject.transform.parent = initialMinimapTutorial.transform;
        miniMapTutorialObject.SetActive(false);
        isMinMapDone = true;
        Time.timeScale = 1;
    }
    private void OnDisable()
    {
        RemoveEvent();
    }
}
