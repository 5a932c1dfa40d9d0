/*
 * Runs free flight mode: it measures distance flown, burns fuel while airborne and, past 300
 * units, opens mission pickup points at airports. Accepting a mission pauses distance and fuel
 * tracking, fades the screen, moves the plane to the chosen start point and enables that mission
 * type's manager. Completion and failure arrive through FreeModeMissionComplete and
 * FreeModeMissionFaild, which pause time behind a prompt, and the matching Close method resumes
 * free flight. currentStartPointIndex must be set before an accept method runs, since both the
 * teleport and the manager use it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionFreeMode : MissionSpecs
{

    public GameObject RefulingObjects;
    public FadeEffect _fadeEffect;


    public GameObject SelectMissionObject;
    public FreeModeSelectMission[] _freeModeSelectMission;

    public FreeModeArrivalMissionManager _arrivalMissionManager;
    public FreeModeCheckPointMissionManager _checkpointMIssionManager;
    public FreeModeSpeedTrapMissionManager _speedTrapMissionManager;
    public FreeModeGiftPointMissionManager _GiftPointMissionManager;

    [Header("Free mode prompts Text")]
    public string SpeedTrapeCompleteMission;
    [Header("Free mode prompts Text")]
    public string DestinationCompleteMission;
    [Header("Free mode prompts Text")]
    public string checkPointCompletMission;
    [Header("Free mode prompts Text")]
    public string GiftCompleteMission;

    /// <summary>
    /// Running total of distance, sampled every 40 frames and shown truncated to an int in
    /// TopLeftBarInfo.
    /// </summary>
    public float FlyingDistance;

    [HideInInspector]
    public FreeModeSelectMission.FreeModeMissionType currentMissionType;
    [HideInInspector]
    public int currentStartPointIndex;

    bool firstTakeOf;

    /// <summary>
    /// Position at the last sample; each sample adds only the movement since then.
    /// </summary>
    Vector3 prePostion;

    /// <summary>
    /// Fuel level; starts at 70, refills to 100 on the ground or through a refuel event, and at 30
    /// or below the meter shows its warning form.
    /// </summary>
    internal float fuelValue;
    private bool isFuelEffect = true;
    /// <summary>
    /// Fuel lost per second of airborne time.
    /// </summary>
    public float fuelConsumptiontionRate = 1;
    /// <summary>
    /// Time of the last fuel charge; each sample burns rate × (now − this value).
    /// </summary>
    private float fuelChangeTime;
    private bool isFadeEffect;

    /// <summary>
    /// Cleared while a mission runs, so mission flying is not added to FlyingDistance.
    /// </summary>
    private bool isDistanceCalculate = true;

    /// mission 3 variables///////////

    private int currentCheckpointMissionIndex;
    private int currentCheckpointIndex;
    private float TimeLeftToNextCheckpoint;
    private bool isCheckpointMission;

    //////////////////////////////////
    private void OnEnable()
    {
        OnEnableParent();
        AddEvets();
    }

    /// <summary>
    /// Paired with RemoveEvents in OnDisable, so re-enabling does not subscribe RefuelDone twice.
    /// </summary>
    void AddEvets()
    {
        Events._Instance.freeModeRefule += RefuelDone;
    }
    void RemoveEvents()
    {
        Events._Instance.freeModeRefule -= RefuelDone;

    }

    /// <summary>
    /// prePostion is set here so the first sample measures from the starting position rather than
    /// the world origin, and fuelChangeTime is stamped so the first charge excludes time before
    /// Start.
    /// </summary>
    void Start()
    {
        OnStart();

        FreeModeManager._instance.isFreeModeMissionOpen = true;
        prePostion = m_aeroplane.transform.position;
        fuelValue = 70;
        fuelChangeTime = Time.time;
        m_GamePlayManager.GamePlayPauseButtons.SetActive(false);
        m_GamePlayManager.FreeModePauseButtons.SetActive(true);

        m_GamePlayManager.LeftBar.SetActive(true);

        m_GamePlayManager.objectiveButtonUI.SetActive(false);

        m_GamePlayManager.TopLeftBar.text = "Distance";
    }

    private void OnDisable()
    {
        OnDisableParent();
        RemoveEvents();
    }

    void Update()
    {
        // A failed mission stops all distance, fuel and fade updates.
        if (isMissionFailed)
        {
            return;
        }

        // Distance and fuel are processed on every 40th frame only; fuel uses elapsed time, so its
        // rate stays per second.
        if (Time.frameCount % 40 == 0)
        {
            if (isDistanceCalculate)
            {
                // Example: a plane 12 units from the previous sample adds 12; at 60 frames per
                // second that sample comes about 0.67 s after the last one.
                FlyingDistance += Mathf.Abs((m_aeroplane.transform.position - prePostion).magnitude);
                m_GamePlayManager.TopLeftBarInfo.text = string.Empty + (int)(FlyingDistance);

                // firstTakeOf makes this happen once, on the first sample above 300.
                if (FlyingDistance > 300 && !firstTakeOf)
                {
                    m_GamePlayManager.infoText.text = "Pick Mission on Airports";
                    m_GamePlayManager.infoButton();
                    FreeMissionOn();
                    firstTakeOf = true;
                }

            }

            // Updated even when distance is not counted, so resuming after a mission does not add
            // the jump to the start point.
            prePostion = m_aeroplane.transform.position;

            if (isFuelEffect)
            {
                if (_controller.isInAir)
                {
                    // Example: rate 1 and 0.67 s since the last charge lowers fuel by 0.67; from
                    // 30.5 that reaches 29.83 and the meter switches to its warning form.
                    fuelValue -= fuelConsumptiontionRate * (Time.time - fuelChangeTime);

                    if (fuelValue <= 30)
                    {

                        m_GamePlayManager.FuelMeter(fuelValue, true);

                        // FuelOver is called on every sample while fuel stays at or below zero in
                        // the air.
                        if (fuelValue <= 0)
                        {
                           
                            fuelChangeTime = Time.time;

                            FreeModeManager._instance.FuelOver();
                        }

                    }
                    else
                    {
                        m_GamePlayManager.FuelMeter(fuelValue, false);
                    }
                    fuelChangeTime = Time.time;
                }
                else
                {
                    // Being on the ground refills fuel to 100 on each sample.
                    fuelValue = 100;
                    fuelChangeTime = Time.time;
                    m_GamePlayManager.FuelMeter(fuelValue, false);
                }

            }
            else
            {
                // Nothing burns while a mission runs, so its time is not charged when it ends.
                fuelChangeTime = Time.time;
            }

        }
        //airplane fade Animation
        if (isFadeEffect)
        {
            // Between sinAngle 2 and 3 the plane is set to the start point's position and rotation
            // every frame; once sinAngle reaches 3 the tracking ends.
            if (_fadeEffect.sinAngle > 2)
            {
                m_aeroplane.transform.position = _freeModeSelectMission[currentStartPointIndex].startPoint.position;
                m_aeroplane.transform.rotation = _freeModeSelectMission[currentStartPointIndex].startPoint.rotation;
            }
            if (_fadeEffect.sinAngle >= 3)
            {
                isFadeEffect = false;
            }
        }
    }

    void RefuelDone()
    {
        // A refuel event fills the tank regardless of the current level and shows a prompt through
        // a coroutine.
        fuelValue = 100;
        StartCoroutine(GamePlayManager._Instance.setRefuelDonePrompt(2));
    }

    /// <summary>
    /// Shows every start point except the one whose index equals the arrival manager's
    /// destinationPOint; for example, destinationPOint 2 hides entry 2 only, and after other
    /// accepts set it to -1 no index matches and all are shown.
    /// </summary>
    void FreeMissionOn()
    {
        SelectMissionObject.SetActive(true);
        m_GamePlayManager.LeftBar.SetActive(true);
      
        for (int i = 0; i < _freeModeSelectMission.Length; i++)
        {
          
            if (_arrivalMissionManager.destinationPOint == i)
            {
                _freeModeSelectMission[i].gameObject.SetActive(false);
 
            }
            else
            {
               
                _freeModeSelectMission[i].gameObject.SetActive(true);
            }
        }
  
    }
  
    public void ButtonMissionAccept(int no)
    {
        FreeModeManager._instance.FreeModemissionAcceptPrompt.SetActive(false);
        // The int from the button is cast to the mission enum; a value with no case only hides the
        // generic accept prompt.
        switch ((FreeModeSelectMission.FreeModeMissionType)no)
        {
            case FreeModeSelectMission.FreeModeMissionType.ArrivalMission:
                FreeModeManager._instance.ArrivalMissionPrompt.SetActive(true);
                break;
            case FreeModeSelectMission.FreeModeMissionType.CheckpointMission:
                FreeModeManager._instance.checkpointPromt.SetActive(true);
                break;
            case FreeModeSelectMission.FreeModeMissionType.SpeedTrap:
                FreeModeManager._instance.speedTrapePrompt.SetActive(true);
                break;
            case FreeModeSelectMission.FreeModeMissionType.CollectGifts:
                FreeModeManager._instance.giftPrompt.SetActive(true);
                break;
        }


    }

    public void ButtonMissionDeny(int no)
    {
        // Denying restores the normal time scale as well as hiding the prompt.
        Time.timeScale = 1;
        switch ((FreeModeSelectMission.FreeModeMissionType)no)
        {
            case FreeModeSelectMission.FreeModeMissionType.ArrivalMission:
                FreeModeManager._instance.ArrivalMissionPrompt.SetActive(false);
  
                break;
            case FreeModeSelectMission.FreeModeMissionType.CheckpointMission:
                FreeModeManager._instance.checkpointPromt.SetActive(false);
                break;
            case FreeModeSelectMission.FreeModeMissionType.SpeedTrap:
                FreeModeManager._instance.speedTrapePrompt.SetActive(false);
                break;
            case FreeModeSelectMission.FreeModeMissionType.CollectGifts:
                FreeModeManager._instance.giftPrompt.SetActive(false);
                break;

        }
       
    }

    /// <summary>
    /// Setup shared by every accept method and run first by each: resets reward counters, releases
    /// the brake toggle, halts fuel and distance tracking, zeroes velocity and resumes time.
    /// Setting isFadeEffect lets Update move the plane to currentStartPointIndex during the fade.
    /// </summary>
    void MissionAccept()
    {
        FreeModeManager._instance.rewardTimerCounter = 0;
        FreeModeManager._instance.rewardFuelCounter = 0;

        m_GamePlayManager.BreakUIObject.GetComponent<Toggle>().isOn = false;
        m_GamePlayManager.LeftBar.SetActive(false);
        RefulingObjects.SetActive(false);
        isFuelEffect = false;
        isDistanceCalculate = false;
        m_GamePlayManager.LeftBar.SetActive(false);
        _controller.m_Rigidbody.velocity = Vector3.zero;
        SelectMissionObject.SetActive(false);
        Time.timeScale = 1;
        FreeModeManager._instance.FreeModemissionAcceptPrompt.SetActive(false);

        GamePlayManager._Instance.TimerUIObject.SetActive(true);

        _fadeEffect.setFade();
        isFadeEffect = true;
  
    }

    public void ArrivalMissionAccept()
    {
        MissionAccept();
        FreeModeManager._instance.ArrivalMissionPrompt.SetActive(false);
        _arrivalMissionManager.gameObject.SetActive(true);


        // This accept does not reset destinationPOint, unlike the other three.
        _arrivalMissionManager.ArrivalMissionAccept(currentStartPointIndex);
    }
    /// <summary>
    /// Checkpoint Mission
    /// </summary>
    public void CheckpointMissionAccept()
    {
        MissionAccept();

        FreeModeManager._instance.checkpointPromt.SetActive(false);
        _checkpointMIssionManager.gameObject.SetActive(true);

        _checkpointMIssionManager.CheckpointMissionAccept(currentStartPointIndex);
        // -1 matches no start point index, so FreeMissionOn shows all of them again.
        _arrivalMissionManager.destinationPOint = -1;
    }
    /// <summary>
    /// Speed trap mission 
    /// </summary>
    public void SpeedTrapMissionAccept()
    {
        MissionAccept();

        FreeModeManager._instance.speedTrapePrompt.SetActive(false);
        _speedTrapMissionManager.gameObject.SetActive(true);

        _speedTrapMissionManager.CheckpointMissionAccept(currentStartPointIndex);
        _arrivalMissionManager.destinationPOint = -1;
    }
    /// <summary>
    /// Gift point mission
    /// </summary>
    public void GiftPointMissionAccept()
    {
        MissionAccept();
        FreeModeManager._instance.giftPrompt.SetActive(false);
        _GiftPointMissionManager.gameObject.SetActive(true);

        _GiftPointMissionManager.CheckpointMissionAccept(currentStartPointIndex);
        _arrivalMissionManager.destinationPOint = -1;

        
    }

    /// <summary>
    /// Pauses with timeScale 0 and fills the completion prompt with the reward and the current coin
    /// balance, then stores the reward on FreeModeManager, disables all four mission managers and
    /// bumps the completion count.
    /// </summary>
    public void FreeModeMissionComplete(int earnAmout)
    {
        GamePlayManager._Instance.TimerUIObject.SetActive(false);
        FreeModeManager._instance.GamePlayInfoObject.SetActive(false);
        Time.timeScale = 0;


            FreeModeManager._instance.FreeModemissionCompletePrompt.SetActive(true);




        FreeModeManager._instance.MissionCompleteAmountText.text = string.Empty + earnAmout;

        FreeModeManager._instance.MissionCompleteCurrentAmountObject.SetActive(true);
        FreeModeManager._instance.MissionCompleteCurrentAmountText.text = PlayerPrefsHelper.GetCoins() + string.Empty;
        FreeModeManager._instance.MissionCompleteUpdatedAmountText.text = earnAmout + string.Empty;

        FreeModeManager._instance.freeModeCompleteReward = earnAmout;

        _arrivalMissionManager.gameObject.SetActive(false);
        _checkpointMIssionManager.gameObject.SetActive(false);
        _speedTrapMissionManager.gameObject.SetActive(false);
        _GiftPointMissionManager.gameObject.SetActive(false);
        PlayerPrefManager.setFreeFlightCompleteCount(PlayerPrefManager.getFreeFlightCompleteCount() + 1);
        
    }

    /// <summary>
    /// Pauses the game and swaps the info panel for the time-up prompt.
    /// </summary>
    public void FreeModeMissionFaild()
    {
        Time.timeScale = 0;
        FreeModeManager._instance.TimeUpFaildPrompt.SetActive(true);
        FreeModeManager._instance.GamePlayInfoObject.SetActive(false);

    }

    /// <summary>
    /// Undoes MissionAccept's changes: time resumes, and the refuel objects, the mission selector,
    /// distance tracking and fuel tracking return. isFadeEffect is not set, so the fade plays
    /// without moving the plane.
    /// </summary>
    public void CloseFreeModeMissionFaild()
    {
        FreeModeManager._instance.TimeUpFaildPrompt.SetActive(false);
        GamePlayManager._Instance.TimerUIObject.SetActive(false);

        Time.timeScale = 1;
        _fadeEffect.setFade();


        RefulingObjects.SetActive(true);
        FreeMissionOn();

        isDistanceCalculate = true;
      
        m_GamePlayManager.LeftBar.SetActive(true);
        
        isFuelEffect = true;
    }

    /// <summary>
    /// Same resume steps as the failed case, after hiding the completion prompts.
    /// </summary>
    public void CloseFreeModeMissionComplete()
    {
        FreeModeManager._instance.FreeModemissionCompletePrompt.SetActive(false);
        FreeModeManager._instance.MissionCompleteCurrentAmountObject.SetActive(false);
        Time.timeScale = 1;
        _fadeEffect.setFade();

        RefulingObjects.SetActive(true);

        FreeMissionOn();
        isDistanceCalculate = true;
        m_GamePlayManager.LeftBar.SetActive(true);

        isFuelEffect = true;
    }

    /// <summary>
    /// Waits the given time in scaled seconds, so with timeScale 0 it does not finish.
    /// </summary>
    public IEnumerator MissionComplete(float time) 
    {   
        yield return new WaitForSeconds(time);
    }
}
