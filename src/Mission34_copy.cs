/*
 * Runs a limited-ammo bombing mission. The player starts with the action button on and noOfBomb
 * bombs, and each press drops one, follows it with the camera and holds the plane until the bomb
 * object is gone. A PlayerMissile trigger hit disables the nearest active base camp, and four
 * camps complete the mission. The countdown clears the second objective when it expires, and
 * collecting noOfGameStar stars sets the third.
 */
using UnityEngine;
using System.Collections;

public class Mission34_copy : MissionSpecs
{

    public int noOfGameStar;
    public float timeToCompleteMission;

    public GameObject Bomb;

    public GameObject m_BombDropTutorial;

    public Sprite ActionButtonSprite;

    /// <summary>
    /// Remaining bombs, reduced by one on each drop.
    /// </summary>
    public int noOfBomb = 5;
    bool firstObjective = true;
    bool secondObjective = true;
    bool thirdObjective;
    public Collider[] _colliders;
    public int shootBaseCampCounter;

    GameObject[] EnemyObjects;
    GameObject currentBomb;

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
        Events._Instance._actionButtonOn(ActionButtonSprite);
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

        // Out of bombs fails the mission once the last bomb has landed, unless the fourth camp is
        // down.
        if (noOfBomb <= 0 && currentBomb == null && shootBaseCampCounter < 4)
        {
            MissionFailed();
            MissionFailedManager._instance.CheckFailType(MissionFailTextDisplay, MissionFailHeaderDisplay);
        }
        if (timeToCompleteMission <= 0)
        {
            secondObjective = false;
        }
        else
        {
            timeToCompleteMission -= Time.deltaTime;
            // The float time remaining is passed straight to secToMinute for display.
            m_GamePlayManager.timeUIText.text = TimeFormate.secToMinute(timeToCompleteMission) + "";
        }
    }

    public void ActionButtonPressed()
    {
        currentBomb = Instantiate(Bomb, m_aeroplane.transform.position, m_aeroplane.transform.rotation);
        // The bomb gets a tenth of the plane's velocity, so 200 units forward becomes 20 and it
        // falls close below the drop point.
        currentBomb.GetComponent<Rigidbody>().velocity = m_aeroplane.GetComponent<Rigidbody>().velocity / 10f;
        Events._Instance._actionButtonOff(ActionButtonSprite);
        m_GamePlayManager._cameraFollowScript.targetObj = currentBomb;
        m_GamePlayManager.crossHairBullet.SetActive(false);
        m_GamePlayManager._cameraFollowScript.MissionCompleteCamera();
        _controller.Immobilize(true);
        StartCoroutine(BombExploded(4f));
        // The count drops after the coroutine starts, but BombExploded reads it only after the
        // bomb is gone, so it sees the new count.
        noOfBomb--;
    }

    IEnumerator BombExploded(float time)
    {
        // Waits until the bomb object has been destroyed, then one more second, before handing the
        // camera back.
        yield return new WaitUntil(() => currentBomb == null);
        yield return new WaitForSeconds(1f);
        m_GamePlayManager._cameraFollowScript.targetObj = m_aeroplane;
        m_GamePlayManager._cameraFollowScript.isMissionComplete = false;
        m_GamePlayManager.crossHairBullet.SetActive(true);
        _controller.Reset();
        // The button comes back only while bombs remain, so the last drop leaves it off and
        // Update's out-of-bombs check can apply.
        if (noOfBomb > 0)
        {
            Events._Instance._actionButtonOn(ActionButtonSprite);
        }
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
            // The drop prompt shows while the plane is inside the target area.
            m_GamePlayManager.DropeBombObject.SetActive(true);
        }

        if (other.tag == "PlayerMissile")
        {
            int index = 0;
            float nearestDistance = int.MaxValue;
            Debug.Log("PlayerMissile come inside");
            for (int i = 0; i < _colliders.Length; i++)
            {
                if ((_colliders[i].transform.position - other.transform.position).magnitude < nearestDistance)
                {
                    nearestDistance = (_colliders[i].transform.position - other.transform.position).magnitude;
                    index = i;
                }
            }
            if (_colliders[index].gameObject.activeSelf)
            {
                shootBaseCampCounter++;
                m_GamePlayManager.DropeBombObject.SetActive(false);
                _colliders[index].gameObject.SetActive(false);
            }
            // The fourth camp starts completion 4 s later.
            if (shootBaseCampCounter == 4)
            {
                StartCoroutine(MissionComplete(4f));
            }
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            m_GamePlayManager.DropeBombObject.SetActive(false);
        }
    }
    IEnumerator SlowMotion(float time)
    {
        Debug.Log("Slow Motion Active");
        Time.timeScale = 0.1f;

        yield return new WaitForSecondsRealtime(time);
        Time.timeScale = 1f;
        yield return null;

    }

    void GetStar()
    {
        starCounter++;
        if (starCounter == noOfGameStar)
        {
            thirdObjective = true;
        }
    }

}
