/*
 * Runs a night thunderstorm mission. Start sets thunder weather and the plane's night lights,
 * starts the weather controller's lightning routine, and after 12 seconds reverses yaw and roll
 * input, turns off 2x speed and warns the player. Completion is reported when TakeOffPointTriger
 * is called, with the third objective depending on greenZone and the second on collecting every
 * star.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mission39 : MissionSpecs
{
    public GameObject lightning;
    public StopPoint greenZone;
    private bool firstObjective = true;
    private bool secondObjective;
    private bool thirdObjective;
    private float timer;
    public int noOfStarInGame;
    int StarCounter;
    [HideInInspector]
    public int num_checkpoints;
    int checkPointCounter;
   
    
    private void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;

        AddEvent();

    }
    
    void AddEvent()
    {
        Events._Instance._starTake += GetStar;
    }
    void RemoveEvent()
    {
        Events._Instance._starTake -= GetStar;
    }
    private void Start()
    {
        OnStart();
        WeatherController._instance._wetherType = WeatherController.WeatherType.ThunderNightWeather;
        m_aeroplane.GetComponent<AeroPlaneLights>().NightEffectOn();
        // Both coroutines run on this component, so disabling its GameObject stops them.
        StartCoroutine(WeatherController._instance.LightningFall(12));
        StartCoroutine(ControlReverse(12));
    }

    private void OnDisable()
    {
        OnDisableParent();
        RemoveEvent();
    }

    private void Update()
    {
        if (isMissionFailed)
        {
            return;
        }

    }



    IEnumerator ControlReverse(float time)
    {
        yield return new WaitForSeconds(time);
        SpeedMode._instance.set2xOn(false);
        _inputController.isDanger = true;
        // Multipliers of -1 invert yaw and roll from here on; nothing in this class sets them
        // back.
        _inputController.yawMultiplier = -1f;
        _inputController.rollMultipier = -1f;
        m_GamePlayManager.infoButton();
        m_GamePlayManager.infoText.text = "There is an Electronic Failure Controls are reversed";
        Debug.Log("Controll reverse");
    }
    public void TakeOffPointTriger()
    {
        // greenZone.isChecked is read at the moment of the call, and completion is reported under
        // identifier 22.
        if(greenZone.isChecked)
        {
            thirdObjective = true;
        }
        Debug.Log("Mission Completed");
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 22);
    }

    void GetStar()
    {
        StarCounter++;
        if (StarCounter == noOfStarInGame)
        {
            secondObjective = true;
        }
    }
}
