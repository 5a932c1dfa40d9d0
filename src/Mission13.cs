/*
 * Runs a timed follow-the-target mission in fog. OnEnable selects foggy weather and records the
 * starting fog density, Start drops the fog almost to none, and Update thickens it toward 0.009.
 * Meanwhile Update checks that the plane stays between minDistance and maxDistance. Out of range
 * it warns and drains a 30 s grace timer, failing the mission at zero. After timeToFollow seconds
 * it sets the flag and reports the result 0.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Mission13 : MissionSpecs
{

    public float minDistance, maxDistance;
    public GameObject target;
    public Color normal, danger;
    public AudioClip followTragetAudioClip;

    [Header("Fogy Weather")]
    public WeatherController _weatherController;

    bool isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted;
    float currentDistance;
    private float timer, timerForMissionFail;
    int counter;
    Text minDistanceText, maxDistanceText, curretDistanceText;
    float fogDensity;
    public float timeToFollow = 100;
    public GameObject outOfRange;
    public Animator _animatorController;


    void OnEnable()
    {
        // Events are subscribed before OnEnableParent here, and OnDisable removes them.
        AddEvent();
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        m_GamePlayManager.LeftBar.SetActive(true);
        m_GamePlayManager.TopLeftBar.text = "Dist from Plane";
        timerForMissionFail = 30;

        //Enable Timer Object On UI (If Needed)
        GamePlayManager._Instance.TimerUIObject.SetActive(true);
        _weatherController._wetherType = WeatherController.WeatherType.FoggyWeather;
        // This value is captured once, and the check in Update reads this copy rather than the
        // live density.
        fogDensity = RenderSettings.fogDensity;
    }
    void Start()
    {
        OnStart();
        Debug.Log("_+_+_+_+_+_+_" + target.name);
		Enemys._Instance.setPointer(target);
        // Starting near zero lets the fog build up over the mission.
        RenderSettings.fogDensity = 0.000002f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isMissionFailed)
        {
            return;
        }
        if (fogDensity <= 0.009f)
        {
            // Each frame closes deltaTime times 0.091 of the gap to 0.009, about 9% per second, so
            // the gap halves in roughly 7.6 s at any frame rate.
            RenderSettings.fogDensity = Mathf.Lerp(RenderSettings.fogDensity, 0.009f, Time.deltaTime * 0.091f);
        }
        currentDistance = (target.transform.position - m_aeroplane.transform.position).magnitude;
        m_GamePlayManager.TopLeftBarInfo.text = (int)currentDistance + "m";
        // Shows whole seconds left, truncated, so 37.8 shows as 37.
        GamePlayManager._Instance.timeUIText.text = "" + (int)(timeToFollow - timer);
        if (currentDistance > minDistance && currentDistance < maxDistance)
        {
            m_GamePlayManager.emergencyTimerObject.SetActive(false);
            _animatorController.SetBool("isOn", false);
            outOfRange.SetActive(false);
            m_GamePlayManager.TopLeftBarInfo.color = normal;
        }
        else
        {
            m_GamePlayManager.emergencyTimerObject.SetActive(true);
            SoundManager._Instance.PlaySoundWithClip(followTragetAudioClip);
            m_GamePlayManager.emergencyTimerText.text = "Too Far";
            outOfRange.SetActive(true);
            _animatorController.SetBool("isOn", true);
            m_GamePlayManager.emergencyTimer.text = "" + (int)timerForMissionFail;
            m_GamePlayManager.TopLeftBarInfo.color = danger;

            // MissionFailed sets isMissionFailed, so this fires once and Update stops on the next
            // frame.
            if (timerForMissionFail <= 0)
            {
                MissionFailed();
                MissionFailedManager._instance.CheckFailType(MissionFailTextDisplay, MissionFailHeaderDisplay);
            }
            timerForMissionFail -= Time.deltaTime;
        }
        timer += Time.deltaTime;

        if (timer >= timeToFollow)
        {
            // Setting the flag first stops Update from starting a second coroutine.
            isMissionFailed = true;
            StartCoroutine(MissionComplete(0.5f));
        }
    }

    void AddEvent()
    {
        Events._Instance._starTake += secondObjCompleted;
    }
    void RemoveEvent()
    {
        Events._Instance._starTake -= secondObjCompleted;
    }

    void secondObjCompleted()
    {
        isSecondObjCompleted = true;
    }

    void OnDisable()
    {
        // Removes the spawned plane, then drops the star handler added in OnEnable.
        OnDisableParent();
        RemoveEvent();
    }
    void GetStar()
    {
        // This holds only if no out-of-range frame ever drained the grace timer below 30.
        if (timerForMissionFail >= 30)
            isThirdObjCompleted = true;
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted, 19);
    }

    /// <summary>
    /// The 0.5 second delay runs before reporting.
    /// </summary>
    public IEnumerator MissionComplete(float time)
    {
        isFirstObjCompleted = true;
        yield return new WaitForSeconds(time);
        GetStar();
    }

    void MissionFailed()
    {
        MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
        isMissionFailed = true;
    }
}
