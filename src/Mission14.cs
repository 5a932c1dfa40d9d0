/*
 * Runs a refuelling mission. While the refuelling area reports contact, fuel rises each frame, and
 * the mission completes once fuel reaches 100. A running clock turns the time display to the
 * over-time colour and clears the third objective once the limit passes. OnEnable subscribes to
 * star pickups and caches the refuelling plane's AI controller, which Update reads for the speed
 * readout, so OnEnable must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission14 : MissionSpecs {
    public GameObject refuellingPlane;
    public float timer;
    public GameObject bigRefuelMeter;
    public Color inTimeColor;
    public Color overTimeColor;
    [Range(0, 1)]
    public float refuellingFactor;
    public ReFuelingArea _reFuelingArea;

    private bool firstObjective = true;
    private bool secondObjective = false;
    /// <summary>
    /// Starts true and is only ever cleared, by the time limit in Update.
    /// </summary>
    private bool thirdObjective = true;
    private AeroplaneCustomAIController aeroplaneCustomAI;
    private float currentTimer;
    public float currentFuel = 30;

    private void OnEnable() {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        m_GamePlayManager.LeftBar.SetActive(true);
        GamePlayManager._Instance.TimerUIObject.SetActive(true);
        AddEvent();
        aeroplaneCustomAI = refuellingPlane.GetComponent<AeroplaneCustomAIController>();
        bigRefuelMeter.SetActive(true);
    }

    private void AddEvent() {
        Events._Instance._starTake += GetStar;
    }

    private void RemoveEvent() {
        Events._Instance._starTake -= GetStar;
    }

    private void Start() {
        OnStart();
        m_GamePlayManager.TopLeftBar.text = "Speed of Fuel Plane";
    }

    private void Update() {
        if (isMissionFailed) {
            return;
        }

        // Speed is shown scaled by 10: a controller speed of 25 reads "250km/hr".
        m_GamePlayManager.TopLeftBarInfo.text = aeroplaneCustomAI.speed * 10 + "km/hr";

        if (_reFuelingArea.isRefueling) {
            Debug.Log("Mission31 Fuel" + _reFuelingArea.isRefueling);
            // Gain is 15 per second times refuellingFactor: with 0.5, fuel climbs 7.5 per second,
            // so going from 30 to 100 takes about 9.3 seconds of contact.
            currentFuel += Time.deltaTime * 15 * refuellingFactor;
            m_GamePlayManager.FuelMeter((int)currentFuel, true);
        }
        else {
            m_GamePlayManager.FuelMeter((int)currentFuel, false);
        }

        if (currentFuel >= 100) {
            // isMissionFailed is set after completing so Update returns early and MISSION_COMPLETE
            // is not called again on later frames.
            MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 11);
            isMissionFailed = true;
        }

        // Past the limit the text keeps its last in-time value, and thirdObjective stays false
        // because the else branch never restores it.
        if (currentTimer >= timer) {
            GamePlayManager._Instance.timeUIText.color = overTimeColor;
            thirdObjective = false;
        }
        else {
            GamePlayManager._Instance.timeUIText.color = inTimeColor;
            GamePlayManager._Instance.timeUIText.text = TimeFormate.secToMinute(currentTimer);
        }

        currentTimer += Time.deltaTime;
    }

    private void OnDisable() {
        RemoveEvent();
    }

    private void GetStar() {
        secondObjective = true;
    }
}
