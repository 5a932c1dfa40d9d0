/*
 * Runs a two-phase flight tutorial. The take-off phase waits for a speed of about 10 and slows
 * time to a tenth until the player pulls up. After a climb above 10 altitude it prompts gear up, a
 * roll past rollangle one way and then the other, and a 2x speed press, then starts
 * InstructorGamePlay tutorial 10. The landing phase puts the plane at InstructorGamePlay's landing
 * transform and steps through gear-down, follow-path, throttle-down and speed prompts as the
 * airport nears, until the plane stops on the ground. Button presses arrive through Events
 * delegates and only set flags and hide prompts that Update reads; after a failure Update waits
 * three seconds and restarts whichever phase is unfinished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mission1Copy : MissionSpecs
{
    public GamePlayUITouchManager breakButton;
    public GamePlayUITouchManager gearButton;
    public GameObject _instruction;
    public FadeEffect _fadeEffect;
    public GameObject infoTutorial;
    public GameObject ThrottelUp;
    public Image breakUIImage;

    private bool isTakeOff;
    private bool isTakeOffinstruction;
    private bool isFirstTaskComplete;
    private bool isSecondTaskComplete;
    private bool isthrotelDown;
    private bool isSpeed2xCall;
    private bool isSpeed2X;
    private bool isBreak;
    private bool isSpeedTutorial;
    private bool isExelentTutorial;

    private bool isMissionComplete;

    public float takeOffHeight = 10;
    public Checkpoint[] checkpointScript;
    public float timeTakeOFFMissionComplete = 10;
    public float landingTimer=5;
    private bool isGear = true;

    public GameObject goodJobObject;
    public GameObject takeOffTutorial;
    public GameObject tiltLeft;
    public GameObject tiltRight;
    public GameObject gearUp;
    public GameObject gearDown;
    public GameObject speed2XOn;
    public GameObject breakOn;
    public GameObject minimapTutorial1;
    public GameObject followPathTutorial;
    public GameObject speedTutorial;
    public GameObject LandTutorial;
    public GameObject minimapTutorial2;

    //for Joystick 
    public GameObject takeOffTutorialJoystick;
    public GameObject tiltLeftJoystick;
    public GameObject tiltRightJoystick;
    public GameObject LandJoystick;

    //for Mission 2
    [Header("Mission 2")]
    [Range(0, 60)]
    public float rollangle = 45;
    [Range(0, 60)]
    public float pitchangle = 45;

    private float roll;
    private float pitch;

    private int checkPointCounter;
    private bool turnRight;
    private bool turnLeft;
    private bool turnUp;
    private bool turnDown;

    private int counter;

    [HideInInspector]
    public int num_checkpoints;
    /// <summary>
    /// Seconds left before a failed attempt restarts; Update counts it down and sets it back to 3
    /// after each restart.
    /// </summary>
    private float missionReStartTime = 3;
    //for Mission 3
    [Header("Mission 3")]
    public Transform airport;
    public GameObject throttleDown;

    public GameObject BrakesTutorial;

    AeroplaneExplossion _AeroplaneExplossion;

    /// <summary>
    /// Holds the tutorial started when the take-off phase ends, so the landing reset can stop it.
    /// </summary>
    Coroutine after2xModeCoroutine;

    private bool isMissionFaildStart;

    /// <summary>
    /// Handlers are added before setInStarting, so button events reach this object as soon as the
    /// instruction panel appears. OnDisable removes the same handlers, so enabling again does not
    /// double them.
    /// </summary>
    private void OnEnable()
    {
        EventAdd();
        setInStarting();
    }

    void setInStarting()
    {
        _instruction.SetActive(true);
        OnEnableParent();
        Debug.Log("Mission Description :: " + missionDescription);
    }

    private void EventAdd()
    {
        Events._Instance._speed2xDelegate += Speed2XButton;
        Events._Instance._breakDelegate += BreakButton;
        Events._Instance._gearDelegate += GearButton;
    }

    private void RemoveEvent()
    {
        Events._Instance._speed2xDelegate -= Speed2XButton;
        Events._Instance._breakDelegate -= BreakButton;
        Events._Instance._gearDelegate -= GearButton;
    }
    /// <summary>
    /// Each prompt is hidden by the action it asks for: lowering the gear hides the gear-down
    /// prompt and raising it hides the gear-up prompt. Update shows either prompt again while its
    /// condition still holds.
    /// </summary>
    private void GearButton(bool value)
    {
        isGear = value;
        if (isGear)
        {
            gearDown.SetActive(false);
        }
        else
        {
            gearUp.SetActive(false);

        }
    }
    /// <summary>
    /// Only a press that turns the brake on hides the brake prompt; releasing it just updates the
    /// flag.
    /// </summary>
    private void BreakButton(bool value)
    {
        isBreak = value;
        if (value == true)
        {
            breakOn.SetActive(false);
        }
    }
    /// <summary>
    /// Setting isSpeed2X lets the next Update finish the take-off phase once both rolls have
    /// latched.
    /// </summary>
    private void Speed2XButton()
    {
        Debug.Log("Methode call");
        isSpeed2X = true;
        speed2XOn.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {


    }

    /// <summary>
    /// Resets the take-off phase, its tilt latches and gear countdown included. The gear flag and
    /// toggle both start on, and the brake toggle starts off, so the UI matches the flags.
    /// </summary>
    void setStartingValues()
    {

        breakUIImage.raycastTarget = false;
        isTakeOff = false;
        isTakeOffinstruction = false;
        // Update counts this public field down itself, so every reset overwrites any inspector
        // value with 10.
        timeTakeOFFMissionComplete = 10;
        turnLeft = false;
        turnRight = false;
        isGear = true;
        m_GamePlayManager.GearButton.GetComponent<Toggle>().isOn = true;
        isFirstTaskComplete = false;
        isthrotelDown = false;

        speed2XOn.SetActive(false);
        isSpeed2X = false;
        isSpeed2xCall = false;

        takeOffTutorialJoystick.SetActive(false);
        tiltLeftJoystick.SetActive(false);
        tiltRightJoystick.SetActive(false);

        takeOffTutorial.SetActive(false);
        tiltLeft.SetActive(false);
        tiltRight.SetActive(false);
        m_GamePlayManager.BreakUIObject.GetComponent<Toggle>().isOn = false;
        gearUp.SetActive(false);
    }
    /// <summary>
    /// The take-off tutorial coroutine is stopped first so it cannot keep running after the reset.
    /// Time scale goes back to 1 in case the failure came during slow motion. Every landing prompt
    /// latch is cleared before the plane is moved to the landing transform with the brake toggle
    /// off.
    /// </summary>
    void setStartingValueForLanding()
    {
        if (after2xModeCoroutine != null)
        {
            StopCoroutine(after2xModeCoroutine);
        }
        m_GamePlayManager.GearButton.SetActive(true);
        breakUIImage.raycastTarget = false;
        followPathTutorial.SetActive(false);
        speedTutorial.SetActive(false);
        isSpeedTutorial = false;
        isthrotelDown = false;
        landingTimer = 5;
        Time.timeScale = 1f;
        isthrotelDown = false;
        isSpeedTutorial = false;
        setInAir();
        isBreak = false;
        breakOn.SetActive(false);

        m_aeroplane.transform.position = InstructorGamePlay._instance.landingTransform.position;
        m_aeroplane.transform.rotation = InstructorGamePlay._instance.landingTransform.rotation;
        m_GamePlayManager.BreakUIObject.GetComponent<Toggle>().isOn = false;
        breakButton.isBrakeOn = true;
        breakButton.BreakChange();

    }
    void Update()
    {


        // A failed attempt skips the rest of Update. When the 3-second wait runs out, an
        // unfinished take-off phase restarts. Otherwise the landing phase restarts, with
        // InstructorGamePlay's status set to 20 and tutorial 0 shown. If both tasks are complete,
        // neither branch runs and Update keeps returning here.
        if (isMissionFailed)
        {
            if (missionReStartTime <= 0)
            {

                if (!isFirstTaskComplete)
                {
                    Start();
                    Debug.Log("ONEnable coll again");
                    isMissionFailed = false;
                    missionReStartTime = 3;
                    setInStarting();
                }
                else
                if (!isSecondTaskComplete)
                {
                    InstructorGamePlay._instance.currentStatus = 20;
                    StartCoroutine(InstructorGamePlay._instance.ShowTutorial(0));
                    Start();
                    Debug.Log("ONEnable coll again");
                    isMissionFailed = false;
                    missionReStartTime = 3;
                    setInStarting();
                    setStartingValueForLanding();

                }
                Debug.Log("ONEnable not coll again");
            }
            else
            {
                missionReStartTime -= Time.deltaTime;
                if (!isMissionFaildStart)
                {
                    isMissionFaildStart = true;
                }
            }
            return;
        }

        // The component lookup also serves as first-frame setup. While the reference is missing,
        // the component is fetched and the starting values for the unfinished phase are applied.
        // On later frames the flag on it is set each frame.
        if (!_AeroplaneExplossion)
        {
            _AeroplaneExplossion = m_aeroplane.GetComponent<AeroplaneExplossion>();
            if (!isFirstTaskComplete)
            {
                setStartingValues();
            }else
            if (!isSecondTaskComplete)
            {
                setStartingValueForLanding();
            }
        }
        else
        {
            _AeroplaneExplossion.isJanKiBaji = true;
        }

        Debug.Log("Throte value::" + isTakeOff);
        if (_inputController.m_Throttle >= 0.6f)
        {
            ThrottelUp.SetActive(false);
            GamePlayManager._Instance.MainHUD_UI.SetActive(true);


        }

        // The cast truncates before the comparison, so the prompt needs a whole speed of 10: 9.9
        // becomes 9 and fails, 10.2 becomes 10 and passes. Time stays at a tenth until a pitch
        // input below -0.07 latches isTakeOff and restores it.
        if ((int)_controller.ForwardSpeed > 9.5f && isTakeOff == false)
        {
            if (PlayerPrefManager.getJoystickState() == 0)
            {
                takeOffTutorial.SetActive(true);
            }
            else
            {
                takeOffTutorialJoystick.SetActive(true);

            }

            Time.timeScale = 0.1f;
            if (isTakeOff == false)
            {
                if (_inputController.pitch < -0.07f)
                {
                    isTakeOff = true;
                    Time.timeScale = 1f;
                }
            }


        }


        // The tilt prompt waits on a 10-unit countdown that only runs above 10 altitude. From 10
        // down to 4 it runs freely. Between 4 and 0 it shows the gear-up prompt and pauses while
        // the gear is still down. At 0 the left-tilt prompt appears once and isTakeOffinstruction
        // ends the countdown. At 60 frames a second that is about 6 seconds, a wait for the gear,
        // then about 4 more.
        if (isTakeOff == true)
        {
            if (isTakeOffinstruction == false)
            {
                takeOffTutorial.SetActive(false);
                takeOffTutorialJoystick.SetActive(false);
                if (_controller.Altitude > 10)
                {
                    if (timeTakeOFFMissionComplete <= 0)
                    {
                        if (PlayerPrefManager.getJoystickState() == 0)
                        {
                            tiltLeft.SetActive(true);
                        }
                        else
                        {
                            tiltLeftJoystick.SetActive(true);

                        }
                        isTakeOffinstruction = true;
                    }
                    else if (timeTakeOFFMissionComplete <= 4)
                    {
                        if (!gearUp.activeSelf && isGear == true)
                        {
                            gearUp.SetActive(true);
                        }
                        if (!isGear)
                        {
                            timeTakeOFFMissionComplete -= Time.deltaTime;
                        }
                    }
                    else
                    {
                        timeTakeOFFMissionComplete -= Time.deltaTime;
                    }

                }
            }


            // Euler angles come as 0 to 360; subtracting 360 above 180 gives a signed value, so a
            // bank read as 350 becomes -10. The local pitchangle hides the Range field of the same
            // name.
            float orentation = m_aeroplane.transform.eulerAngles.z;
            float pitchangle = m_aeroplane.transform.eulerAngles.x;
            if (orentation > 180)
            {
                orentation -= 360;
            }
            if (pitchangle > 180)
            {
                pitchangle -= 360;
            }

            // The && binds before the ||, so once turnLeft latches this block runs every frame,
            // whether or not a prompt is showing. With the default rollangle of 45, the z angle
            // must first pass 45 and then fall below -45.
            if ((tiltLeft.activeSelf || tiltLeftJoystick.activeSelf) && orentation > rollangle || turnLeft)
            {
                turnLeft = true;
                if (PlayerPrefManager.getJoystickState() == 0)
                {
                    tiltLeft.SetActive(false);
                    tiltLeftJoystick.SetActive(false);
                    tiltRight.SetActive(true);
                }
                else
                {
                    tiltLeft.SetActive(false);
                    tiltLeftJoystick.SetActive(false);
                    tiltRightJoystick.SetActive(true);

                }


                // Each frame the right prompt is shown again above and hidden here once turnRight
                // has latched, so it stays off. Before the 2x button is pressed, the first pass
                // shows the praise object and starts the 4-second delay to the 2x prompt. After
                // the press, tutorial 10 starts once and the take-off phase is marked complete.
                if (orentation < -rollangle || turnRight)
                {
                    turnRight = true;
                    tiltRight.SetActive(false);
                    tiltRightJoystick.SetActive(false);
                    if (!isSpeed2X)
                    {

                        if (!isSpeed2xCall)
                        {
                            isSpeed2xCall = true;
                            goodJobObject.SetActive(true);

                            StartCoroutine(set2xTutorialOn(4));
                        }

                    }
                    else
                    if (!isFirstTaskComplete)
                    {
                        after2xModeCoroutine = StartCoroutine(InstructorGamePlay._instance.ShowTutorial(10));
                        isFirstTaskComplete = true;
                    }
                }
            }


        }

        // The landing prompts run every frame in either phase, chosen by distance to the airport.
        // Within 1000 come the gear-down and follow-path prompts, within 400 the throttle-down
        // prompt once, and within 200 the speed prompt while airborne. Slowing to 0.5 or less on
        // the ground completes the landing.
        Debug.Log("++++++++++++++++++++++++Distance from landing airport ::" + (airport.position - _controller.transform.position).magnitude);
        float airportDistance = (airport.position - _controller.transform.position).magnitude;
        if (airportDistance < 1000)
        {
            if (isGear == false && !gearDown.activeSelf)
            {
                gearDown.SetActive(true);
            }
            // landingTimer starts at 5 and keeps falling past 0, so the follow-path prompt shows
            // only while it passes from 1 to 0, about 4 seconds after the plane first comes within
            // 1000.
            if (landingTimer < 1 && landingTimer > 0)
            {
                followPathTutorial.SetActive(true);
            }
            landingTimer -= Time.deltaTime;
            if (airportDistance < 400)
            {
                if (followPathTutorial.activeSelf)
                {
                    followPathTutorial.SetActive(false);
                }
                if (airportDistance < 200)
                {
                    if (_controller.isInAir)
                    {

                        speedTutorial.SetActive(true);
                    }
                    else
                    {
                        speedTutorial.SetActive(false);
                    }
                }
                if (!isthrotelDown)
                {
                    throttleDown.SetActive(true);
                    GamePlayManager._Instance.infoText.text = "Throttle Down";
                    GamePlayManager._Instance.infoButton(); ;
                    isthrotelDown = true;
                }
                // Dropping below the brake speed on the ground starts tutorial 0 once. Otherwise,
                // whether in the air or faster on the ground, the brake prompt is hidden.
                if (!_controller.isInAir && _controller.minimumSpeedForBreak > _controller.ForwardSpeed)
                {
                    if (!isSpeedTutorial)
                    {
                        StartCoroutine(InstructorGamePlay._instance.ShowTutorial(0));
                        isSpeedTutorial = true;
                    }
                }
                else
                {
                    breakOn.SetActive(false);
                }



                if (!_controller.isInAir)
                {
                    if (_controller.m_Rigidbody.velocity.magnitude <= 0.5f)
                    {
                        if (!isExelentTutorial)
                        {
                            isExelentTutorial = true;
                            StartCoroutine(InstructorGamePlay._instance.ShowTutorial(0));

                        }
                        Debug.Log("Mission Completed");
                        isSecondTaskComplete = true;
                    }
                }
            }


        }
        // Only a throttle of exactly 0 hides the throttle-down prompt.
        if (_inputController.m_Throttle == 0f)
        {
            throttleDown.SetActive(false);

        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so the 5 seconds last longer whenever timeScale is below 1.
    /// </summary>
    IEnumerator Info()
    {
        infoTutorial.SetActive(true);
        yield return new WaitForSeconds(5);
        infoTutorial.SetActive(false);
    }
    private void OnDisable()
    {
        Debug.Log("Event Remove");
        RemoveEvent();
    }


    /// <summary>
    /// After about 4 seconds of scaled time, swaps the praise object for the 2x prompt and the
    /// speed button.
    /// </summary>
    IEnumerator set2xTutorialOn(float time)
    {
        yield return new WaitForSeconds(time);
        speed2XOn.SetActive(true);
        m_GamePlayManager.speedButtonUI.SetActive(true);
        goodJobObject.SetActive(false);
    }
}
