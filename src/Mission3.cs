/*
 * Runs a timed star run that ends at the take-off point. The timer counts up while the game
 * manager's timer runs, and collecting exactly noOfStars stars sets the second objective. Reaching
 * the take-off point before timeToCompleteMission, 240 seconds by default, sets the third
 * objective before completion is reported.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mission3 : MissionSpecs
{
    public int noOfStars;
    public Color lowTime;
    public Color normalColor;

    private bool firstObjective = true;
    private bool secondObjective;
    private bool thirdObjective;

    private int currentStarsCount;

    public float timeToCompleteMission=240;
    public float timer;

    private void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        AddEvent();
        m_GamePlayManager.TimerUIObject.SetActive(true);
    }
    void AddEvent()
    {
        Events._Instance._starTake += GetStar;
    }

    void RemoveEvent()
    {
        Events._Instance._starTake -= GetStar;
    }

    void Update()
    {

        if (isMissionFailed)
        {
            return;
        }
        if (m_GamePlayManager.startTimer)
        {
            timer += Time.deltaTime;
            m_GamePlayManager.timeUIText.text = TimeFormate.secToMinute(timer) + "";
        }
        else
        {
            timer = 0;
            m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute(timer);
        }

        // lowTime is applied while the timer is under the limit, and normalColor from the limit
        // on.
        if (timer < timeToCompleteMission)
        {
            m_GamePlayManager.timeUIText.color = lowTime;
        }
        else
        {
            m_GamePlayManager.timeUIText.color = normalColor;
        }
    }
    /// <summary>
    /// The first objective is always met; the time check uses the timer's value at the moment of
    /// the trigger.
    /// </summary>
    public void TakeOffPointTriger()
    {
        if (timer < timeToCompleteMission)
        {
            thirdObjective = true;
        }
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective,4);
}
    private void GetStar()
    {
        currentStarsCount++;
        if (currentStarsCount == noOfStars)
        {
            secondObjective = true;
        }
    }

    private void OnDisable()
    {
        RemoveEvent();
    }
}
