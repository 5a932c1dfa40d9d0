/*
 * Runs an air-show checkpoint mission in which the player switches the plane's smoke trail between
 * green and red with two buttons and must fly each checkpoint in the right colour. The button
 * handlers swap which trail is active and set the isGreen and isRed flags. CheckPointTriger runs
 * for each checkpoint passed, compares that flag against the greenCheckpoints names and advances
 * checkPointCounter. Update reads that counter to fail a plane straying over 450 units from the
 * next checkpoint, to show the red lesson at the fifth checkpoint, and, once setFadeEffect sets
 * isTaskComplete, to ease the camera toward camera_postion.
 */
using UnityEngine;
using System.Collections;
public class Mission32_copy : MissionSpecs
{
    public GameObject AirShowTutorialBlue;
    public GameObject AirShowTutorialRed;
    /// <summary>
    /// Ordered course: checkPointCounter indexes the next checkpoint, and reaching Length means the
    /// course is finished.
    /// </summary>
    public Checkpoint[] checkpointScript;
    /// <summary>
    /// CheckPointTriger compares names against greenCheckpoints only.
    /// </summary>
    public Checkpoint[] greenCheckpoints, redCheckpoints;
    public GameObject characterSprite;
    public GameObject trailRed;
    public GameObject trailGreen;
    bool firstObjective = true;
    bool secondObjective, thirdObjective;
    int checkPointCounter;
    bool isTaskComplete;
    public Vector3 camera_postion;
    bool isGreen, isRed;
    /// <summary>
    /// Trail instances are made on the first press of each button and afterwards only toggled.
    /// </summary>
    GameObject redParticalObject, greenParticalObject;
    /// <summary>
    /// Counts the green entries whose name differs from the checkpoint just passed, and is reset on
    /// each trigger.
    /// </summary>
    int nonCheckedCounter;
    public FadeEffect _fade;

    void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        // Subscribed here and removed in OnDisable, so a disabled mission stops reacting to the
        // buttons.
        AddEvent();
    }

    void AddEvent()
    {
        Events._Instance._greemButton += GreenButtonPressed;
        Events._Instance._redButton += RedButtonPressed;
    }

    void RemoveEvent()
    {
        Events._Instance._greemButton -= GreenButtonPressed;
        Events._Instance._redButton -= RedButtonPressed;
    }

    // Use this for initialization
    void Start()
    {
        m_GamePlayManager.airShowObject.SetActive(true);
        // The green lesson appears 10 s after start.
        StartCoroutine(tutorialOnBlue(10));
    }

    void GreenButtonPressed()
    {
        if (greenParticalObject == null)
        {
            // The trail is parented to the plane so it follows it.
            greenParticalObject = Instantiate(trailGreen, m_aeroplane.transform);
        }
        else
        {
            greenParticalObject.SetActive(true);
        }
        // Only one trail shows at a time.
        if (redParticalObject != null)
        {
            redParticalObject.SetActive(false);
        }
        isGreen = true;
        isRed = false;
        Debug.Log("isGreen");
        // While paused, the lesson stays up and the time scale is left as it is.
        if (!m_GamePlayManager.isPause)
        {
            if (AirShowTutorialBlue.activeSelf)
            {
                Time.timeScale = 1f;
                AirShowTutorialBlue.SetActive(false);
            }
        }
    }

    void RedButtonPressed()
    {
        if (redParticalObject == null)
        {
            redParticalObject = Instantiate(trailRed, m_aeroplane.transform);
        }
        else
        {
            redParticalObject.SetActive(true);
        }
        if (greenParticalObject != null)
        {
            greenParticalObject.SetActive(false);
        }
        isRed = true;
        isGreen = false;
        if (!m_GamePlayManager.isPause)
        {
            if (AirShowTutorialRed.activeSelf)
            {
                Time.timeScale = 1f;
                AirShowTutorialRed.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Keeps the red lesson to a single start even though Update sees counter 5 on many frames.
    /// </summary>
    bool redButtonTutorialDone;
    // Update is called once per frame
    void Update()
    {
        if (isMissionFailed)
            return;

        m_GamePlayManager._cameraFollowScript.CameraTransform.localPosition = new Vector3(0f, 0f, -4f);
        // The bounds skip the distance test before the first checkpoint and after the last, where
        // the index would run past the array. For example, with 8 checkpoints a counter of 3 tests
        // checkpoint 3, and at 8 nothing is tested.
        if ((checkPointCounter > 0) && checkPointCounter < checkpointScript.Length)
        {
            if ((checkpointScript[checkPointCounter].transform.position - m_aeroplane.transform.position).magnitude > 450f)
            {
                MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
            }
        }

        if (checkPointCounter == 5 && !redButtonTutorialDone)
        {
            redButtonTutorialDone = true;
            StartCoroutine(tutorialOnRed(0.5f));
        }

        // isTaskComplete is set one second after the last checkpoint. Lerp with deltaTime then
        // moves the camera a fraction of the remaining gap each frame, so it slows as it nears
        // camera_postion.
        if (checkPointCounter == checkpointScript.Length && isTaskComplete)
        {
            m_GamePlayManager.m_GameUI.SetActive(false);
            m_GamePlayManager._cameraFollowScript.transform.LookAt(characterSprite.transform);
            m_GamePlayManager._cameraFollowScript.enabled = false;
            Vector3 cpos = m_GamePlayManager._cameraFollowScript.transform.position;
            cpos = Vector3.Lerp(cpos, camera_postion, Time.deltaTime);
            m_GamePlayManager._cameraFollowScript.transform.position = cpos;
        }
    }

    IEnumerator tutorialOnBlue(float time)
    {
        yield return new WaitForSeconds(time);
        AirShowTutorialBlue.SetActive(true);
        if (!m_GamePlayManager.isPause)
        {
            // A scale of 0.01 nearly freezes play until the matching button handler restores 1.
            // WaitForSeconds counts scaled time, so the delay is measured in game time.
            Time.timeScale = 0.01f;
        }
    }

    IEnumerator tutorialOnRed(float time)
    {
        yield return new WaitForSeconds(time);
        AirShowTutorialRed.SetActive(true);
        if (!m_GamePlayManager.isPause)
        {
            Time.timeScale = 0.01f;
        }
    }

    IEnumerator setFadeEffect(float time)
    {
        yield return new WaitForSeconds(time);
        isTaskComplete = true;
        characterSprite.SetActive(true);
        Vector3 postion = m_GamePlayManager._cameraFollowScript.transform.position;
        // The shot starts 150 units off camera_postion on each axis, and Update then eases the
        // camera in.
        postion = camera_postion + Vector3.one * 150f;
        m_GamePlayManager._cameraFollowScript.enabled = false;
        m_GamePlayManager._cameraFollowScript.transform.position = postion;
        m_GamePlayManager._cameraFollowScript.transform.LookAt(characterSprite.transform);
    }

    public void CheckPointTriger(Transform checkPoint)
    {
        nonCheckedCounter = 0;
        // The checkpoint at the counter must already be marked checked, or passing it fails the
        // mission.
        if (!checkpointScript[checkPointCounter].isChecked)
        {
            MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
        }
        for (int i = 0; i < greenCheckpoints.Length; i++)
        {
            if (checkPoint.gameObject.name == greenCheckpoints[i].gameObject.name)
            {
                if (!isGreen)
                {
                    MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
                    MissionFailedManager._instance.CheckFailType(MissionFailTextDisplay, MissionFailHeaderDisplay);
                }
            }
            else
            {
                nonCheckedCounter++;
                Debug.Log("nonCheckedCounter :: " + nonCheckedCounter);
                // A full count means the name matched no green entry, so the checkpoint counts as
                // red and flying green fails. For example, with 3 green entries and no match the
                // counter ends at 3.
                if (nonCheckedCounter == greenCheckpoints.Length && isGreen)
                {
                    Debug.Log("Failed in else");
                    MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
                    MissionFailedManager._instance.CheckFailType(MissionFailTextDisplay, MissionFailHeaderDisplay);
                }
            }
        }

        // The counter advances even after a failure. Reaching the array length without a failure
        // starts the fade, the camera shot after 1 s, and the completion report after 6 s.
        checkPointCounter++;
        if (checkPointCounter == checkpointScript.Length && !isMissionFailed)
        {
            Debug.Log("Mission Completed");
            _fade.setFade();
            _fade.fadeTime = 2f;
            StartCoroutine(setFadeEffect(1f));
            StartCoroutine(MissionComplete(6f));
        }
        Debug.Log("CheckPointTriger");
    }

    IEnumerator NormalCamera(float time)
    {
        yield return new WaitForSeconds(time);
        m_GamePlayManager._cameraFollowScript.isMissionComplete = false;
    }

    IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        // Only firstObjective starts true, and the other two are not set in this class.
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, (int)EndGameManager.missioNumber.Mission28);
    }

    void OnDisable()
    {
        RemoveEvent();
    }
}
