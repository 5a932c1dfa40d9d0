/*
 * Runs a timed speed-trap course. Each trap passed records the plane's forward speed, and the last
 * one reports completion after comparing the average against AverageSpeed. A countdown from
 * timeToCompleteMission fails the mission at zero. Pressing the 2x speed button clears the second
 * objective for the rest of the run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission21 : MissionSpecs
{

    public FreeModeSpeedTrapPoint[] checkpointScript;
    public float timeToCompleteMission;    

    private int checkPointCounter;

    private bool firstObjective = true;
    private bool secondObjective = true;
    private bool thirdObjective;

    public float AverageSpeed;
    private List<float> allSpeed;

    private void OnEnable()
    {
        OnEnableParent();
        AddEvent();
        m_GamePlayManager.LeftBar.SetActive(true);
        m_GamePlayManager.TopLeftBarInfo.text = checkPointCounter + "/" + checkpointScript.Length;
        m_GamePlayManager.TimerUIObject.SetActive(true);
    }
    void AddEvent()
    {
        Events._Instance.freeModespeedTrapPoint += SpeedPointTriger;
        Events._Instance._speed2xDelegate += Speed2x;
    }

    void RemoveEvent()
    {
        Events._Instance.freeModespeedTrapPoint -= SpeedPointTriger;
        Events._Instance._speed2xDelegate -= Speed2x;
    }
    void Start()
    {
        OnStart();
        m_GamePlayManager.TimerUIObject.SetActive(true);
        // SpeedPointTriger adds to this list, so the list must exist before the first trap is
        // passed.
        allSpeed = new List<float>();
    }
    void Update()
    {

        if (isMissionFailed)
        {
            return;
        }
        // The countdown runs only while the game manager's timer does. At zero, the timer-over
        // flag is set before MissionFailed is called.
        if (timeToCompleteMission <= 0)
        {
            MissionFailedManager._instance.isTimerOver = true;
            MissionFailed();
        }
        else
        {
            if (m_GamePlayManager.startTimer)
            {
                m_GamePlayManager.timeUIText.text = TimeFormate.secToMinute(timeToCompleteMission);
                timeToCompleteMission -= Time.deltaTime;

            }
            else
            {
                m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute(timeToCompleteMission);
            }
        }
    }
    public void SpeedPointTriger(Transform checkPoint)
    {
        checkPointCounter++;
        m_GamePlayManager.TopLeftBarInfo.text = checkPointCounter + "/" + checkpointScript.Length;

        allSpeed.Add(_controller.ForwardSpeed);
        Debug.Log("SpeedPointTriger::" + allSpeed.Count + ",,," + (checkPointCounter - 1));        
        if (checkPointCounter == checkpointScript.Length)
        {
            // The average covers every recorded pass. Speeds of 40, 50 and 60 average 50, which
            // meets an AverageSpeed of 50 and sets the third objective. The list is never empty
            // here, because a speed was added just above.
            float totalSpeed = 0;
            for (int i = 0; i < allSpeed.Count; i++)
            {
                totalSpeed += allSpeed[i];
            }
            totalSpeed = totalSpeed / allSpeed.Count;
            if (totalSpeed >= AverageSpeed)
            {
                thirdObjective = true;
            }

            MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective,26);
            thirdObjective = true;
            



        }
    }
    private void Speed2x()
    {
        secondObjective = false;
    }

    private void OnDisable()
    {
        RemoveEvent();
    }
}
