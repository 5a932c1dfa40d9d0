/*
 * Runs a night storm mission scored on passenger comfort. Start switches the weather and plane
 * lights to night and shows a full comfort bar. Update lowers comfort while the bank angle exceeds
 * maxTurnAngle, and fails the mission when the health bar fill drops to 0.02 or below. Star
 * pickups count toward noOfStars for the second objective, and the third objective is lost once
 * comfort falls below 50.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission16 : MissionSpecs {
    public int maxTurnAngle = 25;
    public int noOfStars;
    public float goodsHealth = 100;

    private bool firstObjective = true;
    private bool secondObjective = false;
    private bool thirdObjective = true;
    private float timer;
    float minimum = 0.0f;
    float maximum = 1.0f;
    private float goods_Health_Decrease_Rate;
    private int currentStarsCount;

    void OnEnable() {
        OnEnableParent();
        AddEvent();
    }

    private void AddEvent() {
        Events._Instance._starTake += GetStar;
    }

    private void RemoveEvent() {
        Events._Instance._starTake -= GetStar;
    }

    private void Start() {
        WeatherController._instance._wetherType = WeatherController.WeatherType.ThunderNightWeather;
        m_aeroplane.GetComponent<AeroPlaneLights>().NightEffectOn();
        m_GamePlayManager.LoaderBarUIObject.SetActive(true);
        m_GamePlayManager.healthText.text = "PASSENGER COMFORT LEVEL";
        m_GamePlayManager.LoaderBarFillAmount(1);
    }

    void Update() {
        if (isMissionFailed) {
            return;
        }
        float angle = m_aeroplane.transform.eulerAngles.z;
        if (angle > 180.0f) {
            angle = 360.0f - angle;
        }

        // timer measures continuous time over the angle limit, and levelling resets it.
        if (angle > maxTurnAngle) {
            timer += Time.deltaTime;
            // For the first 3 seconds comfort loses 0.05% of its current value per frame. At
            // exactly 3 neither branch runs.
            if (timer < 3) {
                goods_Health_Decrease_Rate = 0.0005f;
                m_GamePlayManager.ShowWarning("Return Plane to Normal Position");
                goodsHealth -= goodsHealth * goods_Health_Decrease_Rate;
                m_GamePlayManager.LoaderBarFillAmount(goodsHealth / 100);
            }
            if (timer > 3) {

                // time is always 1 plus the frame time, so the rate is 0.001 × (1 + deltaTime):
                // with deltaTime 0.02 that is 0.00102, about 0.1% of current comfort per frame.
                // Each cut is a fraction of the current value, so goodsHealth shrinks toward zero
                // without reaching it.
                float time = 0;
                time += Time.deltaTime + 1.0f;
                goods_Health_Decrease_Rate = 0.001f * time;
                goodsHealth -= goodsHealth * goods_Health_Decrease_Rate;
                m_GamePlayManager.LoaderBarFillAmount(goodsHealth / 100);
            }
            if (m_GamePlayManager.HealthImageBar.fillAmount <= 0.02) {
                MissionFailed();
                MissionFailedManager._instance.CheckFailType("Pilot! The Passengers fainted due to Discomfort", "Mission Failed");
            }
        }
        else {
            timer = 0.0f;
        }

        if (goodsHealth < 50) {
            thirdObjective = false;
        }
    }

    public void TakeOffPointTriger() {
        Debug.Log("Mission Completed");
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 16);
    }

    private void GetStar() {
        currentStarsCount++;
        // Exact equality sets the flag once the count reaches noOfStars, and the flag is never
        // cleared afterward.
        if (currentStarsCount == noOfStars) {
            secondObjective = true;
        }
    }

    private void OnDisable() {
        RemoveEvent();
    }
}
