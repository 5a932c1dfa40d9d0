/*
 * Runs a night carrier mission in thunder weather. A mission timer counts up while the game
 * manager's timer runs, and the display turns dangerColor once it reaches missionTimeforStar.
 * After take-off, the player is told to land on the carrier whenever the plane is within 500 of
 * the end point. TakeOffPointTriger reports completion with the first objective met, the second
 * for collecting exactly noOfStars stars, and the third for finishing within missionTimeforStar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mission31 : MissionSpecs
{
    public Text m_InfoText;
    /// <summary>
    /// Set in Awake, so it refers to the last instance whose Awake ran.
    /// </summary>
    public static Mission31 instance;
    
    public int missionTimeforStar = 0;
    public int noOfStars = 0;
    public GameObject rollingTutorials;
    public GameObject flipTutorial;
    public GameObject gearsTutorial;

    public GameObject endpoint;



    private bool isTakeOff;
    private bool isRolling;
    private bool isFlip;
    private bool gearOn;
    private int checkPointCounter;
    float timer;
    float gearTimer;
    float timerflip;
    bool rolling;
    bool flipping;
    int counterinfo;
    public float takeOffHeight = 10;
    private int numCheckpointLeft;

    public Color safeColor;
    public Color dangerColor;

    private bool isFirstObjCompleted;
    private bool isSecondObjCompleted;
    private bool isThirdObjCompleted;

    private float missionTimer;

    private int currentStarsCount;

    private void Awake()
    {
        instance = this;
    }
    private void OnEnable()
    {
        OnEnableParent();
        AddEvent();
        m_GamePlayManager.infoText.text = missionDescription;
    }
    // Use this for initialization
    void Start()
    {
        m_GamePlayManager.TimerUIObject.SetActive(true);
        WeatherController._instance._wetherType = WeatherController.WeatherType.ThunderNightWeather;
        m_aeroplane.GetComponent<AeroPlaneLights>().NightEffectOn();
    }

    // Update is called once per frame
    void Update()
    {
        if (isMissionFailed)
        {
            return;
        }
        if (m_GamePlayManager.startTimer)
        {
            missionTimer += Time.deltaTime;
            // The display truncates to whole seconds, so 61.7 shows as 61.
            m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute((int)missionTimer);
        }
        else
        {
            m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute(0);
        }
        if (missionTimer < missionTimeforStar)
        {
            m_GamePlayManager.timeUIText.color = safeColor;
        }
        else
        {
            m_GamePlayManager.timeUIText.color = dangerColor;
        }



        // Take-off latches once the plane is airborne above takeOffHeight, so the carrier prompt
        // keeps working after the plane dips lower or lands.
        if ((_controller.isInAir && _controller.Altitude > takeOffHeight) || isTakeOff)
        {
            isTakeOff = true;
            if (isTakeOff)
            {
                counterinfo++;
                if (counterinfo == 1)
                {
                }
            }
            // Within 500 of the end point, the prompt text is set and infoButton is called again
            // on every frame.
            if ((endpoint.transform.position - _controller.transform.position).magnitude < 500)
            {
                m_GamePlayManager.infoText.text = "Land the Airplane on Carier";
                m_GamePlayManager.infoButton();
            }
            if ((endpoint.transform.position - _controller.transform.position).magnitude < 300)
            {
            }
        }
    }
    void AddEvent()
    {
        Events._Instance._starTake += GetStar;
    }

    void RemoveEvent()
    {
        Events._Instance._starTake -= GetStar;
    }


    private void GetStar()
    {
        currentStarsCount++;
        if (currentStarsCount == noOfStars)
        {
            isSecondObjCompleted = true;
        }
    }

    /// <summary>
    /// The first objective is set immediately, before the wait begins.
    /// </summary>
    IEnumerator MissionCompleteWithTime(float time)
    {
        isFirstObjCompleted = true;
        yield return new WaitForSeconds(time);
    }
    void TakeOffPointTriger()
    {
        isFirstObjCompleted = true;
        if (missionTimer < missionTimeforStar)
        {
            isThirdObjCompleted = true;
        }
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted,10);
        
    }


  
    /// <summary>
    /// WaitForSecondsRealtime ignores the 0.1 time scale, so the slow motion lasts the given real
    /// seconds rather than ten times as long.
    /// </summary>
    IEnumerator SlowMotion(float time)
    {
        Debug.Log("Slow Motion Active");
        Time.timeScale = 0.1f;
        yield return new WaitForSecondsRealtime(time);
        Time.timeScale = 1f;
        yield return null;
    }
    private void OnDisable()
    {
        RemoveEvent();
    }
}
