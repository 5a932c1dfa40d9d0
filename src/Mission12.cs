/*
 * Runs a follow mission in which the plane must stay strictly between minDistance and maxDistance
 * from target for timeToFollow seconds. Each frame shows the distance and the remaining time. Out
 * of range it shows warnings, plays the follow clip and drains a 30 s grace timer that is never
 * refilled, failing the mission at zero. Elapsed time counts whether in or out of range, and
 * reaching timeToFollow reports the result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Mission12 : MissionSpecs {

    public float minDistance, maxDistance;
    public GameObject target;
    public Color normal,danger;
    public AudioClip followTragetAudioClip;
    public Animator _animatorController;
    bool isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted;
    private float timer,timerForMissionFail;
    public float timeToFollow=100;
    float currentDistance;
    public GameObject outOfRangeText;

    void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        m_GamePlayManager     .LeftBar.SetActive(true);
        m_GamePlayManager.TopLeftBar.text = "Dist. from Plane";
        // The grace budget is shared over the whole mission rather than reset for each time out of
        // range.
        timerForMissionFail = 30;

        //Enable Timer Object on UI (if needed)
        GamePlayManager._Instance.TimerUIObject.SetActive(true);
        AddEvent();
    }
    void Start()
    {
        OnStart();
		Enemys._Instance.setPointer(target);
    }

    // Update is called once per frame
    void Update()
    {
		if (isMissionFailed)
			return;
        currentDistance = (target.transform.position - m_aeroplane.transform.position).magnitude;
        m_GamePlayManager.TopLeftBarInfo.text = (int)currentDistance + "m";
	   // Shows the time left through TimeFormate, so 100 minus 40 elapsed gives 60 seconds.
	   GamePlayManager._Instance.timeUIText.text = "" + TimeFormate.secToMinute(timeToFollow - timer);
        if (currentDistance > minDistance && currentDistance<maxDistance)
        {
            m_GamePlayManager.emergencyTimerObject.SetActive(false);
            outOfRangeText.SetActive(false);
            _animatorController.SetBool("isOn", false);
            m_GamePlayManager.TopLeftBarInfo.color = normal;

        }
        else
        {
            m_GamePlayManager.emergencyTimerObject.SetActive(true);
            SoundManager._Instance.PlaySoundWithClip(followTragetAudioClip);
            m_GamePlayManager.emergencyTimerText.text = "Too Far";
            outOfRangeText.SetActive(true);
            _animatorController.SetBool("isOn", true);
            m_GamePlayManager.emergencyTimer.text = "" + (int)timerForMissionFail;
            m_GamePlayManager.TopLeftBarInfo.color = danger;

            if (timerForMissionFail <= 0)
            {
                MissionFailed();
                MissionFailedManager._instance.CheckFailType(MissionFailTextDisplay, MissionFailHeaderDisplay);
                isMissionFailed = true;
            }
            timerForMissionFail -= Time.deltaTime;
        }
        // Elapsed time grows even while out of range, so drifting away does not extend the
        // mission.
        timer += Time.deltaTime;

        // MissionComplete reports at once, and the report sets isMissionFailed
        // (Missions.CompleteMission), so it starts only once.
        if(timer>=timeToFollow)
        {
            StartCoroutine(MissionComplete(0.5f));
        }
    }

    private void OnDisable()
    {
        // Destroys the spawned plane through the base helper before dropping the star handler.
        OnDisableParent();
        RemoveEvent();
    }

    public IEnumerator MissionComplete(float time)
    {
        // GetStar reports the result at once, and the wait comes after it.
        isFirstObjCompleted = true;
        GetStar();
        yield return new WaitForSeconds(time);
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
        Debug.Log("Second Objective Completed");
    }

    void GetStar()
    {
        // Only a mission that was never out of range keeps the value at exactly 30, because every
        // out-of-range frame subtracts deltaTime.
        if (timerForMissionFail == 30)
            isThirdObjCompleted = true;        
        
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted, 3);
    }

    void MissionFailed()
    {
		MissionFailedManager._instance.MissionFailed(string.Empty , m_aeroplane);
        isMissionFailed = true;
    }
}
