/*
 * Drives the in-flight HUD and game flow for one mission scene, and exposes itself through the
 * static _Instance. Awake reads the chosen mission and aeroplane from PlayerPrefsHelper, sets up
 * the follow camera from that aeroplane's AeroplanesContainer entry, subscribes to Events and
 * picks the control scheme. setAeroplaneController must then hand over the spawned plane before
 * Start caches its Rigidbody. Each frame, Update refreshes the mission timer, speed and altitude,
 * repeats bullet fire while the button is held and eases the throttle down after an explosion.
 * Most button handlers forward to Events delegates, while the pause, description and result
 * prompts share isPause, Time.timeScale and AudioListener.volume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;

public class GamePlayManager : MonoBehaviour {
    [HeaderAttribute("Editor Controls")]
    public bool isDirectStartUp;
    /// <summary>
    /// When isDirectStartUp is set, Awake writes this value and aeroplaneIndex into the stored
    /// preferences before reading them back, so the scene uses these inspector values instead of
    /// the menu's choice.
    /// </summary>
    public int missionIndex;
    public int aeroplaneIndex;

    public SettingsManager _settingManager;
    public Image MissionFailedPlaneRecommendationImage;
    public AeroplanesContainer _allFlightsData;
    
    public MapCanvasController _mapCanvasController;
    public CameraFollow _cameraFollowScript;
    public Missions allMission;
    public GameObject m_LoadingScreen;
    public GameObject FollowTargetText;
    public SpeedMeter _speedMeter;

    [HeaderAttribute("UI")]
    public GameObject perfectEject;
    public GameObject m_GameUI;
    public GameObject info;
    public Text infoText;
    public Text altitude;
    public GameObject ActionButton;
    
    public GameObject LeftBar;
    // left bar top text
    public Text TopLeftBar;
    public Text TopLeftBarInfo;
    public GameObject emergencyTimerObject;
    public Text emergencyTimer;
    public Text emergencyTimerText;
    public GameObject GearButton;
    public GameObject GearUIObject;
    public GameObject BreakUIObject;
    public GameObject FighterUIObject;
    public GameObject FighterCrossHairUIObject;
    public GameObject GreenBarUIObject;
    public GameObject LoaderBarUIObject;
    public Text healthText;
    public GameObject RedBarImage;
    public Image HealthImageBar;
    public GameObject SpecialBarUIObject;
    public HelthDameImageEffect helthDamageImageEffect;

    public Animator FuelUIObjectAnimator;
    public GameObject FuelNeedle;
    public GameObject FuelNeedleBig;

    public GameObject TimerUIObject;
    public Text timeUIText;

    public GameObject specialMissions;

    public GameObject missileLockUI;

    public GameObject crossHairMissile;
    public GameObject crossHairBullet;
    public GameObject airShowObject;

    public Text RaceCountDown;

    public GameObject stopClickObject;

    public GameObject DropeBombObject;
    public Text dropButtonText;

    public GameObject InsetCamera;
    public GameObject InsetCameraCanvasDisplay;

    public GamePlayUITouchManager gearOnOffScript;

    public GameObject cameraList;
    public GameObject cameraButtonObject;

    [HeaderAttribute("Mission Complete Star")]
    public GameObject[] Stars;

    public Text m_CheckpointsText;

    [HeaderAttribute("UI Objects")]
    public GamePlayUITouchManager throttleTouchDetect;
    public GameObject ThrottleInput;
    public GameObject MainHUD_UI;
    public GameObject CameraButtonUI;
    public GameObject speedButtonUI;
    public GameObject InfoButtonUI;
    public GameObject PauseButtonUI;
    public GameObject objectiveButtonUI;


    [HeaderAttribute("Prompts")]
    public GameObject prompts;
    public GameObject pausePrompt;
    public GameObject GamePlayPauseButtons;
    public GameObject FreeModePauseButtons;
    public GameObject MissionCompletePrompt;
    public GameObject MissionFailedPrompt;
    public GameObject descriptionPrompt;
    public Animator infoTextAnimator;
    public Animator warningAnimator;

    [HeaderAttribute("Description Prompts")]
    public Text missionName;
    public Text descriptionText;
    public Text objective1;
    public Text objective2;
    public Text objective3;

    [HeaderAttribute("Control Schemes")]
    public GameObject Fighter_Joystick;
    public GameObject Joystick;
    public GameObject Joystick3D;
    public GameObject Tilt;
    public GameObject ShootButton;
    public GameObject MissileSelect;
    public GameObject bulletSelect;

    [HeaderAttribute("Temp UI")]

    public GameObject wrongCheckPointPrompt;
    public GameObject wrongAngleCheckPointPrompt;
    public GameObject RefuelPrompt;

    public Text missionTimerTextGamePlay;
    public Text missionTimerTextMissionComplete;
    /// <summary>
    /// Seconds since Start, built from scaled deltaTime, so it stops growing while Time.timeScale
    /// is 0 during the pause or description prompt.
    /// </summary>
    public float missionTimerValue;
    
    [HideInInspector]
    public AeroplaneCustomeController _aeroplane;
    [HideInInspector]
    public GameObject _aeroplaneObject;

    [HideInInspector]
    public bool missionComplete;

    [HideInInspector]
    public bool missionSelectionScreen;
    [HideInInspector]
    public int m_MissionNumber;
    public static GamePlayManager _Instance;

    private GameObject currentFlight;
    private int currentFlightIndex;
    private Scene currentScene;
    private Rigidbody _rb;
    private int checkpointCounter;
    private float timerGameOver;
    private float throttleInput;
    private CanvasGroup missionImage;
    private GameObject lastcheck;
    private Camera mainCameraRef;
    private Vector3 cameraPos;
    private GameObject[] missionList;
    [SerializeField]
    public bool missionSuccessful;
    private MissionSpecs ms;
    private bool isbulletButtonDown;
    /// <summary>
    /// Elapsed display time that Update uses to hide the info text; infoButton resets it to 0.
    /// </summary>
    private float timer;
    private int counter;
    private bool isBreak;

    private Image greenBarImage;
    private int missionCounter;

    [HideInInspector]
    public bool isMissileLock;

    [HideInInspector]
    public bool isExploded;

    private void Awake()
    {
        // Assigned first so that other scripts can reach this manager through _Instance from their
        // own Start.
        _Instance = this;
        _settingManager.changeGraphics();

        // Overwrites the stored mission, aeroplane and index so the reads just below pick up the
        // inspector values.
        if(isDirectStartUp)
        {
            PlayerPrefsHelper.setAeroplane(aeroplaneIndex);
            PlayerPrefsHelper.setCurrentMission(missionIndex);
            PlayerPrefsHelper.setIndex(3);
        }

        m_MissionNumber = PlayerPrefsHelper.getCurrentMission();
        currentFlightIndex = PlayerPrefsHelper.getAeroplane();


        Debug.Log("=------------Mission Index :: " + PlayerPrefsHelper.getCurrentMission());
        Debug.Log("Aeroplane Index :: " + PlayerPrefsHelper.getAeroplane());
        // currentFlightIndex indexes the Aeroplanes array directly, so the stored aeroplane must
        // lie within its bounds; that entry supplies the prefab reference and every camera tuning
        // value copied below.
        _aeroplaneObject = _allFlightsData.Aeroplanes[currentFlightIndex].GamePlayObject;
        _cameraFollowScript.distance = _allFlightsData.Aeroplanes[currentFlightIndex].GamePlayCameraDistance;
        _cameraFollowScript.height = _allFlightsData.Aeroplanes[currentFlightIndex].GamePlayCameraHeight;
        _cameraFollowScript.isFighter = _allFlightsData.Aeroplanes[currentFlightIndex].isFighter;
        _cameraFollowScript.Angle = _allFlightsData.Aeroplanes[currentFlightIndex].GamePlayCameraAngle;

        _cameraFollowScript.minimumDistance = _allFlightsData.Aeroplanes[currentFlightIndex].minCameraDistance;

        // Paired with RemoveEvent in OnDestroy; both need Events._Instance to be set already when
        // they run.
        AddEvent();
        // Runs after _aeroplaneObject is assigned above, because the control scheme depends on
        // that prefab's InputController.isFighting.
        SetContolScheme();
        // Cached once so TopLoaderBarFillAmount does not need a lookup on each call.
        greenBarImage = GreenBarUIObject.GetComponent<Image>();

    }
    private void OnEnable()
    {
        PlayerPrefManager.setJoystickState(PlayerPrefManager.getJoystickState());
    }
    private void OnDestroy()
    {
        RemoveEvent();
    }
    void AddEvent()
    {
        Events._Instance._actionButtonOn += ActionButtonOn;
        Events._Instance._actionButtonOff += ActionButtonOff;

        Events._Instance._missileTargeted += MissileLock;
    }
    void RemoveEvent()
    {
        Events._Instance._actionButtonOn -= ActionButtonOn;
        Events._Instance._actionButtonOff -= ActionButtonOff;

        Events._Instance._missileTargeted -= MissileLock;
    }

    void Start()
    {
       
        // Relies on setAeroplaneController having supplied _aeroplane before Start runs.
        _rb = _aeroplane.GetComponent<Rigidbody>();
        // Stored so that Restart can reload this same scene by its build index.
        currentScene = SceneManager.GetActiveScene();
        pausePrompt.SetActive(false);
        AudioListener.volume = 1.0f;
        missionTimerValue = 0.0f;
    }

    void Update()
    {

        if(Input.GetKeyDown(KeyCode.P))
        {
            MissionCompleteManager._instance.MISSION_COMPLETE(true,false,true,17);
        }

        // Accumulates scaled time and shows whole seconds only, so 12.7 seconds displays as 12.
        missionTimerValue = missionTimerValue + Time.deltaTime;
        missionTimerTextGamePlay.text = (int)missionTimerValue + string.Empty;


        if (_aeroplane)
        {
            // Displayed speed is ForwardSpeed times the plane's speedMultiplier, truncated.
            // Altitude is scaled by 10 and truncated, so an Altitude of 12.34 shows as 123.
            int speed = (int)(_aeroplane.ForwardSpeed * _allFlightsData.Aeroplanes[currentFlightIndex].speedMultiplier);
            _speedMeter.setSpeed(speed);
            int alt = (int)(_aeroplane.Altitude*10);
            altitude.text = alt.ToString();
        }

        // Raises one bullet event per frame for as long as ShootBulletDown(true) is in effect.
        if (isbulletButtonDown)
        {
            Events._Instance._shootBullet();
        }

        // Hides the info text once timer passes 5 within its 6-second cycle. Because infoButton
        // resets timer to 0, a fresh message stays up for about 5 seconds.
        if(infoTextAnimator.GetBool("infoDisplay"))
        {
            timer = timer + Time.deltaTime;
            if(timer%6f > 5)
            {
                infoTextAnimator.SetBool("infoDisplay", false);
            }
        }



        Debug.Log("isthrottleTouchDetect :: " + throttleTouchDetect.isPressed);

        Debug.Log("isExploded :: " + isExploded);

        // After an explosion, the Throttle axis eases toward -1 each frame. Starting from 1 with a
        // deltaTime of 0.02, the factor is 0.03, giving 1 + (-2 × 0.03) = 0.94.
        if(isExploded)
        {
            throttleInput = Mathf.Lerp(CrossPlatformInputManager.GetAxis("Throttle"), -1, Time.deltaTime * 1.5f);
            CrossPlatformInputManager.SetAxis("Throttle", throttleInput);

        }
    }

    public void setAeroplaneController(AeroplaneCustomeController _aeroplaneController)
    {
        // Clears the completion flag for the newly supplied plane, then points the map, the camera
        // and the camera's input at it.
        missionComplete = false;
        _aeroplane = _aeroplaneController;
        
        _mapCanvasController.playerTransform = _aeroplane.transform;
        _cameraFollowScript.targetObj = _aeroplane.gameObject;
        _cameraFollowScript.InteriorCamera = _aeroplane.InteriorCamera;
        _cameraFollowScript._aeroplaneController = _aeroplane;
        _cameraFollowScript._inputController = _aeroplane.GetComponent<InputController>();
        // The camera gets the plane's MaxEnginePower. After that, the gear and fighter UI are
        // shown only when the InputController's isGear and isFighting flags are set.
        _cameraFollowScript.maxEnginePower = _aeroplaneController.MaxEnginePower;
        //---------- enabling/ disabling buttons according to aeroplane

        GearUIObject.SetActive(_cameraFollowScript._inputController.isGear);
        FighterUIObject.SetActive(_cameraFollowScript._inputController.isFighting);
    }

    

    public void Break(Toggle _toggle)
    {
        // Keeps the toggle state and broadcasts it through _breakDelegate.
        isBreak = _toggle.isOn; 
        Events._Instance._breakDelegate(isBreak);
    }

    public void ShootMissle()
    {
        Events._Instance._shootMissle();
    }

    public void ShootBulletDown(bool value)
    {
        // Held state read by Update, which raises _shootBullet every frame while it is true.
        isbulletButtonDown = value;
    }

    [SerializeField]
    public bool isGearOn = true;

    public void Gear(Toggle _toggle)
    {
        // Forwards the toggle's own state. isGearOn is flipped on every call independently of that
        // state, starting from true.
        Events._Instance._gearDelegate(_toggle.isOn);
        if(isGearOn)
        {
            isGearOn = false;
        }
        else
        {
            isGearOn = true;
        }
    }

    public void LoaderBarFillAmount(float value)
    {
        HealthImageBar.fillAmount = value;
    }

    public void TopLoaderBarFillAmount(float value)
    {
        greenBarImage.fillAmount = value;
    }

    public void FuelMeter(float ValueInPer, bool isAnimated)
    {
        FuelUIObjectAnimator.enabled = isAnimated;
        Vector3 needleAngles = Vector3.zero;
        // Maps a 0–100 percentage to a Z rotation: 0 gives 100°, 50 gives 0° and 100 gives -100°.
        // Both needles share this angle.
        needleAngles = Vector3.forward * -(ValueInPer * 2 - 100);
        FuelNeedle.transform.eulerAngles = needleAngles;
        FuelNeedleBig.transform.eulerAngles = needleAngles;
    }

    public void infoButton()
    {
        // Restarting timer at 0 gives the info text its full display time before Update hides it.
        timer = 0;

        infoTextAnimator.SetBool("infoDisplay",true);
    }

    public void ShowWarning(string warningMessage)
    {
        // Sets the message first so that infoButton displays the new text.
        infoText.text = warningMessage;
        infoButton();
    }

    public void FlipDown()
    {
        Events._Instance._flipDown();
    }
    public void FlipUp()
    {
        Events._Instance._flipUp();
    }
    public void rollUp()
    {
        Debug.Log("ROLL GamePlay");
        Events._Instance._rollUp();
    }

    public void AirShowRed()
    {
        Events._Instance._redButton();
    }

    public void AirShowGreen()
    {
        Events._Instance._greemButton();
    }

    public void rollDown()
    {
        Debug.Log("ROLL GamePlay");
        Events._Instance._rollDown();
    }


    //action button 
    //special action button which need to used for ex:- bomb can used only doarfght targets

    public void ActionButtonOn(Sprite buttonSprite)
    {
        // Called through Events._actionButtonOn; the sprite passed in replaces the button image
        // before the button is shown.
        ActionButton.GetComponent<Image>().sprite = buttonSprite;
        ActionButton.SetActive(true);
    }
    public void ActionButtonOff(Sprite buttonSprite)
    {
        // The sprite parameter only matches the delegate signature and is not read.
        ActionButton.SetActive(false);
    }
    public void ActionButtonPressed()
    {
        Debug.Log("Action Button Pressed");
        Events._Instance._actionButtonPress();
    }

    //missile targeted

    public void MissileLock()
    {
        // Hides the warning again after one second. Invoke runs on scaled time, so the warning
        // stays visible while the game is paused, and the string must match MissileRescue's name.
        missileLockUI.SetActive(true);
        Invoke("MissileRescue", 1.0f);
    }

    void MissileRescue()
    {
        missileLockUI.SetActive(false);
    }

    //Description display prompt

    public void DescriptionOpen()
    {
        // Freezes scaled time and drops the overall volume to 0.3 while the description is open;
        // DescriptionAccept undoes both.
        Time.timeScale = 0.0f;
        descriptionPrompt.SetActive(true);

        SoundManager._Instance.OpenPromptSounds();
        Events._Instance.aeroplaneSoundOFF();
        AudioListener.volume = 0.3f;

        isPause = true;
    }

    public void DescriptionAccept()
    {
        Time.timeScale = 1.0f;
        isPause = false;
        Debug.Log("Description Accept");
        descriptionPrompt.SetActive(false);

        // The prompt was just deactivated, so this branch runs. The info text is shown when timer
        // modulo 2 is below 1.5; for example, 0.8 shows it and 1.7 does not.
        if(!descriptionPrompt.activeSelf)
        {
            timer = timer + Time.deltaTime;
            if (timer % 2f < 1.5f)
            {
                infoTextAnimator.SetBool("infoDisplay", true);
            }
        }

        AudioListener.volume = 1.0f;

        SoundManager._Instance.ClosePromptSound();
        Events._Instance.aeroplaneSoundOn();
    }

    //ui back button
    public void openMenu()
    {

        // Raises the stored index to the finished mission's number when it is lower; for example,
        // stored 4 with missionNumber 6 becomes 6, and a higher stored value is kept.
        if (PlayerPrefsHelper.getIndex() < MissionCompleteManager._instance.missionNumber)
        {
            PlayerPrefsHelper.setIndex(MissionCompleteManager._instance.missionNumber);
        }
            GameManager._instance.LoadScene(1);
    }
    //ui restart button
    public void Restart()
    {
        // Time scale is restored before the scene loads, since Pause leaves it at 0.
        Time.timeScale = 1.0f;
        GameManager._instance.LoadScene(currentScene.buildIndex);
        pausePrompt.SetActive(false);
        AudioListener.volume = 1.0f;

        isPause = false;

    }
    //ui pause button
    public void Pause()
    {
        
        // Same freeze and volume drop as DescriptionOpen; Resume restores time scale, volume and
        // plane sound.
        Time.timeScale = 0.0f;
        pausePrompt.SetActive(true);

        SoundManager._Instance.OpenPromptSounds();
        Events._Instance.aeroplaneSoundOFF();
        AudioListener.volume = 0.3f;

        isPause = true;
    }
    //ui resume button
    internal bool isPause;
    public void Resume()
    {
        Time.timeScale = 1.0f;
        pausePrompt.SetActive(false);
        AudioListener.volume = 1.0f;

        SoundManager._Instance.ClosePromptSound();
        Events._Instance.aeroplaneSoundOn();

        isPause = false;
    }

    /// <summary>
    /// These prompt coroutines must be run through StartCoroutine. WaitForSeconds counts scaled
    /// time, so a prompt stays visible while the game is paused.
    /// </summary>
    public IEnumerator setWrongCheckpointPrompt(float time)
    {
        wrongCheckPointPrompt.SetActive(true);
        yield return new WaitForSeconds(time);
        wrongCheckPointPrompt.SetActive(false);
    }

    public IEnumerator setWrongAngleCheckpointPrompt(float time)
    {
        wrongAngleCheckPointPrompt.SetActive(true);
        yield return new WaitForSeconds(time);
        wrongAngleCheckPointPrompt.SetActive(false);
    }

    public IEnumerator setRefuelDonePrompt(float time)
    {
        RefuelPrompt.SetActive(true);
        yield return new WaitForSeconds(time);
        RefuelPrompt.SetActive(false);
    }

    /// <summary>
    /// Target text for coinsValueLerp; it must be assigned before that coroutine starts.
    /// </summary>
    internal Text updatedValueText;
    internal bool startTimer;
    public IEnumerator coinsValueLerp(float finalvalue, float initialValue)
    {
        // Realtime waits keep the count running even when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.5f);

        float currentcoinValue = initialValue;
        // Counts up in ten equal steps, roughly one per frame; from 100 to 200, each step adds 10.
        // If finalvalue is not above initialValue, the loop is skipped. The exact final value is
        // written at the end either way.
        float increaseAmount = (finalvalue - initialValue) / 10f;
        Debug.Log("Increase Amount :: "+increaseAmount);

        while (currentcoinValue < finalvalue)
        {
            yield return new WaitForSecondsRealtime(0.0000001f);
            currentcoinValue = currentcoinValue + increaseAmount;
            updatedValueText.text = "" + currentcoinValue;

            Debug.Log("+++++++curretn value" + currentcoinValue);
        }

        updatedValueText.text = "" + finalvalue;
    }

    public void Home()
    {
        AudioListener.volume = 1.0f;
        // Resets the menu-open counter that NextButton and Levels increase, then loads scene 1
        // with level select turned off.
        GameManager._instance.mainMenuOpenCounter = 0;
        GameManager._instance.LoadScene(1);
        PlayerPrefsHelper.setIsLevelSelectBool(false);
    }

    public void NextButton(bool isNext)
    {
        
        Debug.Log("Next Button is Pressed");
        PlayerPrefsHelper.setIsLevelSelectBool(true);

        GameManager._instance.mainMenuOpenCounter++;
        GameManager._instance.isNextButton = isNext;

        Debug.Log("MiSSION COMPLETE PLAYER PREF :: " + PlayerPrefsHelper.getMissionCompleteCounter());

        // When the completion counter is divisible by 4 (including 0), the combo pack images are
        // shown instead of leaving, unless this is a level-up level; a counter of 8 shows them,
        // and 9 takes the else branch.
        if (PlayerPrefsHelper.getMissionCompleteCounter()%4 == 0 && !MissionCompleteManager._instance.isLevelUpLevel)
        {
            Debug.Log("<color=green> MissionCompleteCounter % 3 == 0 </color>");
            MissionCompleteManager._instance.DisplayComboPackImages();

           
        }
        else
        {
            // Shows an interstitial except on mission 1 or when getRemoveAdsOffer is true; scene 1
            // loads in both cases.
            if(PlayerPrefsHelper.getCurrentMission() != 1 && !PlayerPrefsHelper.getRemoveAdsOffer())
            {
                Ads_Manager._instance.ShowInterstitialAd(0);
            }

            GameManager._instance.LoadScene(1);
        }
    }

    public void Levels()
    {

        GameManager._instance.mainMenuOpenCounter++;

        GameManager._instance.LoadScene(1);
    
    }
    public void CameraButton()
    {
        // Toggles the camera list by checking whether layer 0 is currently in the CameraListOpen
        // state.
        Animator tempAnimatorCameraList = cameraList.GetComponent<Animator>();

        if(tempAnimatorCameraList.GetCurrentAnimatorStateInfo(0).IsName("CameraListOpen"))
        {
            tempAnimatorCameraList.Play("CameraListClose");
        }
        else
        {
            tempAnimatorCameraList.Play("CameraListOpen");
        }

    }

    public void SetContolScheme()
    {

        // There are four cases, from joystick state 1 or 0 and the prefab's isFighting flag.
        // Fighter planes also enable FighterUIObject, the non-fighter cases leave the fighter
        // objects untouched, and any other stored state changes nothing.
        if (PlayerPrefManager.getJoystickState() == 1 && _aeroplaneObject.GetComponent<InputController>().isFighting)
        {

            FighterUIObject.SetActive(true);
            Joystick.SetActive(false);
            Joystick3D.SetActive(false);
            Tilt.SetActive(false);
            Fighter_Joystick.SetActive(true);

        }
        else if (PlayerPrefManager.getJoystickState() == 0 && _aeroplaneObject.GetComponent<InputController>().isFighting)
        {
            FighterUIObject.SetActive(true);
            Fighter_Joystick.SetActive(false);
            Joystick.SetActive(false);
            Joystick3D.SetActive(false);
            Tilt.SetActive(true);
        }
        else if(PlayerPrefManager.getJoystickState() == 1 && !_aeroplaneObject.GetComponent<InputController>().isFighting)
        {
            Debug.Log("Setting Joystick True");

            Tilt.SetActive(false);
            Joystick.SetActive(true);
            Joystick3D.SetActive(true);
        }
        else if(PlayerPrefManager.getJoystickState() == 0 && !_aeroplaneObject.GetComponent<InputController>().isFighting)
        {
            Debug.Log("Setting Joystick False");
            Joystick.SetActive(false);
            Joystick3D.SetActive(false);
            Tilt.SetActive(true);
        }

    }

    IEnumerator LoadAsyncScene(string sceneName)
    {
        // The loading screen is activated on each frame until the async load reports done.
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneName);

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {

            m_LoadingScreen.SetActive(true);
            yield return null;
        }
    }
}
