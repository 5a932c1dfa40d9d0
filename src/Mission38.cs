/*
 * Runs a night ejection mission. Start lowers health to 40, switches to night weather and lights,
 * and launches homing missiles at the plane. Once the plane's explosion component reports a
 * missile hit, Update eases the throttle down and prompts the player to reach a safe zone. Within
 * 100 units of any endPoint, it slows time, enables the jump button and sweeps a beacon from side
 * to side. Pressing the button spawns the parachuting pilot and judges the beacon position,
 * completing or failing the mission. The timeTOReachGround countdown fails it at zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Mission38 : MissionSpecs
{
    public GameObject missile;
    public Transform spawnPoint;
    public int noOfMissiel = 1;
    [HideInInspector]
    public bool isHit;
    GameObject currentMissile;
    public float startingVelocity = 20f;
    public float timeTOReachGround;
    public Sprite jumpButton;
    public GameObject[] endPoint;


    public GameObject playerWithParachuteObject;
    GameObject playerWithParachute;
    public GameObject m_ThrottlePointer;

    public GameObject stopZone;
    private bool lookAtPlayer;
    private float throttleInput;
    int counter;
    bool isActionButtonPressed;

    float max = 166f, min = -166f;

    float value;

    public GameObject actionButton;
    private bool isFirstObjCompleted;
    private bool isSecondObjCompleted;
    private bool isThirdObjCompleted;

    public GameObject stopBeacon;
    RectTransform beaconRectTransform;

    private float pos;




    private void OnEnable()
    {
        OnEnableParent();
        // Cleared on enable so the missile-hit branch in Update only runs after a new hit.
        m_aeroplane.GetComponent<AeroplaneExplossion>().isMissileHitMission = false;
        m_GamePlayManager.infoText.text = missionDescription;
        AddEvents();

        m_GamePlayManager.SpecialBarUIObject.SetActive(true);


    }
    public void AddEvents()
    {
        Events._Instance._starTake += secondObjectiveComplete;
        Events._Instance._actionButtonPress += ActionButtonPressed;

    }
    private void Start()
    {
        OnStart();
        m_GamePlayManager.LoaderBarUIObject.SetActive(true);
        m_GamePlayManager.specialMissions.SetActive(true);
        WeatherController._instance._wetherType = WeatherController.WeatherType.NightWeather;
        m_aeroplane.GetComponent<AeroPlaneLights>().NightEffectOn();
        beaconRectTransform = stopBeacon.GetComponent<RectTransform>();


        StartCoroutine(MissileSpawn());
        stopZone.SetActive(false);
        _controller.HEALTH = 40;


        m_GamePlayManager.TimerUIObject.SetActive(true);

    }

    private void OnDisable()
    {
        OnDisableParent();
        RemoveEvents();
    }
    public void RemoveEvents()
    {
        Events._Instance._actionButtonPress -= ActionButtonPressed;
        Events._Instance._starTake -= secondObjectiveComplete;
    }
    IEnumerator MissileSpawn()
    {

        // One missile per call, aimed at the plane with destroyTime int.MaxValue; the coroutine
        // starts a new copy every 2 seconds while noOfMissiel stays above 0, so the default of 1
        // launches exactly one.
        MissileLaunch(m_aeroplane.transform, int.MaxValue);
        noOfMissiel--;
        yield return new WaitForSeconds(2f);
        if (noOfMissiel > 0)
        {
            Debug.Log("Missile spawn");
            StartCoroutine(MissileSpawn());
        }
    }


    void Update()
    {
        if (isMissionFailed)
        {
            return;
        }

        m_GamePlayManager.LoaderBarFillAmount(_controller.HEALTH / 100);

        if (m_aeroplane.GetComponent<AeroplaneExplossion>().isMissileHitMission)
        {
            // Eases the throttle axis toward -1: at 60 frames per second the step is 0.025, so a
            // full throttle of 1 becomes 0.95 on the next frame.
            throttleInput = Mathf.Lerp(CrossPlatformInputManager.GetAxis("Throttle"), -1f, Time.deltaTime * 1.5f);
            CrossPlatformInputManager.SetAxis("Throttle", throttleInput);
            counter++;
            // counter grows every frame in this state, so the prompt appears on the first such
            // frame only.
            if (counter == 1)
            {
                GamePlayManager._Instance.infoText.text = "Reach a Safe Zone for Ejection";
                GamePlayManager._Instance.infoButton();

            }




        }
        for (int a = 0; a < endPoint.Length; a++)
        {


            // Runs per endPoint per frame until the jump button is pressed, so two endPoints in
            // range advance the beacon twice in one frame.
            if ((_controller.transform.position - endPoint[a].transform.position).magnitude < 100 && !isActionButtonPressed)
            {
                //STOP
                stopZone.SetActive(true);
                m_GamePlayManager.perfectEject.SetActive(true);
                //STOP

                Events._Instance._actionButtonOn(jumpButton);
                Time.timeScale = 0.2f;
                // The beacon x follows Lerp between min and max, which swap ends after each sweep.
                pos = Lerp(ref min, ref max, true);
                beaconRectTransform.localPosition = new Vector3(pos, 0, 0);
            }


        }

        // Checked before the decrement, so the mission fails on the frame after the countdown
        // reaches zero or below.
        if (timeTOReachGround <= 0f)
        {
            MissionFailedManager._instance.isTimerOver = true;

            MissionFailed();
        }
        m_GamePlayManager.timeUIText.text = TimeFormate.secToMinute(timeTOReachGround); ;
        timeTOReachGround -= Time.deltaTime;
        if (lookAtPlayer)
        {
            Camera.main.transform.LookAt(m_aeroplane.transform);
        }
    }

    void MissionFailed()
    {
        MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
        isMissionFailed = true;
    }
    void MissileLaunch(Transform target, float destroyTime)
    {

        currentMissile = Instantiate(missile, spawnPoint.position, spawnPoint.rotation);
        EnemyMissile missileCS = currentMissile.GetComponent<EnemyMissile>();

        missileCS.transform.Find("Trail").gameObject.SetActive(true);

        missileCS.Target = target.gameObject;
        missileCS.transform.parent = null;
        missileCS.enabled = true;
        missileCS.isNonPlayerTarget = true;

        missileCS.destroyTime = destroyTime;
        // Doubles this missile's turn rate and sends it off along its forward axis at
        // startingVelocity.
        missileCS.rotateSpeed *= 2;
        missileCS.m_rigibody.velocity = missileCS.transform.forward * startingVelocity;

    }

    public void ActionButtonPressed()
    {
        Time.timeScale = 1;
        m_aeroplane.GetComponent<AeroplaneExplossion>().isJanKiBaji = true;
        m_GamePlayManager._cameraFollowScript.ShakeStart(false);
        playerWithParachute = Instantiate(playerWithParachuteObject, m_aeroplane.transform.position, m_aeroplane.transform.rotation);
        m_GamePlayManager._cameraFollowScript.targetObj = playerWithParachute.transform.GetChild(0).gameObject;
        lookAtPlayer = true;
        // total is the beacon span, 166 minus -166. The success window runs from -166 + 132.8 to
        // -166 + 199.2, that is -33.2 to 33.2, and the third-objective window from -16.6 to 16.6.
        float total = 332;
        float range40 = total * 0.4f;
        float range60 = total * 0.6f;
        float range45 = total * 0.45f;
        float range55 = total * 0.55f;
        /////////////////////
        Debug.Log("range40 ::" + range40);
        Debug.Log("range60 ::" + range60);
        Debug.Log("range45 ::" + range45);
        Debug.Log("range55 ::" + range55);
        Debug.Log("<color=red> pos :: " + pos + "</color>");
        /////////////////////
        isActionButtonPressed = true;
        if (pos > -166 + range40  && pos < -166 + range60)
        {
            StartCoroutine(MissionComplete(10f));
            if (pos > -166 + range45 && pos < -166 + range55)
            {
                isThirdObjCompleted = true;
            }
        }
        else
        {
            // Any press outside the success window fails at once, with the failure text chosen by
            // CheckFailType.
            MissionFailed();
            MissionFailedManager._instance.CheckFailType(MissionFailTextDisplay, MissionFailHeaderDisplay);
        }
    }
    public void secondObjectiveComplete()
    {
        isSecondObjCompleted = true;

    }
    public IEnumerator MissionComplete(float time)
    {
        isFirstObjCompleted = true;
        // Completion is reported 10 seconds after a successful ejection, under identifier 27.
        yield return new WaitForSeconds(time);
        GetStars();
    }
    IEnumerator ThrottleTutorial(float time)
    {
        m_ThrottlePointer.SetActive(true);
        yield return new WaitForSeconds(time);
        m_ThrottlePointer.SetActive(false);
    }
    /// <summary>
    /// This object's own trigger slows time to 0.2 while the player is inside and restores 1 on
    /// exit, and OnTriggerStay keeps re-enabling the jump button.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Time.timeScale = 0.2f;
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Time.timeScale = 1f;
        }
    }
    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player come in side");
            Events._Instance._actionButtonOn(jumpButton);

        }
    }
    void GetStars()
    {
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted, 27);
    }
    /// <summary>
    /// Static, so the sweep position is shared by every Mission38 instance and not reset by Start.
    /// </summary>
    static float t = 0.0f;

    private float Lerp(ref float minimum, ref float maximum, bool continuous)
    {
        if (continuous == true)
        {
            Debug.Log("Minimum :: " + minimum);
            Debug.Log("Max :: " + maximum);
            var lerpValue = Mathf.Lerp(minimum, maximum, t);
            // Advances with unscaled time, so one sweep takes 2 real seconds whatever the time
            // scale.
            t += 0.5f * Time.unscaledDeltaTime;

            // Past the end, min and max swap through the ref parameters and t restarts: after a
            // sweep from -166 to 166 the next one runs from 166 back to -166.
            if (t > 1.0f)
            {
                float temp = maximum;
                maximum = minimum;
                minimum = temp;
                t = 0.0f;
            }
            return lerpValue;

        }
        else
        {
            var lerpValue = Mathf.Lerp(minimum, maximum, t);
            return lerpValue;
        }
    }
}
