/*
 * Runs a care-package mission in which each drop-button press opens the plane's loading bay and
 * unloads a burst of packages. ActionButtonPressed spends one of noOFDrops, sets a burst of two,
 * shows the bay effect and hides the follow camera. Update then spawns one package each time
 * currentDropeTime passes dropeTimeDifrance. Once the burst is spent, it closes the bay, restores
 * control and camera, and schedules completion when no drops remain. Health at 2 or below fails
 * the mission, and star events count toward the second objective.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mission36_II : MissionSpecs
{
    public GameObject FoodPackage;
    private GameObject currentFoodPackage;
    public Sprite dropButton;
    public int noOFDrops;
    public int noOFDropsOneTime;
    public float dropeTimeDifrance;
    public int noOfInGameStar;
    private bool firstObjective = true;
    private bool secondObjective;
    private bool thirdObjective;

    private int StarCount;
    private int minHealth;
    private bool isTankUnload;
    private float currentDropeTime;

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
        // At 2 or below the plane is flagged exploded and the failure is reported as an
        // empty-health one.
        if (_controller.HEALTH <= 2f)
        {
            m_GamePlayManager.isExploded = true;
            MissionFailedManager._instance.isHealthEmpty = true;
            MissionFailed();
           
        }
        // In the first burst, with dropeTimeDifrance at 0.5, the first package spawns after half a
        // second, the second half a second later, and the bay closes after a third interval.
        if (isTankUnload)
        {
            if (currentDropeTime > dropeTimeDifrance)
            {
                if (noOFDropsOneTime <= 0)
                {
                    // noOFDrops was already spent at the press, so only the burst of the last
                    // press sees 0 here: with 2 drops, only the second burst schedules completion.
                    if (noOFDrops <= 0)
                    {
                        if (_controller.HEALTH >= 50f)
                        {
                            thirdObjective = true;
                        }
                        StartCoroutine(MissionComplete(5f));
                    }
                    _controller.Immobilize(false);
                    m_aeroplane.transform.Find("ExtraTransform").GetChild(0).gameObject.SetActive(false);
                    // Re-enables the same camera ActionButtonPressed turned off, chosen by the
                    // camera type at closing time.
                    if(m_GamePlayManager._cameraFollowScript._cameraType == CameraFollow.CameraType.Interior)
                    {
                        m_GamePlayManager._cameraFollowScript.InteriorCamera.SetActive(true);
                       

                    }
                    else
                    {
                        m_GamePlayManager._cameraFollowScript.gameObject.SetActive(true);

                    }
                    m_aeroplane.GetComponent<GearController>().m_gearAnimator.Play("c130LoadingBayClose");
                    // Clearing isTankUnload stops the timer, but currentDropeTime keeps its value
                    // above the interval, so the next burst's first package spawns on the first
                    // frame after its press.
                    isTankUnload = false;
                }
                else
                {
                    noOFDropsOneTime--;
                    StartCoroutine(TankUnloade(0));
                    currentDropeTime = 0f;
                }
            }
            else
            {
                currentDropeTime += Time.deltaTime;
            }
        }

    }

    public void ActionButtonPressed()
    {
        // The button is hidden on every press, including ones that find no drops left.
        Events._Instance._actionButtonOff(dropButton);
        // The burst size is reset to 2 on every accepted press; once noOFDrops is zero a press
        // only hides the button, as no burst would close the bay again.
        if (noOFDrops > 0)
        {
            isTankUnload = true;
            noOFDrops--;
            noOFDropsOneTime = 2;
        }
        else
        {
            return;
        }
        m_GamePlayManager.crossHairBullet.SetActive(false);
        _controller.Immobilize(true);
        // Child 0 of ExtraTransform is shown while the bay is open and hidden again when the burst
        // finishes in Update.
        m_aeroplane.transform.Find("ExtraTransform").GetChild(0).gameObject.SetActive(true);
        if(m_GamePlayManager._cameraFollowScript._cameraType == CameraFollow.CameraType.Interior)
        {
            m_GamePlayManager._cameraFollowScript.InteriorCamera.SetActive(false);

        }
        else
        {
            m_GamePlayManager._cameraFollowScript.gameObject.SetActive(false);

        }
        m_aeroplane.GetComponent<GearController>().m_gearAnimator.Play("c130LoadingBayOpen");
    }
    public IEnumerator TankUnloade(float time)
    {
        yield return new WaitForSeconds(time);
        Transform spwanPoint = m_aeroplane.transform.Find("ExtraTransform").GetChild(1);
        // Instantiating with a parent places the package under child 1 of ExtraTransform, so it
        // starts at that point and moves with the plane while it stays parented.
        currentFoodPackage = Instantiate(FoodPackage, spwanPoint);
    }
    public IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 24);
    }
    /// <summary>
    /// Called when the plane enters a drop zone (a trigger on this object); it slows time and offers
    /// the drop button.
    /// </summary>
    public void TankDropeTrigger()
    {
        StartCoroutine(SlowMotion(1.5f));
        GamePlayManager._Instance.infoText.text = "Drop the Care Package";
        GamePlayManager._Instance.infoButton();
        Debug.Log("Stay on");
        Events._Instance._actionButtonOn(dropButton);

    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            TankDropeTrigger();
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
        StarCount++;
        if (StarCount == noOfInGameStar)
        {
            secondObjective = true;
        }
    }
}
