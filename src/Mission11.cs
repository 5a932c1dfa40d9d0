/*
 * Runs a timed checkpoint mission with an optional roll lesson. Each checkpoint pass arrives as
 * CheckPointTriger, which lowers num_checkpoints. Update counts MissionCompletTime down, fails the
 * mission when it runs out, and completes it when no checkpoints remain, giving the third
 * objective if time is left. The roll lesson slows time, shows a left swipe prompt and later a
 * right one, hides each once the plane rolls past 70 degrees that way, and saves that it was seen.
 * Collecting all noOfInGameStar stars sets the second objective.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission11 : MissionSpecs
{
    public Checkpoint[] _racePoints;
    public int noOfInGameStar;
    bool rollTutorial = true;
    public float MissionCompletTime;
    public GameObject leftSwipeTutorial, rightSwipeTutorial;

    #region private Vaariables
    bool firstObjective = true, secondObjective, thirdObjective;
    int num_checkpoints;
    float timer;
    #endregion
    public float missionTimer, stuntTutorialTime;
    int starCounter;
    bool leftTutorialStart, rightTutorialStart;
    int currentCheckpointIndex;
    private void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        AddEvent();
    }
    void AddEvent()
    {
        Events._Instance._starTake += GetStar;
        Events._Instance._leftSwipe += leftSwipe;
        Events._Instance._rightSwipe += rightSwipe;
    }
    void RemoveEvent()
    {
        Events._Instance._starTake -= GetStar;
        Events._Instance._leftSwipe -= leftSwipe;
        Events._Instance._rightSwipe -= rightSwipe;
    }


    void Start()
    {
        m_GamePlayManager.LeftBar.SetActive(true);
        m_GamePlayManager.TopLeftBar.text = "Checkpoint Left";
        m_GamePlayManager.TopLeftBarInfo.text = "" + _racePoints.Length;
        OnStart();
        num_checkpoints = _racePoints.Length;
        m_GamePlayManager.TimerUIObject.SetActive(true);

        // Now hide 3/4 Visibility Button to make visible all time during mission...
        m_GamePlayManager.cameraButtonObject.SetActive(false);
        m_GamePlayManager._cameraFollowScript.CameraButtonClick(1);
    }
    void Update()
    {
        if (isMissionFailed)
            return;
        if (num_checkpoints == 0)
        {
            // thirdObjective is set only while time is still above zero, and the report follows 2
            // s later.
            if (MissionCompletTime > 0)
                thirdObjective = true;
            StartCoroutine(MissionComplete(2f));
            isMissionFailed = true;
        }
        // At 8 checkpoints left the roll lessons start, unless they were seen on an earlier play.
        if (num_checkpoints == 8)
        {
			// A saved visit keeps rollTutorial true, so neither prompt runs.
			if(PlayerPrefsHelper.getIsSwipeTurorialVisit())
			{
				rollTutorial = true;
			}				
			else
			    rollTutorial = false;
        }


        if (MissionCompletTime <= 0)
        {
            m_GamePlayManager.timeUIText.text = "0";
			MissionFailedManager._instance.isTimerOver = true;
            MissionFailed();
        }
        else
        {
            m_GamePlayManager.timeUIText.text = TimeFormate.secToMinute(MissionCompletTime);
            // The limit counts down in scaled time, so the lesson's slow motion and the near-zero
            // pause stretch it in real seconds.
            MissionCompletTime -= Time.deltaTime;
        }
        if (!rollTutorial)
        {
            
            if (!leftTutorialStart)
            {
                leftTutorialStart = true;
                StartCoroutine(startleftTutorial(3f));
            }
            // eulerAngles.z runs from 0 to 360, and shifting values above 180 gives -180 to 180,
            // so 300 becomes -60. The left prompt then closes at a roll above 70 and the right one
            // below -70.
            float z = m_aeroplane.transform.eulerAngles.z;
            if (z > 180)
                z -= 360;
            if (leftSwipeTutorial.activeSelf&&z>70)
            {
                leftSwipeTutorial.SetActive(false);
            }
            Debug.Log("=====current no checkpoint"+num_checkpoints);
            // The right prompt waits until 7 checkpoints are left, and then 4 s more.
            if (num_checkpoints == 7 && !rightTutorialStart)
            {
                rightTutorialStart = true;
                StartCoroutine(startRightTutorial(4f));

            }
            if (rightSwipeTutorial.activeSelf && z < -70)
            {
                rightSwipeTutorial.SetActive(false);
                // The visit is saved so later plays skip the lesson, and setting rollTutorial true
                // ends the per-frame lesson checks.
                PlayerPrefsHelper.setSwipeTutorialVisit(true);
                rollTutorial = true;
            }
        }
    }

    void leftSwipe()
    {
        // A swipe ends the lesson's slow motion, unless the game is paused and its time scale must
        // be kept.
        if (!m_GamePlayManager.isPause)
            Time.timeScale = 1f;
    }
    void rightSwipe()
    {
        if (!m_GamePlayManager.isPause)
            Time.timeScale = 1f;
    }
    public void CheckPointTriger()
    {
        // Checkpoint's isChecked guard sends this once per checkpoint, so the count drops by one
        // for each point passed.
        num_checkpoints--;

        Debug.Log("Checkpoint trigger=-=-=-=-=-=-=-");
        m_GamePlayManager.TopLeftBarInfo.text = "" + num_checkpoints;
        for (int i = 0; i < _racePoints.Length; i++)
        {
            if (_racePoints.Length - num_checkpoints > 1)
            {
                if (_racePoints[_racePoints.Length - num_checkpoints - 1].isChecked == false)
                {

                }
            }
        }
    }

    public IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 25);
    }
    IEnumerator startleftTutorial(float time)
    {
        yield return new WaitForSeconds(time);
        // WaitForSeconds runs on scaled time. The prompt then slows play to a fifth of normal
        // speed until a swipe restores it.
        if (!m_GamePlayManager.isPause)
            Time.timeScale = 0.2f;
        leftSwipeTutorial.SetActive(true);
    }
    IEnumerator startRightTutorial(float time)
    {
        yield return new WaitForSeconds(time);
        if (!m_GamePlayManager.isPause)
            Time.timeScale = 0.2f;
        rightSwipeTutorial.SetActive(true);
    }
    private void MissionFailed()
    {
        MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
        isMissionFailed = true;
    }

    //Getting Star
    void GetStar()
    {
        starCounter++;

        // This is an exact match, so with noOfInGameStar at zero the objective is never set.
        if (starCounter == noOfInGameStar)
        {
            secondObjective = true;
        }

    }
    void OnDisable()
    {
        RemoveEvent();
    }}
