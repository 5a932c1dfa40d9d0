/*
 * Runs a kill-all-enemies mission with a health bar. It spawns noOfEnemy enemies from spawn group
 * 0, shows the enemies remaining and the player's health, and counts elapsed time. Each
 * enemy-destroyed event updates the counters. The last kill grades the second objective on health
 * of at least 50 and the third on finishing before MissionCompleteTimer, then completes after 3 s
 * if health is above zero. Health reaching zero in Update fails the mission.
 */
using UnityEngine;
using System.Collections;

public class Mission35 : MissionSpecs
{
    public int noOfEnemy;
    private int shootEnemyCounter;

    private GameObject[] EnemyObjects;
    private bool secondObjective;
    private bool thirdObjective;

    bool firstObjective = true;
    public float MissionCompleteTimer = 200;
    /// <summary>
    /// Elapsed seconds, counting up from zero.
    /// </summary>
    float currentMissionTimer;

    void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        AddEvent();
        m_GamePlayManager.LeftBar.SetActive(true);
        m_GamePlayManager.TopLeftBar.text = "Enemies Left";
        _inputController.isSwippable = true;
    }

    void AddEvent()
    {
        Events._Instance._enemyDestroy += EnemyShoot;
    }

    void RemoveEvent()
    {
        Events._Instance._enemyDestroy -= EnemyShoot;
    }


    // Use this for initialization
    void Start()
    {
        EnemySpawn();
        m_aeroplane.GetComponent<InputController>().isSwippable = true;
        m_GamePlayManager.TimerUIObject.SetActive(true);
        m_GamePlayManager.LoaderBarUIObject.SetActive(true);
        // Shows remaining over total, for example 6/6 at start and 4/6 after two kills.
        m_GamePlayManager.TopLeftBarInfo.text = "" + (noOfEnemy - shootEnemyCounter) + "/" + noOfEnemy;
    }

    void OnDisable()
    {
        OnDisableParent();
        RemoveEvent();
    }

    void EnemySpawn()
    {
        EnemyObjects = new GameObject[noOfEnemy];
        for (int i = 0; i < noOfEnemy; i++)
        {
            EnemyObjects[i] = Enemys._Instance.SpawnEnemy(0, i);

        }
    }

    void Update()
    {
        if (isMissionFailed)
            return;
        currentMissionTimer += Time.deltaTime;
        m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute(currentMissionTimer);
        // HEALTH is divided by 100 for the bar's fill, so 100 is full and 75 fills three quarters.
        m_GamePlayManager.LoaderBarFillAmount(_controller.HEALTH / 100f);
        if (_controller.HEALTH <= 0f)
        {
            MissionFailedManager._instance.isHealthEmpty = true;
            MissionFailed();
        }
    }

    public void EnemyShoot()
    {
        shootEnemyCounter++;
        m_GamePlayManager.TopLeftBarInfo.text = "" + (noOfEnemy - shootEnemyCounter) + "/" + noOfEnemy;
        m_GamePlayManager.infoText.text = "Number of Enemies Left (" + (noOfEnemy - shootEnemyCounter) + "/" + noOfEnemy + ")";
        GamePlayManager._Instance.infoButton();
        // Equality means grading runs once, at exactly the last kill.
        if (shootEnemyCounter == noOfEnemy)
        {
            Debug.Log("Mission Completed");
            if (_controller.HEALTH >= 50)
            {
                secondObjective = true;
            }
            if (currentMissionTimer < MissionCompleteTimer)
            {
                thirdObjective = true;
            }
            // If health is at zero on the final kill, the mission fails instead of completing.
            if (_controller.HEALTH > 0f)
            {
                StartCoroutine(MissionCompleteWithTIme(3f));
            }
            else
            {
                MissionFailedManager._instance.isHealthEmpty = true;
                MissionFailed();
            }
        }
        Debug.Log("MissileShootTriger");
    }

    IEnumerator MissionCompleteWithTIme(float time)
    {
        yield return new WaitForSeconds(time);
        // Reports under the Mission23 number.
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, (int)EndGameManager.missioNumber.Mission23);

    }
}
