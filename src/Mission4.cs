/*
 * Runs an emergency-landing mission. setDamage warns after 10 seconds, applies 80 damage after 10
 * more, and starts a countdown of timerToReachGround seconds. Update turns the remaining time into
 * helth, shows it on the loader bar and fails the mission when it runs out; landing and nearly
 * stopping while time remains completes the mission. A throttle tutorial shows the first time the
 * throttle passes 0.8 during the countdown, and star events count toward the second objective.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Mission4 : MissionSpecs
{
    public int noOfStars;
    private bool firstObjective = true;
    private bool secondObjective;
    private bool thirdObjective;
    int counter;
    public float timerToReachGround;
    bool isTimerStart;
    float timer;
    float helth;

    int currentStarsCount;

    bool isThrotelUpTutorial;

    public GameObject ThrotelUpEmergencyTutorial;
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

    void Start()
    {
        m_GamePlayManager.LoaderBarUIObject.SetActive(true);
        StartCoroutine(setDamage());
        // helth starts at 1, so the bar is full and the helth <= 0 check cannot fail the mission
        // before the damage.
        helth = 1;
        m_GamePlayManager.LoaderBarFillAmount(helth);
    }

    void Update()
    {
        if (isMissionFailed)
        {
            return;
        }

        if (isTimerStart)
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                // A timer below zero also makes helth negative, so the helth check at the end of
                // Update fails the mission in the same frame.
                MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
            }
            // With timerToReachGround at 60 and 18 seconds left, helth is 0.3; the third objective
            // needs more than that.
            helth = timer / timerToReachGround;

            m_GamePlayManager.LoaderBarFillAmount(helth);
            if (!isThrotelUpTutorial)
            {
                if (CrossPlatformInputManager.GetAxis("Throttle") > 0.8f)
                {
                    StartCoroutine(ThrottleUpTutorial(10f));
                    // The flag keeps the 10-second tutorial to the first time the throttle passes
                    // 0.8.
                    isThrotelUpTutorial = true;
                }
            }
        }

        // Being on the ground stops the timer, so a touchdown freezes helth at its current value.
        // Before the damage starts the countdown (timer still 0), a stop completes nothing.
        if (!_controller.isInAir && timer > 0)
        {
            isTimerStart = false;
            // Completion needs almost no movement, under 2 units per second, with time left. The
            // report sets isMissionFailed (Missions.CompleteMission), which stops Update.
            if (_controller.m_Rigidbody.velocity.magnitude < 2f && helth > 0f)
            {
                Debug.Log("Mission Completed");
                if (helth > 0.3f)
                {
                    thirdObjective = true;
                }
                MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 5);

            }
        }

       
        if (helth <= 0f)
        {
            MissionFailedManager._instance.isHealthEmpty = true;
            
            MissionFailed();

        }
    }
    IEnumerator setDamage()
    {
        yield return new WaitForSeconds(10f);
        m_GamePlayManager.infoText.text = "there is something wrong in Aeroplane";
        m_GamePlayManager.infoButton();
        yield return new WaitForSeconds(10f);
        m_aeroplane.GetComponent<AeroplaneExplossion>().Damage(80);
        m_GamePlayManager.infoText.text = "You have to land this aeroplane in Given time";
        m_GamePlayManager.isExploded = true;
        m_GamePlayManager.infoButton();
        timer = timerToReachGround;
        isTimerStart = true;
        // The tutorial object shown here is hidden only by ThrottleUpTutorial, after its 10
        // seconds.
        ThrotelUpEmergencyTutorial.SetActive(true);
        // Sets the throttle axis to 0 as the countdown starts.
        CrossPlatformInputManager.SetAxis("Throttle", 0f);
    }

    IEnumerator ThrottleUpTutorial(float time)
    {
        ThrotelUpEmergencyTutorial.SetActive(true);
        yield return new WaitForSeconds(time);
        ThrotelUpEmergencyTutorial.SetActive(false);
    }
    void GetStar()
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
