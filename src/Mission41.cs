/*
 * Runs an eject mission with no graded objectives. An enemy is spawned at start. While the
 * enemy-found event holds and the plane is within minimumDistance, the action button shows and
 * time runs at 0.2. Pressing the button hands the plane to an AI controller aimed at the enemy.
 * The enemy-destroyed event then fails the mission if there was no press, or reports completion 3
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission41 : MissionSpecs
{
    public Sprite ActionButtonSprite;
    /// <summary>
    /// Distance in world units to the enemy below which the action button appears and time slows.
    /// </summary>
    public float minimumDistance = 100;
    int shootEnemyCounter;
    GameObject EnemyObject;
    GameObject currentBomb;
    /// <summary>
    /// Set by the press and never cleared, so after a press Update no longer opens the window.
    /// </summary>
    private bool isActionButtonPressed;
    private bool isEnemyFound;

    void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;

        AddEvents();
    }

    public void AddEvents()
    {
        Events._Instance._actionButtonPress += ActionButtonPressed;
        Events._Instance._enemyFound += EnemyFound;
        Events._Instance._enemyGone += EnemyGone;
        Events._Instance._enemyDestroy += EnemyShoot;
    }

    public void RemoveEvents()
    {
        Events._Instance._actionButtonPress -= ActionButtonPressed;
        Events._Instance._enemyFound -= EnemyFound;
        Events._Instance._enemyGone -= EnemyGone;
        Events._Instance._enemyDestroy -= EnemyShoot;
    }

    void Start()
    {
        OnStart();
        EnemySpawn();
    }

    void EnemySpawn()
    {
        EnemyObject = new GameObject();
        EnemyObject = Enemys._Instance.SpawnEnemy(0, 0);
    }
    /// <summary>
    /// The parent teardown runs before the event handlers are removed.
    /// </summary>
    void OnDisable()
    {
        OnDisableParent();
        RemoveEvents();
    }

    /// <summary>
    /// Each frame either opens the window and returns early, or falls through to hide the button
    /// and restore time.
    /// </summary>
    void Update()
    {
        if (isMissionFailed == true)
            return;

        // Requires that the button has not been pressed and the enemy is reported found; the
        // distance check then decides.
        if (isActionButtonPressed == false && isEnemyFound == true)
        {
            if ((EnemyObject.transform.position - m_aeroplane.transform.position).magnitude < minimumDistance)
            {
                Events._Instance._actionButtonOn(ActionButtonSprite);
                Debug.Log("Come in side");
                // Not while the game is paused, so the pause keeps its own time scale.
                if (!m_GamePlayManager.isPause)
                    Time.timeScale = 0.2f;
                
                return;
            }

        }
        // Reached in every other case, so normal speed (unless paused) and the hidden button are
        // restored each frame.
        Events._Instance._actionButtonOff(ActionButtonSprite);
        if (!m_GamePlayManager.isPause)
            Time.timeScale = 1;
        
    }

    /// <summary>
    /// Sets the flag first so Update stops opening the window, then replaces manual flight with AI
    /// steering toward the enemy at speed 40 and rotation speed 10.
    /// </summary>
    public void ActionButtonPressed()
    {
        isActionButtonPressed = true;
        m_GamePlayManager._cameraFollowScript.MissionCompleteCamera();
        Debug.Log("Mission Action Button Pressed");
        // Set to 1 whether or not the game is paused.
        Time.timeScale = 1f;
        m_aeroplane.GetComponent<InputController>().enabled = false;
        m_aeroplane.GetComponent<AeroplaneExplossion>().isJanKiBaji = true;
        m_aeroplane.GetComponent<AeroplaneCustomeController>().enabled = false;
        m_aeroplane.GetComponent<FighterAeroplane>().enabled = false;
        AeroplaneCustomAIController AI = m_aeroplane.AddComponent<AeroplaneCustomAIController>();
        AI.SetTarget(EnemyObject.transform);
        AI.speed = 40f;
        AI.rotationSpeed = 10f;
    }

    void EnemyFound(GameObject Enemy)
    {
        isEnemyFound = true;
    }
    void EnemyGone(GameObject Enemy)
    {
        isEnemyFound = false;
    }
    /// <summary>
    /// Handles the enemy-destroyed event: it fails the mission if no press happened, otherwise it
    /// starts completion.
    /// </summary>
    void EnemyShoot()
    {
        if (isActionButtonPressed == false)
        {
            MissionFailed();
        }
        else
        {
            StartCoroutine(MissionComplete(3));
        }
    }
    public IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        // Reports all objectives as false, with index -1.
        MissionCompleteManager._instance.MISSION_COMPLETE(false,false,false, -1);
    }
    
    /// <summary>
    /// Player-tagged contact shows the button, and leaving it hides the button.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Triiger enter " + other.name);
            Events._Instance._actionButtonOn(ActionButtonSprite);
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Triiger enter " + other.name);
            Events._Instance._actionButtonOff(ActionButtonSprite);
        }
    }
}
