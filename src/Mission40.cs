/*
 * Runs an eject-timing mission. An enemy is spawned at start. While the enemy-found event holds
 * and the plane is within minimumDistance of it, time slows to 0.05 and a beacon marker sweeps
 * back and forth across a bar. Pressing the action button hands the plane to an AI controller
 * steering at the enemy, spawns the parachuting pilot and scores the beacon position, which can
 * start an early completion. The enemy-destroyed event then fails the mission if the button was
 * never pressed, or completes it 3 seconds later. Events are subscribed in OnEnable and removed in
 * OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission40 : MissionSpecs
{
    public Sprite ActionButtonSprite;
    public GameObject fighterControl;
    public GameObject playerWithParachuteObject;
    /// <summary>
    /// Distance in world units between the enemy and the plane below which the eject window opens.
    /// </summary>
    public float minimumDistance = 100;
    private float prefectEjectTimer = 1f;
    private float multiplierEjectTimer = 1f;
    /// <summary>
    /// Seconds left on the on-screen countdown. Update lowers it with scaled time, so it runs at a
    /// twentieth of normal speed while the eject window holds time at 0.05.
    /// </summary>
    public float MissionCompletTime;
    GameObject playerWithParachute;
    int shootEnemyCounter;
    GameObject EnemyObject;
    GameObject currentBomb;
    private bool isActionButtonPressed;
    private bool isEnemyFound;
      /// <summary>
      /// firstObjective starts true, so the first objective is reported as met whenever completion
      /// is reported.
      /// </summary>
      private bool firstObjective = true;
      private bool secondObjective = false;
      private bool thirdObjective = false;
    public RectTransform beaconRectTransform;
    /// <summary>
    /// Ends of the beacon sweep along the bar's local X. Lerp swaps them through ref at each end of
    /// a sweep, so their values trade places during play.
    /// </summary>
    float max = 166f;
    float min = -166f;
    /// <summary>
    /// Last beacon position, which ActionButtonPressed reads to score the eject.
    /// </summary>
    float pos;

    void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        m_GamePlayManager.SpecialBarUIObject.SetActive(true);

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
        m_GamePlayManager.TimerUIObject.SetActive(true);
        // The shoot button stops receiving touches and both weapon selectors are made
        // non-interactive for the whole mission.
        m_GamePlayManager.ShootButton.GetComponent<Image>().raycastTarget = false;
        m_GamePlayManager.MissileSelect.GetComponent<Button>().interactable = false;
        m_GamePlayManager.bulletSelect.GetComponent<Button>().interactable = false;
        m_GamePlayManager.bulletSelect.GetComponent<Image>().raycastTarget = false;
        m_GamePlayManager.LoaderBarUIObject.SetActive(true);
    }

    void EnemySpawn()
    {
        EnemyObject = new GameObject();
        EnemyObject = Enemys._Instance.SpawnEnemy(0, 0);
    }
    void OnDisable()
    {
        RemoveEvents();
        OnDisableParent();
    }

    void Update()
    {
        if (isMissionFailed == true)
            return;
        // MissionFailed is called, but the rest of this frame still runs.
        if (GamePlayManager._Instance._aeroplane.HEALTH <= 0)
        {
            MissionFailedManager._instance.isHealthEmpty = true;
            MissionFailed();
        }

        // Set only when the eject window is open this frame. Otherwise the block below hides the
        // button, restores the time scale and fills the loader bar.
        bool isInside = false;
        if (isActionButtonPressed == false && isEnemyFound == true)
        {
            // The window needs all three conditions: the button not yet pressed, the enemy
            // reported found, and the plane closer than minimumDistance.
            if ((EnemyObject.transform.position - m_aeroplane.transform.position).magnitude < minimumDistance)
            {
                m_GamePlayManager.perfectEject.SetActive(true);
                Events._Instance._actionButtonOn(ActionButtonSprite);
                Debug.Log("Come in side");
                           // While the game is paused, the pause's time scale is left alone.
                           if(!m_GamePlayManager.isPause)
                               Time.timeScale = 0.05f;
                // Advances the shared sweep parameter with unscaled time, so the beacon moves at
                // full speed even though the game runs at 0.05.
                pos = Lerp(ref min, ref max, true);
                beaconRectTransform.localPosition = new Vector3(pos, 0, 0);
                isInside = true;
            }

        }
        if (!isInside)
        {
            Events._Instance._actionButtonOff(ActionButtonSprite);
            if (!m_GamePlayManager.isPause)
                Time.timeScale = 1;
            m_GamePlayManager.LoaderBarFillAmount(1);
        }
        // The display is clamped at zero, and the countdown stops decreasing once it reaches or
        // passes zero.
        if (MissionCompletTime <= 0f)
            m_GamePlayManager.timeUIText.text = TimeFormate.secToMinute(0);
        else
        {
            m_GamePlayManager.timeUIText.text = TimeFormate.secToMinute(MissionCompletTime);
            MissionCompletTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Ends the player's control. Input, the custom controller and FighterAeroplane are disabled,
    /// an AeroplaneCustomAIController flies the plane at the enemy, and a parachuting pilot is
    /// spawned at the plane's position and rotation.
    /// </summary>
    public void ActionButtonPressed()
    {
        isActionButtonPressed = true;
        m_GamePlayManager._cameraFollowScript.MissionCompleteCamera();
        Debug.Log("Mission Action Button Pressed");
               if(!m_GamePlayManager.isPause)
                   Time.timeScale = 1f;
        m_aeroplane.GetComponent<InputController>().enabled = false;
        m_aeroplane.GetComponent<AeroplaneExplossion>().isJanKiBaji = true;
        _controller.enabled = false;
        m_aeroplane.GetComponent<FighterAeroplane>().enabled = false;
        AeroplaneCustomAIController AI = m_aeroplane.AddComponent<AeroplaneCustomAIController>();
        AI.SetTarget(EnemyObject.transform);
        AI.speed = 40f;
        AI.rotationSpeed = 50f;
        playerWithParachute = Instantiate(playerWithParachuteObject,m_aeroplane.transform.position,m_aeroplane.transform.rotation);
        isActionButtonPressed = true;
        // The bar spans 332 units, from -166 to 166. The 40–60% band is -166+132.8 to -166+199.2,
        // that is -33.2 to 33.2 exclusive. The 45–55% band is -16.6 to 16.6. A press at pos 10
        // starts completion after 10 seconds and sets the third objective, pos 25 only starts
        // completion, and pos 50 leaves completion to the enemy-destroyed event.
        float perfect = 332f;
        float minLimit = -166f;

        float minPerfect = perfect * 0.4f;
        float maxPerfect = perfect * 0.6f;
        float minPerfectThirdObjective = perfect * 0.45f;
        float maxPerfectThirdObjective = perfect * 0.55f;
        if(pos > minLimit + minPerfect && pos < minLimit + maxPerfect)
        {
         StartCoroutine(MissionComplete(10)); 
         if(pos >  minLimit + minPerfectThirdObjective && pos < minLimit + maxPerfectThirdObjective)
            {
              thirdObjective = true;
              
            }
        }
      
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
    /// Handles the enemy-destroyed event. Without an earlier button press the mission fails. After
    /// a press, the third objective is set if the countdown still has time, the second is set if
    /// prefectEjectTimer has reached 50, and completion is reported 3 seconds later.
    /// </summary>
    void EnemyShoot()
    {
        if (isActionButtonPressed == false)
        {
            MissionFailed();
        }
        else
        {
          if (MissionCompletTime > 0f)
             {
               thirdObjective = true;
             }

            if (prefectEjectTimer >= 50f)
            {
              secondObjective = true;
             }

            StartCoroutine(MissionComplete(3));
        }
    }
    /// <summary>
    /// Waits in scaled time, then reports the three objective flags as they stand at that moment,
    /// with index 21.
    /// </summary>
    public IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective,secondObjective,thirdObjective,21);
    }

    /// <summary>
    /// Static, so the sweep position is shared by every Mission40 instance and is not reset by
    /// OnEnable or Start.
    /// </summary>
    private static float t = 0;
    /// <summary>
    /// Ping-pongs between the two ref values. t rises 0.5 per real second, so one sweep takes 2
    /// seconds. Once t passes 1, the caller's two ends are swapped and t restarts at 0, which
    /// reverses the direction. When continuous is false, the current value is returned without
    /// advancing t.
    /// </summary>
    float Lerp(ref float minimum,ref float maximum,bool continuous)
    {
     if(continuous)
     {
       Debug.Log("Minimum :: " + minimum);
       Debug.Log("Max :: " + maximum);
       float lerpedValue = Mathf.Lerp(minimum, maximum, t);
       t += 0.5f * Time.unscaledDeltaTime;
       if (t > 1.0f)
           {
        float temp = maximum;
        maximum = minimum;
        minimum = temp;
        t = 0.0f;
           }
         return lerpedValue;
     }
     else
     {
       float lerpedValue = Mathf.Lerp(minimum,maximum,t);
       return lerpedValue;
     }
    }
    /// <summary>
    /// Contact with a Player-tagged collider also shows the action button, and leaving it hides the
    /// button.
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
