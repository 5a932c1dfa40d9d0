/*
 * Runs a timed chase of one enemy plane. Update counts missionTimer up, shows the remaining whole
 * seconds in a safe or danger color, fails the mission past missionEndTimer, and raises the
 * enemy's AI speed as its health falls. The enemy-destroyed event marks the first objective and,
 * half a second later, reports completion unless the mission has failed. Any star event marks the
 * second objective, and finishing inside the time limit marks the third.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mission37 : MissionSpecs
{
    public GameObject bigMissile;
    public Transform spawnPoint;
    public Transform TargetPoint;
    public GameObject enemy;

    public float startingVelocity = 20f;
    public int missionEndTimer;

    public Color safeColor;
    public Color dangerColor;

    private float missionTimer;
    private bool isFirstObjCompleted;
    private bool isSecondObjCompleted;
    private bool isThirdObjCompleted;

    AeroplaneCustomAIController aIController;

    private float factor = 1f;

    private void OnEnable()
    {
        OnEnableParent();
        AddEvent();
        m_GamePlayManager.infoText.text = missionDescription;
        // Cached once per enable; enemy must carry an AeroplaneCustomAIController for Update's
        // speed changes.
        aIController = enemy.GetComponent<AeroplaneCustomAIController>();
    }

    private void Start()
    {
        OnStart();
        Enemys._Instance.setPointer(enemy);
        m_GamePlayManager.TimerUIObject.SetActive(true);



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
        missionTimer += Time.deltaTime;
        // Integer division: with missionEndTimer at 61 the half is 30, so the danger color starts
        // after 30 seconds.
        if (missionEndTimer / 2 > missionTimer)
        {
            m_GamePlayManager.timeUIText.color = safeColor;
        }
        else
        {
            m_GamePlayManager.timeUIText.color = dangerColor;
        }
        // The cast truncates, so 59.7 seconds left shows as 59.
        m_GamePlayManager.timeUIText.text = string.Empty + (int)(missionEndTimer - missionTimer);
        if (missionTimer > missionEndTimer)
        {
            MissionFailed();
        }
        // Healthy (80 or more) the enemy keeps its own speed, and it speeds up as its health
        // drops: 34 from below 80, 38 from below 60, 40 from below 30.
        if (aIController.HelthBar < 80 && aIController.HelthBar >= 60)
        {
            aIController.speed = 34;

        }
        else if (aIController.HelthBar < 60 && aIController.HelthBar >= 30)
        {
            aIController.speed = 38;
        }
        else if (aIController.HelthBar < 30)
        {
            aIController.speed = 40;
        }
    }
    void MissionFailed()
    {
        MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
        isMissionFailed = true;
    }
    /// <summary>
    /// Mission Specific
    /// </summary>
    void AddEvent()
    {
        // A single star event sets the second objective; no stars are counted here.
        Events._Instance._starTake += secondObjCompleted;
        Events._Instance._enemyDestroy += enemyDestroyed;
    }
    void RemoveEvent()
    {
        Events._Instance._starTake -= secondObjCompleted;
        Events._Instance._enemyDestroy -= enemyDestroyed;
    }
    void enemyDestroyed()
    {
        StartCoroutine(MissionComplete(0.5f));
    }
    void secondObjCompleted()
    {
        isSecondObjCompleted = true;
    }
    void GetStar()
    {
        // Reached from MissionComplete only while not failed; the third objective needs
        // missionTimer still under missionEndTimer at that moment.
        if (missionTimer < missionEndTimer)
        {
            isThirdObjCompleted = true;
        }
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted, 13);
    }
    public IEnumerator MissionComplete(float time)
    {
        // Set before the half-second wait, so it is already true when GetStar reads it.
        isFirstObjCompleted = true;
        yield return new WaitForSeconds(time);
        // Not when a crash into the enemy or the time-out has failed the mission meanwhile.
        if (!isMissionFailed)
        {
            GetStar();
        }
    }
}
