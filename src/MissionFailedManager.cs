/*
 * Shows the mission-failed screen. It turns the camera toward the destroyed plane, picks a failure
 * heading and message, records the failure, and after a delay freezes the game by setting the time
 * scale to zero. It also offers a plane suited to the mission type for purchase. The product ID is
 * kept for Buy, and the offer is hidden when that plane is already unlocked or the mission is one
 * of a fixed few. The gameplay manager and camera script are cached in Start, so the failure
 * methods depend on Start having run. Plane purchase events are subscribed only while the
 * component is enabled, and their handler only disables the buy button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionFailedManager : MonoBehaviour
{

    public Sprite[] comboPacksImages;
    /// <summary>
    /// Set in Awake, so it points at whichever instance woke last.
    /// </summary>
    public static MissionFailedManager _instance;

    /// <summary>
    /// Its Aeroplanes array supplies the recommendation sprites by fixed index: 4, 9, 11, 15 and 16
    /// in DisplayRecommendedPlanes.
    /// </summary>
    public AeroplanesContainer m_ApContainer;

    public Text FailText;
    public Text HeadingText;
    public Text BuyPlaneText;
    public Text originalPrice;
    public Text newPrice;
    /// <summary>
    /// BuyPlaneButton is made non-interactable after a plane purchase and hidden entirely by
    /// NoImageUISetup.
    /// </summary>
    public GameObject stars, BuyPlaneButton;

    /// <summary>
    /// Failure flags read by CheckFailType; nothing in this class sets them. In its final checks
    /// brake outranks health, which outranks timer.
    /// </summary>
    public bool isBrakeFailed = false;
    public bool isHealthEmpty = false;
    public bool isTimerOver=false;

    GamePlayManager m_gamePlayManager;
    CameraFollow m_cameraFollow;
    /// <summary>
    /// Product ID chosen by DisplayRecommendedPlanes. While it is still null, Buy does nothing.
    /// </summary>
    private string currentPlaneId;
    private float buyAmount;

    private void Awake()
    {
        _instance = this;
    }

    #region In App Purchase Event
    /// <summary>
    /// Subscribes on every enable and unsubscribes in OnDisable, so handlers are not stacked across
    /// enable cycles. The purchase singleton must exist before this object is enabled.
    /// </summary>
    void OnEnable()
    {
        AddEvents();
    }
    void AddEvents()
    {
        ObvevelCoder.InAppPurchase._instance._Plane_Airrage += new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
        ObvevelCoder.InAppPurchase._instance._Plane_Amphibian += new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
        ObvevelCoder.InAppPurchase._instance._Plane_Corona += new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
        ObvevelCoder.InAppPurchase._instance._Plane_Flying_Fury += new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
        ObvevelCoder.InAppPurchase._instance._Plane_Grand_Falcon += new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
    }
    /// <summary>
    /// Removing a freshly built delegate works because C# delegates compare equal when they wrap
    /// the same method on the same target.
    /// </summary>
    void RemoveEvents()
    {
        ObvevelCoder.InAppPurchase._instance._Plane_Airrage -= new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
        ObvevelCoder.InAppPurchase._instance._Plane_Amphibian -= new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
        ObvevelCoder.InAppPurchase._instance._Plane_Corona -= new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
        ObvevelCoder.InAppPurchase._instance._Plane_Flying_Fury -= new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
        ObvevelCoder.InAppPurchase._instance._Plane_Grand_Falcon -= new ObvevelCoder.InAppPurchase.InAppPurchasePlanesEvents(_Plane_Buy_Successfully);
    }
    /// <summary>
    /// Shared handler for all five plane products, so buying any of them, not only the recommended
    /// one, disables the buy button.
    /// </summary>
    void _Plane_Buy_Successfully()
    {
        Debug.Log("Plane succefull purches in level Faild");
        BuyPlaneButton.GetComponent<Button>().interactable = false;
    }
    #endregion
    /// <summary>
    /// MissionFailed and the free-mode failure methods use these cached references, so they must
    /// not run before Start.
    /// </summary>
    void Start()
    {
        
        m_gamePlayManager = GamePlayManager._Instance;
        m_cameraFollow = m_gamePlayManager._cameraFollowScript;
    }
    public void ChangeMissionFailedImage()
    {
        Debug.Log("Display Recommendation Images");
        DisplayRecommendedPlanes();
    }
    /// <summary>
    /// In free mode the crash path is taken instead. Otherwise the steps run in order: analytics,
    /// sound, clearing the continue flag, retargeting the camera, and setting the texts. This order
    /// means the prompt already shows its final text when it opens.
    /// </summary>
    public void MissionFailed(string ression, GameObject burntPlane)
    {
        if (FreeModeManager._instance.isFreeModeMissionOpen)
        {
            MissionFailedFreeModeCrash(burntPlane);
        }
        else
        {
            FireBaseAnalyticsManager._instance.AnalyticsLevelStart("Mission" + PlayerPrefsHelper.getCurrentMission(), 1);

            SoundManager._Instance.OpenPromptSounds();
            PlayerPrefManager.setContinueMissionComplete(0);
            // The camera's Start is called again only after targetObj is set to the wreck, so that
            // call sees the new target.
            m_cameraFollow.AeroplaneDestroyCamera(burntPlane);
            m_cameraFollow.targetObj = burntPlane;
            m_cameraFollow.Start();
            CheckFailType();
            Debug.Log("Mission Failed----- " + m_gamePlayManager.missionSuccessful);

            // The failure is recorded and the prompt shown only if the mission was not already
            // marked successful.
            if (!m_gamePlayManager.missionSuccessful)
            {
                m_gamePlayManager.allMission.FailedMission(m_gamePlayManager.m_MissionNumber);
                m_gamePlayManager.MissionFailedPrompt.SetActive(true);
            }

            // WaitForSeconds counts scaled time, so the freeze comes ten game seconds later and
            // leaves the crash visible first. The free-mode paths wait one second.
            StartCoroutine(setTimeScale(10));
        }
    }
    /// <summary>
    /// Free-mode fuel failure. It uses the same camera steps as a crash but opens the low-fuel
    /// prompt and sets no fail text.
    /// </summary>
    public void MissionFailedLowFuel(GameObject burntPlane)
    { 
        m_cameraFollow.AeroplaneDestroyCamera(burntPlane);
        m_cameraFollow.targetObj = burntPlane;
        m_cameraFollow.Start();
       
        if (!m_gamePlayManager.missionSuccessful)
        {
            m_gamePlayManager.allMission.FailedMission(m_gamePlayManager.m_MissionNumber);
            FreeModeManager._instance.LowFuelFaildPrompt.SetActive(true);
        }
        StartCoroutine(setTimeScale(1.0f));
    }
   
    /// <summary>
    /// Used by MissionFailed when a free-mode mission is open. It opens the free-mode crash prompt
    /// and skips the analytics, sound and fail-text steps of the regular path.
    /// </summary>
    public void MissionFailedFreeModeCrash(GameObject burntPlane)
    {
        m_cameraFollow.AeroplaneDestroyCamera(burntPlane);
        m_cameraFollow.targetObj = burntPlane;
        m_cameraFollow.Start();

        if (!m_gamePlayManager.missionSuccessful)
        {
            m_gamePlayManager.allMission.FailedMission(m_gamePlayManager.m_MissionNumber);
            FreeModeManager._instance.crashFailePrompt.SetActive(true);
        }
        StartCoroutine(setTimeScale(1.0f));
    }


    /// <summary>
    /// Once timeScale is 0, scaled timers and physics stay stopped until something else restores
    /// the scale.
    /// </summary>
    IEnumerator setTimeScale(float time)
    {
        yield return new WaitForSeconds(time);

        Time.timeScale = 0f;
    }
    /// <summary>
    /// Starts a store purchase of the recommended plane. If no recommendation was picked yet, it
    /// returns without requesting anything.
    /// </summary>
    public void Buy()
    {
        if (currentPlaneId != null)
        {
            ObvevelCoder.InAppPurchase._instance.BuyProductID(currentPlaneId);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Picks the fail text. Later matching checks overwrite earlier ones, so inside the gear branch
    /// health and timer failures take priority over crash messages, and the brake, health and timer
    /// checks at the end hold for every plane.
    /// </summary>
    public void CheckFailType()
    {
        // The plane recommendation is refreshed each time the fail text is chosen.
        ChangeMissionFailedImage();
        // The gear and runway checks apply only when the current plane has a GroundAeroplane
        // component. Other planes go straight to the brake, health and timer checks below.
        if(m_gamePlayManager._aeroplane.gameObject.GetComponent<GroundAeroplane>() != null)
        {
            Debug.Log("CheckFailType");
            if (m_gamePlayManager._aeroplaneObject.GetComponent<InputController>().isGear)
            {
                Debug.Log("isGearOn");
                Debug.Log("Plane gear On ? :: " + m_gamePlayManager.isGearOn);
                Debug.Log("Plane crashed on Runway :: " + m_gamePlayManager._aeroplane.gameObject.GetComponent<GroundAeroplane>().LandOnRunway);

                // Example: gear off with LandOnRunway true gives the Gears OFF heading, unless a
                // later check in this branch overwrites it.
                if (!m_gamePlayManager.isGearOn && m_gamePlayManager._aeroplane.gameObject.GetComponent<GroundAeroplane>().LandOnRunway)
                {
                    Debug.Log("<color=green> Mission Failed Because of No Gears </color>");
                    FailText.text = "Pilot you forgot to turn on the Gears!";
                    HeadingText.text = "Gears OFF";
                }
                if (m_gamePlayManager.isGearOn && m_gamePlayManager._aeroplane.gameObject.GetComponent<GroundAeroplane>().LandOnRunway)
                {
                    Debug.Log("<color=green> Mission Failed Because you suck </color>");
                    FailText.text = "Pilot keep a significant distance from the ground!";
                    HeadingText.text = "Crashed!";
                }
                // Because && binds tighter than ||, this holds whenever the gear is on, or when
                // the gear is off and LandOnGround is true. With the gear on, the crash text is
                // therefore set wherever the plane came down.
                if (m_gamePlayManager.isGearOn || !m_gamePlayManager.isGearOn && m_gamePlayManager._aeroplane.gameObject.GetComponent<GroundAeroplane>().LandOnGround)
                {
                    Debug.Log("<color=green> Mission Failed Because you suck </color>");
                    FailText.text = "Pilot keep a significant distance from the ground!";
                    HeadingText.text = "Crashed!";
                }

                if (isHealthEmpty)
                {
                    Debug.Log("<color=green> Mission Failed Because Health is Finished </color>");
                    FailText.text = "Pilot keep a check health bar! ";
                    HeadingText.text = "No Health";
                }
                if (isTimerOver)
                {
                    Debug.Log("<color=green> Mission Failed Because of Time is Over");
                    FailText.text = "Pilot keep a check Timer to complete the mission! ";
                    HeadingText.text = "Time Over";
                }
            }
            else if (!m_gamePlayManager._aeroplane.gameObject.GetComponent<GroundAeroplane>().LandOnRunway && !m_gamePlayManager._aeroplane.gameObject.GetComponent<GroundAeroplane>().LandOnRunway && !isBrakeFailed)
            {
                Debug.Log("<color=green> Mission Failed Because you suck </color>");
                FailText.text = "Pilot keep a significant distance from the ground!";
                HeadingText.text = "Crashed!";
            }


        }
        // This else-if chain runs for every plane and runs last, so only the first set flag
        // applies: brake, then health, then timer. It replaces any text set above.
        if (isBrakeFailed)
        {
            Debug.Log("<color=green> Mission Failed Because of Brake </color>");
            FailText.text = "Pilot do not apply brakes in high speed!";
            HeadingText.text = "Braking Error";
        }
        else if (isHealthEmpty)
        {
            Debug.Log("<color=green> Mission Failed Because Health is Finished </color>");
            FailText.text = "Pilot keep a check health bar! ";
            HeadingText.text = "No Health";
        }
        else if (isTimerOver)
        {
            Debug.Log("<color=green> Mission Failed Because of Time is Over");
            FailText.text = "Pilot keep a check Timer to complete the mission! ";
            HeadingText.text = "Time Over";
        }
    }

    /// <summary>
    /// Overload for callers that already know the reason. It skips both the recommendation refresh
    /// and the flag checks.
    /// </summary>
    public void CheckFailType(string reason,string header)
    {
        Debug.Log("<color=green>" + reason + "</color>");
        FailText.text = reason;
        HeadingText.text = header;
    }


    public void DisplayRecommendedPlanes()
    {
        // Missions 2, 9 and 25 always get the layout without a plane offer.
        if (PlayerPrefsHelper.getCurrentMission() == 2 || PlayerPrefsHelper.getCurrentMission() == 9 || PlayerPrefsHelper.getCurrentMission() == 25)
        {
            NoImageUISetup();
        }
        else
        {
            // Mission numbers are 1-based, hence the -1 into the config array. The type flags are
            // tested in this order and the first true one picks the plane. If none is true,
            // nothing here changes.
            if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getCurrentMission() - 1].m_SinglePistonWater)
            {
                Debug.Log("<color=cyan>SinglePistonWater</color>");
                GamePlayManager._Instance.MissionFailedPlaneRecommendationImage.sprite = m_ApContainer.Aeroplanes[9].planeSprite; //amphibian
                originalPrice.text = "$" + InAppPurchaseResult.instance.Plane_AmphibianOriginalPrice;
                newPrice.text = "$" + InAppPurchaseResult.instance.Plane_AmphibianFinalPrice;
                currentPlaneId = ObvevelCoder.InAppPurchase.Plane_Amphibian;
                // An already unlocked plane hides the offer. The config index matches the sprite
                // index used for this plane.
                if (AircraftContainer.instance.allAirplanesConfig[9].isLocked == false)
                {
                    NoImageUISetup();
                }
            }
            else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getCurrentMission() - 1].m_Passenger)
            {

                Debug.Log("<color=cyan>Passenger</color>");
                GamePlayManager._Instance.MissionFailedPlaneRecommendationImage.sprite = m_ApContainer.Aeroplanes[4].planeSprite; //corona
                originalPrice.text = "$" + InAppPurchaseResult.instance.Plane_CoronaOriginalPrice;
                newPrice.text = "$" + InAppPurchaseResult.instance.Plane_CoronaFinalPrice;
                currentPlaneId = ObvevelCoder.InAppPurchase.Plane_Corona;
                if (AircraftContainer.instance.allAirplanesConfig[4].isLocked == false)
                {
                    NoImageUISetup();
                }
            }
            else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getCurrentMission() - 1].m_Cargo)
            {
                Debug.Log("<color=cyan>Cargo</color>");
                GamePlayManager._Instance.MissionFailedPlaneRecommendationImage.sprite = m_ApContainer.Aeroplanes[15].planeSprite; //grand falcon
                originalPrice.text = "$" + InAppPurchaseResult.instance.Plane_GrandFalconOriginalPrice;
                newPrice.text = "$" + InAppPurchaseResult.instance.Plane_GrandFalconFinalPrice;
                currentPlaneId = ObvevelCoder.InAppPurchase.Plane_Grand_Falcon;
                if (AircraftContainer.instance.allAirplanesConfig[15].isLocked == false)
                {
                    NoImageUISetup();
                }
            }
            else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getCurrentMission() - 1].m_Stunt)
            {
                Debug.Log("<color=cyan>Stunt</color>");
                GamePlayManager._Instance.MissionFailedPlaneRecommendationImage.sprite = m_ApContainer.Aeroplanes[11].planeSprite; //airrarge
                originalPrice.text = "$" + InAppPurchaseResult.instance.Plane_AirrageOriginalPrice;
                newPrice.text = "$" + InAppPurchaseResult.instance.Plane_AirrageFinalPrice;
                currentPlaneId = ObvevelCoder.InAppPurchase.Plane_Airrage;
                if (AircraftContainer.instance.allAirplanesConfig[11].isLocked == false)
                {
                    NoImageUISetup();
                }
            }
            else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getCurrentMission() - 1].m_Fighter)
            {
                Debug.Log("<color=cyan>Fighter</color>");
                GamePlayManager._Instance.MissionFailedPlaneRecommendationImage.sprite = m_ApContainer.Aeroplanes[16].planeSprite; //flying frury
                originalPrice.text = "$" + InAppPurchaseResult.instance.Plane_Flying_FuryOriginalPrice;
                newPrice.text = "$" + InAppPurchaseResult.instance.Plane_Flying_FuryFinalPrice;
                currentPlaneId = ObvevelCoder.InAppPurchase.Plane_Flying_Fury;
                if (AircraftContainer.instance.allAirplanesConfig[16].isLocked == false)
                {
                    NoImageUISetup();
                }
            }
        }
    }

    /// <summary>
    /// Zeroes only the x of each anchored position and keeps y. This centres the stars and texts
    /// once the image and buy controls are hidden.
    /// </summary>
    public void NoImageUISetup()
    {
        stars.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, stars.GetComponent<RectTransform>().anchoredPosition.y);
        FailText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, FailText.GetComponent<RectTransform>().anchoredPosition.y);
        HeadingText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, HeadingText.GetComponent<RectTransform>().anchoredPosition.y);
        BuyPlaneButton.SetActive(false);
        BuyPlaneText.gameObject.SetActive(false);
        GamePlayManager._Instance.MissionFailedPlaneRecommendationImage.enabled = false;
    }

    /// <summary>
    /// Pairs with OnEnable so a disabled screen no longer reacts to plane purchases.
    /// </summary>
    private void OnDisable()
    {
        RemoveEvents();
    }
}
