/*
 * Runs a night rescue-against-time mission. Start switches on night weather, the plane lights, the
 * health bar and the inset camera. After 8 seconds, the displayed percentage starts tracking how
 * close the boat is to drowning. The mission fails if the boat drowns or the plane's health drops
 * below 30. A star event sets the second objective, and TakeOffPointTriger reports completion with
 * index 9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission5 : MissionSpecs
{
    public Image m_FillBar;
    public Text Health;
    public BoatDrowning _boat;
    public float star1Time;
    public float star2TIme;
    bool firstObjective = true;
    private bool secondObjective;
    private bool thirdObjective = true;
    bool isTakeOff = false;
    float currentTimer;
    bool healthDecrease;
    /// <summary>
    /// Percentage threshold. Once the displayed value drops below it, the third objective is lost.
    /// </summary>
    public float remaningTimeForStar = 25;

    void OnEnable()
    {
        OnEnableParent();
        AddEvent();
        m_GamePlayManager.InsetCamera.SetActive(true);
        m_GamePlayManager.InsetCameraCanvasDisplay.SetActive(true);
        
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
        WeatherController._instance._wetherType = WeatherController.WeatherType.NightWeather;
        m_aeroplane.GetComponent<AeroPlaneLights>().NightEffectOn();
        m_GamePlayManager.HealthImageBar.gameObject.SetActive(true);
        m_GamePlayManager.InsetCamera.SetActive(true);
        m_GamePlayManager.InsetCameraCanvasDisplay.SetActive(true);
        StartCoroutine(HealthTrue(8));
    }

    void Update()
    {
        if (isMissionFailed == true)
            return;

        if(healthDecrease)
        {
        // The percentage left before drowning, truncated. With drownTime 60 and currentTime 15.5,
        // the result is 100 − int(25.83) = 75.
        currentTimer = 100-(int)(_boat.currentTime * 100 / _boat.drownTime);
        Health.text = string.Empty + (int)currentTimer + "%";
        }
        else
        {
         currentTimer = 100;
        Health.text = string.Empty + (int)currentTimer + "%";
        }

    // Nothing sets thirdObjective back to true, so one frame under the threshold loses it for
    // good.
    if(currentTimer < remaningTimeForStar)
     {
         thirdObjective = false;
     }

        if(m_GamePlayManager._aeroplane.HEALTH < 30)
        {
            MissionFailed();
        }

        m_FillBar.fillAmount = currentTimer / 100;

        // Fails through the manager directly with its own message, then sets the flag so later
        // frames return early.
        if (_boat.isDrowned)
        {
            MissionFailedManager._instance.MissionFailed(string.Empty, _controller.gameObject);
            MissionFailedManager._instance.CheckFailType("Pilot make sure you reach the yacht before time!", "Too Late");
            isMissionFailed = true;
        }
    }
      /// <summary>
      /// Delays the drowning display; until this runs, the value shows 100%.
      /// </summary>
      IEnumerator HealthTrue(float time)
    {
        yield return new WaitForSeconds(time);
        healthDecrease = true;
       
    }
    public void TakeOffPointTriger()
    {        
        Debug.Log("Mission Completed");
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective,secondObjective,thirdObjective,9);
    }
    void GetStar()
    {
        secondObjective = true;
    }
    void OnDisable()
    {
        RemoveEvent();
    }

}
