/*
 * Runs a bombing-run mission around this object's trigger. Entering the trigger slows time
 * briefly, shows the drop lesson on the first entry and lights the action button. Pressing the
 * button spawns a bomb carrying the plane's velocity, points the camera at it and holds the plane
 * for 4 s. Objects tagged PlayerMissile that reach the trigger disable the nearest active
 * base-camp collider, and the third such hit completes the mission. The countdown clears the
 * second objective when it expires, and collecting all noOfGameStar stars sets the third.
 */
using UnityEngine;
using System.Collections;

public class Mission34 : MissionSpecs
{

    public int noOfGameStar;
    public float timeToCompleteMission;

    public GameObject Bomb;

    public GameObject m_BombDropTutorial;

    public Sprite ActionButtonSprite;
    bool firstObjective = true;
    bool secondObjective = true;
    bool thirdObjective;
    public Collider[] _colliders;
    /// <summary>
    /// Number of base camps destroyed so far.
    /// </summary>
    public int shootBaseCampCounter;

    GameObject[] EnemyObjects;
    GameObject currentBomb;

    /// <summary>
    /// counter counts player entries into the trigger, and starCounter counts stars collected.
    /// </summary>
    int counter, starCounter;
    float timer;

    // Use this for initialization
    void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        AddEvents();
    }

    public void AddEvents()
    {
        Events._Instance._actionButtonPress += ActionButtonPressed;
        Events._Instance._starTake += GetStar;
    }

    public void RemoveEvents()
    {
        Events._Instance._actionButtonPress -= ActionButtonPressed;
        Events._Instance._starTake -= GetStar;
    }


    // Use this for initialization
    void Start()
    {
        OnStart();
        m_GamePlayManager.TimerUIObject.SetActive(true);
    }

    void OnDisable()
    {
        OnDisableParent();
        RemoveEvents();
    }

    // Update is called once per frame
    void Update()
    {
        if (isMissionFailed)
            return;

        // After reaching zero the countdown stops and the second objective stays lost. The display
        // truncates to whole seconds.
        if (timeToCompleteMission <= 0)
        {
            secondObjective = false;
        }
        else
        {
            timeToCompleteMission -= Time.deltaTime;
            m_GamePlayManager.timeUIText.text = ((int)timeToCompleteMission) + "";
        }
    }

    public void ActionButtonPressed()
    {
        Time.timeScale = 1f;
        m_BombDropTutorial.SetActive(false);
        currentBomb = Instantiate(Bomb, m_aeroplane.transform.position, m_aeroplane.transform.rotation);
        // The bomb inherits the plane's velocity, so it carries forward instead of dropping
        // straight down.
        currentBomb.GetComponent<Rigidbody>().velocity = m_aeroplane.GetComponent<Rigidbody>().velocity;
        Events._Instance._actionButtonOff(ActionButtonSprite);
        m_GamePlayManager._cameraFollowScript.targetObj = currentBomb;
        m_GamePlayManager.crossHairBullet.SetActive(false);
        // Immobilize here and Reset in BombExploded bracket the 4 s bomb view.
        _controller.Immobilize(true);
        StartCoroutine(BombExploded(4f));

    }

    IEnumerator BombExploded(float time)
    {
        yield return new WaitForSeconds(time);
        m_GamePlayManager._cameraFollowScript.targetObj = m_aeroplane;
        m_GamePlayManager._cameraFollowScript.isMissionComplete = false;
        m_GamePlayManager.crossHairBullet.SetActive(true);
        _controller.Reset();
    }
    public IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, (int)EndGameManager.missioNumber.Mission17);
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            counter++;
            // The lesson appears only on the first entry, while every entry still slows time and
            // lights the button.
            if (counter == 1)
            {
                m_BombDropTutorial.SetActive(true);
            }
            Debug.Log("Triiger enter " + other.name);

            StartCoroutine(SlowMotion(1.5f));

            Events._Instance._actionButtonOn(ActionButtonSprite);
        }

        if (other.tag == "PlayerMissile")
        {
            int index = 0;
            // Starting at int.MaxValue lets the first collider always become the nearest.
            // _colliders needs at least one entry, because index 0 is read below even if the loop
            // never runs.
            float nearestDistance = int.MaxValue;
            for (int i = 0; i < _colliders.Length; i++)
            {
                if ((_colliders[i].transform.position - other.transform.position).magnitude < nearestDistance)
                {
                    nearestDistance = (_colliders[i].transform.position - other.transform.position).magnitude;
                    index = i;
                }
            }
            // An already disabled nearest camp adds nothing, so repeat hits on a destroyed camp do
            // not count.
            if (_colliders[index].gameObject.activeSelf)
            {
                shootBaseCampCounter++;
                _colliders[index].gameObject.SetActive(false);
                // The bomb that takes out the third camp completes the mission 4 s later.
                if (shootBaseCampCounter == 3)
                {
                    StartCoroutine(MissionComplete(4f));
                }
            }
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Triiger enter " + other.name);

            // Leaving the area turns the action button off again.
            Events._Instance._actionButtonOff(ActionButtonSprite);
        }
    }
    IEnumerator SlowMotion(float time)
    {
        Debug.Log("Slow Motion Active");
        Time.timeScale = 0.1f;

        // Waits in real time, because at a scale of 0.1 a scaled wait of 1.5 s would last 15 real
        // seconds.
        yield return new WaitForSecondsRealtime(time);
        Time.timeScale = 1f;
        yield return null;

    }

    void GetStar()
    {
        starCounter++;
        // Equality sets the objective once, when the last star is taken.
        if (starCounter == noOfGameStar)
        {
            thirdObjective = true;
        }
    }

}
