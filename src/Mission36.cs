/*
 * Runs a care-package drop mission. When the Player enters this object's trigger, time slows and a
 * drop button appears. Each press spawns a package at the plane, hands the camera to it and
 * immobilizes the controller. noOFDrops counts presses down: before the last one, PackageDropped
 * restores the camera and control after five seconds, and the last one hides the button, checks
 * the health objective and reports completion five seconds later. Star events count toward the
 * second objective, while Update mirrors health on the loader bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mission36 : MissionSpecs
{
    public GameObject FoodPackage;
    private GameObject currentFoodPackage;
    public Sprite dropButton;
    public int noOFDrops;
    public int noOfInGameStar;
    private bool firstObjective = true;
    private bool secondObjective;
    private bool thirdObjective;

    private int StarCount;
    private int minHealth;

    private void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        m_GamePlayManager.dropButtonText.text = "Drop CarePackage";
        AddEvents();
    }
    private void Start()
    {
        OnStart();
        m_GamePlayManager.LoaderBarUIObject.SetActive(true);
        // Writes 70 into the plane's explosion threshold and reads it back, so Update compares
        // against the same value the component holds.
        m_aeroplane.GetComponent<AeroplaneExplossion>().minHealth = 70;
        minHealth = m_aeroplane.GetComponent<AeroplaneExplossion>().minHealth;
    }
    private void OnDisable()
    {
        OnDisableParent();
        RemoveEvents();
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
    private void Update()
    {
        m_GamePlayManager.LoaderBarFillAmount(_controller.HEALTH / 100);
        if (isMissionFailed)
        {
            return;
        }
        // isExploded is raised once health drops under 70 and is not cleared anywhere in this
        // class.
        if (_controller.HEALTH < minHealth)
        {
            m_GamePlayManager.isExploded = true;
        }
    }
    public void ActionButtonPressed()
    {
        currentFoodPackage = Instantiate(FoodPackage, m_aeroplane.transform.position, m_aeroplane.transform.rotation);
        noOFDrops--;
        // With noOFDrops at 3, the first two presses schedule PackageDropped and the third hides
        // the button and schedules completion, leaving the camera on that last package.
        if (noOFDrops <= 0)
        {
            Events._Instance._actionButtonOff(dropButton);
            if(_controller.HEALTH >= 50f)
            {
                thirdObjective = true;
            }
            StartCoroutine(MissionComplete(5f));
        }
        m_GamePlayManager.crossHairBullet.SetActive(false);
        _controller.Immobilize(true);
        // Doubled on every press and not restored by PackageDropped, so after two drops the
        // distance is four times its starting value.
        m_GamePlayManager._cameraFollowScript.currentDistance *= 2;
        m_GamePlayManager._cameraFollowScript.targetObj = currentFoodPackage.transform.GetChild(0).gameObject;
        // Before the last drop, control and the camera come back after the same five seconds.
        if (noOFDrops > 0)
        {
            StartCoroutine(PackageDropped(5f));
        }
    }
    IEnumerator PackageDropped(float time)
    {
        yield return new WaitForSeconds(time);
        m_GamePlayManager._cameraFollowScript.targetObj = m_aeroplane;
        m_GamePlayManager.crossHairBullet.SetActive(true);
        _controller.Reset();
    }
    public IEnumerator MissionComplete( float time)
    {
        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 36);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            StartCoroutine(SlowMotion(1.5f));
            GamePlayManager._Instance.infoText.text = "Drop the Care Package";
            GamePlayManager._Instance.infoButton();
            Debug.Log("Stay on");
            Events._Instance._actionButtonOn(dropButton);
        }
    }
    public void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player")
        {
         
        }
    }

    IEnumerator SlowMotion(float time)
    {
        Debug.Log("Slow Motion Active");
        // The wait uses real time, so slow motion lasts 1.5 real seconds; a scaled wait at a time
        // scale of 0.1 would last 15.
        Time.timeScale = 0.1f;
        yield return new WaitForSecondsRealtime(time);
        Time.timeScale = 1f;
        yield return null;

    }


    void GetStar()
    {
        StarCount++;
        // Equality fires once, on the star that brings the count to noOfInGameStar; with
        // noOfInGameStar at 0 it is not met.
        if(StarCount == noOfInGameStar)
        {
            secondObjective = true;
        }
    }
}
