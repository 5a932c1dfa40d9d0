/*
 * Runs the night kill-all mission: at start it spawns enemies from spawn group 2, switches the
 * weather to night and turns on the plane's lights. MissionCompleteTimer itself counts down from
 * its Inspector value, and the third objective is earned if it is still above zero at the last
 * kill. The enemies-left text and health bar follow each kill and each frame. Zero health fails
 * the mission, both in Update and on the final kill.
 */
using UnityEngine;
using System.Collections;

public class Mission35_II : MissionSpecs
{
    public int noOfEnemy;
    private int shootEnemyCounter;

    private GameObject[] EnemyObjects;
    private bool secondObjective;
    private bool thirdObjective;

    bool firstObjective = true;
    /// <summary>
    /// Counts down in place, so the Inspector value is both the limit and the time left.
    /// </summary>
    public float MissionCompleteTimer = 200;

    void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        // Subscribed directly here and removed in OnDisable.
        Events._Instance._enemyDestroy += EnemyShoot;
        m_GamePlayManager.LeftBar.SetActive(true);
        m_GamePlayManager.TopLeftBar.text = "Enemies Left";
        _inputController.isSwippable = true;

    }


    // Use this for initialization
    void Start()
    {
        EnemySpawn();
        WeatherController._instance._wetherType = WeatherController.WeatherType.NightWeather;
        m_aeroplane.GetComponent<AeroPlaneLights>().NightEffectOn();
        m_aeroplane.GetComponent<InputController>().isSwippable = true;
        m_GamePlayManager.TimerUIObject.SetActive(true);
        m_GamePlayManager.LoaderBarUIObject.SetActive(true);
        m_GamePlayManager.TopLeftBarInfo.text = "" + (noOfEnemy - shootEnemyCounter) + "/" + noOfEnemy;
    }

    void OnDisable()
    {
        OnDisableParent();
        Events._Instance._enemyDestroy -= EnemyShoot;
    }

    void EnemySpawn()
    {
        EnemyObjects = new GameObject[noOfEnemy];
        for (int i = 0; i < noOfEnemy; i++)
        {
            EnemyObjects[i] = Enemys._Instance.SpawnEnemy(2, i);

        }
    }

    void Update()
    {
        if (isMissionFailed)
            return;

        m_GamePlayManager.LoaderBarFillAmount(_controller.HEALTH / 100f);
        // Once it reaches zero or just below, the timer stops and shows 0.
        if (MissionCompleteTimer > 0)
        {
            MissionCompleteTimer -= Time.deltaTime;
            m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute(MissionCompleteTimer);
        }
        else
        {
            m_GamePlayManager.timeUIText.text = "0";
        }
        if (_controller.HEALTH <= 0)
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
        if (shootEnemyCounter == noOfEnemy)
        {
            Debug.Log("Mission Completed");
            // Health of at least 50 at the last kill earns the second objective.
            if (_controller.HEALTH >= 50f)
            {
                secondObjective = true;
            }
            // Any time left at the last kill earns the third objective.
            if (MissionCompleteTimer > 0f)
            {
                thirdObjective = true;
            }
            if (_controller.HEALTH > 0)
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
        // Reports under the Mission29 number.
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, (int)EndGameManager.missioNumber.Mission29);

    }
}
