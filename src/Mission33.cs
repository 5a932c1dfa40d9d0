/*
 * Runs a dogfight training mission: it spawns noOfEnemy enemy planes with their weapons off, times
 * the player and completes once all are destroyed. Update slows time to 0.05 and shows the missile
 * or bullet lesson whenever the FighterAeroplane reports an enemy in range of that weapon. It
 * keeps doing so until shootMissile or shootBullet receives the matching fire event. Each
 * enemy-destroyed event raises the kill count, and the last kill starts MissionComplete, which
 * grants stars for survival, elapsed time and missiles fired.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Mission33 : MissionSpecs
{
    public int noOfEnemy;

    public GameObject missileTraningTutorial;

    public GameObject bulletTraningTutorial;

    public GameObject shootTutorial;

    public Animator missileAnimator;

    public Animator bulletAnimator;
    public Color safeColor, dangerColor;
    /// <summary>
    /// Limit in seconds: finishing under it earns the second objective, and exceeding it turns the
    /// timer to dangerColor.
    /// </summary>
    public int missionTimeforStar;

    int shootEnemyCounter;

    GameObject[] EnemyObjects;

    FighterAeroplane _fighter;

    bool isMissileTraningDone;

    bool isMissileSlowMotion;

    bool isBulletTranningDone;

    bool isBulletSlowMotion;
    bool isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted;

    float shootTutorialTimer;
    float missionTimer;

    int missileshootCounter;
    int missionCompletecounter;

    /// <summary>
    /// Holds only the most recently spawned enemy's controller.
    /// </summary>
    AeroplaneCustomAIController _enemyAirplane;
    void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        AddEvents();
        // Cached once, because Update polls its enemy-found flags every frame.
        _fighter = m_aeroplane.GetComponent<FighterAeroplane>();
    }

    void AddEvents()
    {
        Events._Instance._enemyDestroy += EnemyShoot;
        Events._Instance._shootMissle += shootMissile;
        Events._Instance._shootBullet += shootBullet;

    }

    void DisableEvents()
    {
        Events._Instance._enemyDestroy -= EnemyShoot;
        Events._Instance._shootMissle -= shootMissile;
        Events._Instance._shootBullet -= shootBullet;
    }


    // Use this for initialization
    void Start()
    {
        OnStart();
        EnemySpawn();
        m_GamePlayManager.TimerUIObject.SetActive(true);
    }

    void OnDisable()
    {
        DisableEvents();
        OnDisableParent();
    }

    void OnShoot()
    {
        Debug.Log("OnShoot Method Call");
        shootTutorial.SetActive(false);
        shootTutorialTimer = 0;
    }

    void EnemySpawn()
    {
        EnemyObjects = new GameObject[noOfEnemy];
        // Each spawned enemy has bullet and missile fire turned off, so it cannot shoot back.
        for (int i = 0; i < noOfEnemy; i++)
        {
            EnemyObjects[i] = Enemys._Instance.SpawnEnemy(0, i);
            _enemyAirplane = EnemyObjects[i].GetComponent<AeroplaneCustomAIController>();
            _enemyAirplane.isBulletShoot = false;
            _enemyAirplane.isMissileShoot = false;

        }
    }

    void Update()
    {
        if (isMissionFailed)
            return;

        missionTimer += Time.deltaTime;
        // The elapsed time is truncated to whole seconds before formatting.
        m_GamePlayManager.timeUIText.text = "" + TimeFormate.secToMinute((int)missionTimer);
        if (missionTimer > missionTimeforStar)
        {
            m_GamePlayManager.timeUIText.color = dangerColor;
        }
        else
        {
            m_GamePlayManager.timeUIText.color = safeColor;
        }
        // This runs every frame while the training flag is unset, so time stays at 0.05 until the
        // player fires. isMissileSlowMotion records that the lesson was actually shown.
        if (!isMissileTraningDone)
        {
            if (_fighter.isEnmeyFoundMissile)
            {
                Debug.Log("Missile Training Starting");
                Time.timeScale = 0.05f;
                isMissileSlowMotion = true;
                missileTraningTutorial.SetActive(true);
                missileAnimator.SetBool("isTutorialOn", true);
                m_GamePlayManager.infoText.text = "Destroy Enemy Airplane";
                GamePlayManager._Instance.infoButton();
            }
        }

        if (!isBulletTranningDone)
        {
            if (_fighter.isEnmeyFoundBullet)
            {
                Debug.Log("Bullet Training Starting");
                Time.timeScale = 0.05f;
                isBulletSlowMotion = true;
                bulletTraningTutorial.SetActive(true);
                bulletAnimator.SetBool("isTutorialOn", true);
            }
        }
    }

    /// <summary>
    /// Ends the missile tutorial only if it was shown. Every missile fired counts toward the third
    /// objective and hides the shoot lesson.
    /// </summary>
    public void shootMissile()
    {
        if (isMissileSlowMotion)
        {
            isMissileTraningDone = true;
            Time.timeScale = 1f;
            missileAnimator.SetBool("isTutorialOn", false);
            missileTraningTutorial.SetActive(false);
        }
        missileshootCounter++;
        OnShoot();
    }

    public void shootBullet()
    {
        // The bullet lesson closes only if it was shown. Bullets are not counted toward any
        // objective.
        if (isBulletSlowMotion)
        {
            isBulletTranningDone = true;
            Time.timeScale = 1f;
            bulletTraningTutorial.SetActive(false);
            bulletAnimator.SetBool("isTutorialOn", false);
        }
    }

    public void EnemyShoot()
    {
        shootEnemyCounter++;
        // Equality means completion starts once, at exactly the last kill.
        if (shootEnemyCounter == noOfEnemy)
        {
            StartCoroutine(MissionComplete(0.5f));
        }
    }

    void GetStars()
    {
        // Two or more missiles earn the third objective, and a time strictly under
        // missionTimeforStar earns the second. For example, with a limit of 120, finishing at
        // 119.6 earns it.
        if (missileshootCounter >= 2)
        {
            isThirdObjCompleted = true;
        }
        if (missionTimer < missionTimeforStar)
        {
            isSecondObjCompleted = true;
        }
        // Reports under the Mission12 number.
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted, (int)EndGameManager.missioNumber.Mission12);
    }

    IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        // Whether the player plane still exists after the 0.5 s wait decides between completion
        // with the first objective and the failure screen.
        if (m_aeroplane != null)
        {
            isFirstObjCompleted = true;
            GetStars();
        }
        else
        {
            MissionFailedManager._instance.CheckFailType(MissionFailTextDisplay, MissionFailHeaderDisplay);
        }
        // Set in either case, so Update stops the timer and the tutorial checks.
        isMissionFailed = true;
    }

}
