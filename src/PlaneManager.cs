/*
 * Runs the aircraft selection screen. On enable it copies lock states from the saved aircraft
 * data, hides every model, gathers the buttons of aeroplanes flagged active into tempList, moves
 * them to the top of the list and selects the first. PlaneClick shows the chosen model, sets the
 * lock or start UI and fills the spec panel through SetValues; Buy spends coins or gold to unlock
 * the current plane and saves it. Index i in m_Content, m_ApContainer.Aeroplanes, recommendedTags
 * and the saved list is treated as the same aircraft throughout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlaneManager : MonoBehaviour {

    public List<GameObject> allPlanes = new List<GameObject>();

    public GameObject[] m_Content;
    public AeroplanesContainer m_ApContainer;

    [SerializeField]
    private List<GameObject> tempList = new List<GameObject>();

    public Transform CyclePoint;
    public MainMenuManager mainMenuManager;
    public GameObject blackScreen;
    public GameObject m_LockMode;
    public GameObject m_StartButton;
    public GameObject m_Shine;
    public GameObject lowMoneyPrompt;
    public RectTransform BottomPanels;

    private Transform targetChild;
    private Transform targetChild1;
    private Transform prevActive;
    /// <summary>
    /// Index of the clicked aircraft; LockOn, SetValues and Buy all read it, so PlaneClick has to
    /// set it first.
    /// </summary>
    internal int planeActiveIndex;
    private int activeIndex;
    private int counterIndex;

    /// <summary>
    /// Update copies this onto the start button and shine every frame, so setting the objects
    /// directly without the flag lasts only until the next frame.
    /// </summary>
    private bool showStartButton;

    [Header("Recommended Tags")]
    public GameObject[] recommendedTags;

    [Header("CameraMovement")]
    public GameObject m_CameraMovement;
    public GameObject m_CameraTrigger;
    public GameObject m_SwipeRotation;
    public Animator m_CameraAnimator;

    public GameObject cam;

    [SerializeField]
    private Vector3 camPreviousPosition;
    [SerializeField]
    private Quaternion camPreviousQauternion;
    [SerializeField]
    Vector3 mainCamPreviousPosition;
    [SerializeField]
    Quaternion mainCamPreviousRotation;

    [Header("Buy Button Fields")]
    public Text m_Coins;
    public Text m_Gold;
    public Text m_CoinText;
    public Text m_GoldText;

    [Header("PlaneSpecs")]
    public Text m_PlaneName;
    public Text m_PlaneType;
    public Text m_Speed;
    public Image m_speed_Image;
    public int maxSpeed;
    public Text m_Seats;
    public Image m_Seats_Image;
    public int maxSeats;
    public Text m_Weight;
    public Image m_Weight_Image;
    public int maxWeight;
    public Text m_Fuel;
    public Image m_Fuel_Image;
    public int maxFuel;

    public static PlaneManager _instance;

    [Header("Animator")]
    public Animator _animatorDiamond;
    public Animator _animatorCoins;
    public Text coinText;
    public Text diamondText;



    bool lockOn;
    bool lockOff;
    int index = 0;
    bool detected = false;
    void Awake()
    {
        // The static instance points at the most recently awakened PlaneManager.
        _instance = this;
    }
    void OnEnable()
    {
        // Mission 0 clears every recommended flag before the list is built.
        if (PlayerPrefsHelper.getCurrentMission() == 0)
        {
            for (int i = 0; i < m_ApContainer.Aeroplanes.Length; i++)
            {
                m_ApContainer.Aeroplanes[i].isRecommended = false;
            }
        }
        // The saved list is indexed up to m_Content.Length below, so it must hold at least that
        // many entries.
        List<AircraftObjectConfig> _tempList = AircraftContainer.instance.getairplaneObjectDatafromJSON();
        turnOnCam();
        m_Coins.text = PlayerPrefsHelper.GetCoins().ToString();
        m_Gold.text = PlayerPrefsHelper.GetGold().ToString();
        // Taken together the two checks show the aeroplanes, environment and trackers whenever any
        // of the four panels is active and hide them only when none is: a mixed state first hides,
        // then shows again.
        if (!(MainMenuManager.instance.m_Panels[(int)Constant.Panel.MainMenu].activeSelf) ||
                 !(MainMenuManager.instance.m_Panels[(int)Constant.Panel.career].activeSelf) ||
                 !(MainMenuManager.instance.m_Panels[(int)Constant.Panel.arcade].activeSelf)
                 || !(MainMenuManager.instance.m_Panels[(int)Constant.Panel.Settings].activeSelf))
        {
            MainMenuManager.instance.m_Aeroplanes.SetActive(false);
            MainMenuManager.instance.m_Environment.SetActive(false);
            MainMenuManager.instance.wayPointTracker.enabled = false;
            MainMenuManager.instance.propellerRotator.enabled = false;
        }
        if (MainMenuManager.instance.m_Panels[(int)Constant.Panel.MainMenu].activeSelf ||
                   MainMenuManager.instance.m_Panels[(int)Constant.Panel.career].activeSelf ||
                   MainMenuManager.instance.m_Panels[(int)Constant.Panel.arcade].activeSelf
                   || MainMenuManager.instance.m_Panels[(int)Constant.Panel.Settings].activeSelf)
        {
            MainMenuManager.instance.m_Aeroplanes.SetActive(true);
            MainMenuManager.instance.m_Environment.SetActive(true);
            MainMenuManager.instance.wayPointTracker.enabled = true;
            MainMenuManager.instance.propellerRotator.enabled = true;
        }
        for (int i = 0; i < m_Content.Length; i++)
        {

            m_ApContainer.Aeroplanes[i].isLocked = _tempList[i].isLocked;
            m_ApContainer.Aeroplanes[i].UIObject.SetActive(false);
        }
        // ListActivePlanes runs after every UIObject is hidden, so only the aircraft that PlaneClick
        // selects becomes visible.
        ListActivePlanes();
    }
    void OnDisable()
    {
        tempList.Clear();
     
        for (int i = 0; i < m_Content.Length; i++)
        {
            m_Content[i].GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Toggled every frame, so the start button and shine follow showStartButton rather than any
    /// direct SetActive elsewhere.
    /// </summary>
    void Update()
    {

        if (showStartButton)
        {
            m_StartButton.SetActive(true);
            m_Shine.SetActive(true);
        }
        else
        {
            m_Shine.SetActive(false);
            m_StartButton.SetActive(false);
        }
    }

    #region Method Call

    void PlaneSelection()
    {
        // Mystic missions get no automatic selection. Otherwise the first button in tempList is
        // clicked; an empty tempList makes tempList[0] throw.
        if (PlayerPrefsHelper.getCurrentMission() == (int)Missions.Mystic)
        {
            return;
        }
        PlaneClick(tempList[0]);
    }
    #endregion

    /// <summary>
    /// Rearranging the planes LifoLast in first Manner
    /// </summary>


    void RearrangePlanes()
    {
        // Hides all recommended tags and resets the bottom panel position, then walks tempList
        // backwards, moving each matching button to sibling index 0. For tempList [A, C], C moves
        // to the top, then A above it, giving A, C, then the rest.
        for (int i = 0; i < m_Content.Length; i++)
        {
            recommendedTags[i].SetActive(false);
        }

        BottomPanels.anchoredPosition = new Vector2(1260.75f, 0f);

        for (int i = tempList.Count - 1; i >= 0; i--)
        {
            for (int j = m_Content.Length - 1; j >= 0; j--)
            {
                if (tempList[i].name == m_Content[j].name)
                {
                    m_ApContainer.Aeroplanes[j].isInTempList = true;
                    Debug.Log("At index :: " + j);
                    if (m_ApContainer.Aeroplanes[j].isRecommended && m_ApContainer.Aeroplanes[j].isInTempList)
                    {
                        Debug.Log("Recommended Index :: " + i);
                        recommendedTags[j].SetActive(true);
                    }
                    m_Content[j].transform.SetSiblingIndex(0);
                    break;
                }
            }
        }
        // Cleared after the tags are shown, so it affects only later calls.
        if (PlayerPrefsHelper.getCurrentMission() == (int)Missions.Hydrophobia)
        {
            m_ApContainer.Aeroplanes[(int)PlaneTypes.SWL].isRecommended = false;
        }
    }
    #region Helper Methods

    /// <summary>
    /// Checking for active aeroplanes
    /// adding in TempList
    /// selecting the first plane of the list
    /// </summary>

    void ListActivePlanes()
    {

        // RearrangePlanes runs after every Add, once per active plane; only the final call's order
        // remains.
        for (int i = 0; i < m_Content.Length; i++)
        {
            if(m_ApContainer.Aeroplanes[i].isActive)
            {
                tempList.Add(m_Content[i]);
                RearrangePlanes();
            }
        }
      
        PlaneSelection();
        if (PlayerPrefsHelper.getCurrentMission() == (int)Missions.Hydrophobia)
        {
            // Runs after selection and needs at least three entries, or RemoveAt throws.
            tempList.RemoveAt(2);
        }
    }

    #endregion
    #region Plane Clicked

    /// <summary>
    /// For initiating the selected plane
    /// Making all others false
    /// Also some animations like shine and lock
    /// </summary>
    public void PlaneClick(GameObject target)
    {
        for (int i = 0; i < m_Content.Length; i++)
        {

            m_ApContainer.Aeroplanes[i].UIObject.SetActive(false);
            // Called once per entry; the repeated calls all leave the same state.
            LockOff();
        }

        // Child 1 of a button ends hidden if the button is in tempList and shown otherwise; with
        // an empty tempList it is left untouched.
        for (int j = 0; j < m_Content.Length; j++)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                if (m_Content[j].name == tempList[i].name)
                {
                    targetChild1 = m_Content[j].transform.GetChild(1);
                    targetChild1.gameObject.SetActive(false);
                    break;
                }
                else
                {
                    targetChild1 = m_Content[j].transform.GetChild(1);
                    targetChild1.gameObject.SetActive(true);
                }
            }
            if (m_Content[j].name == target.name)
            {
                m_ApContainer.Aeroplanes[j].UIObject.SetActive(true);
                SetValues();
            }
            else
            {
                targetChild = m_Content[j].transform.GetChild(0);
                targetChild.gameObject.SetActive(false);
                m_ApContainer.Aeroplanes[j].UIObject.SetActive(false);
            }
        }
        // Child 0 of the target is activated childCount times, leaving counterIndex at childCount
        // - 1.
        for (int i = 0; i < target.transform.childCount; i++)
        {
            targetChild = target.transform.GetChild(0);
            Debug.Log("Setting True");
            Debug.Log("Active Index :: " + planeActiveIndex);
            targetChild.gameObject.SetActive(true);
            counterIndex = i;
        }
        // When the target is in tempList, its index is saved with setAeroplane, the lock UI
        // follows isLocked and the method returns. Non-matching entries seen before the match hide
        // the start button and lock, but the match then overrides them.
        for (int i = 0; i < tempList.Count; i++)
        {
            Debug.Log("For Loop");
            Debug.Log("Target Name :: " + target.name);
            Debug.Log("TempList Name ::  " + tempList[i].name);

            if (target.name == tempList[i].name)
            {
                Debug.Log("0");
                for (int j = 0; j < m_Content.Length; j++)
                {
                    if (target.name == m_Content[j].name)
                    {
                        planeActiveIndex = j;
                        Debug.Log("planeActiveIndex :: " + planeActiveIndex);
                        PlayerPrefsHelper.setAeroplane(planeActiveIndex);
                        Debug.Log("Active Plane Index :: " + PlayerPrefsHelper.getAeroplane());
                        Debug.Log("if Inner");
                        if (m_ApContainer.Aeroplanes[j].isLocked)
                        {
                            Debug.Log("1");
                            LockOn();
                            SetValues();
                            return;
                        }
                        else
                        {
                            Debug.Log("2");
                            LockOff();
                            SetValues();
                            detected = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < m_Content.Length; j++)
                {
                    if (target.name == m_Content[j].name)
                    {
                        planeActiveIndex = j;
                        SetValues();
                    }
                }
                if (detected)
                {
                    Debug.Log("Detected is false");
                    detected = false;
                    return;
                }
                // Reached for each non-matching entry; if the target is never found, the start
                // button and lock stay hidden.
                showStartButton = false;
                m_LockMode.SetActive(false);
                Debug.Log("Lock mode false else");
            }
        }
    }
    #endregion
    #region Helper Methods

    void LockOn()
    {
        // Shows the unlock prices of the plane at planeActiveIndex.
        m_GoldText.text = m_ApContainer.Aeroplanes[planeActiveIndex].Gold.ToString();
        m_CoinText.text = m_ApContainer.Aeroplanes[planeActiveIndex].Coins.ToString();
        m_Shine.SetActive(false);
        m_LockMode.SetActive(true);
        m_StartButton.SetActive(false);
        showStartButton = false;
    }

    void LockOff()
    {
        m_Shine.SetActive(true);
        m_LockMode.SetActive(false);
        m_StartButton.SetActive(true);
        showStartButton = true;
    }

    void SetValues()
    {
        m_PlaneType.text = m_ApContainer.Aeroplanes[planeActiveIndex].Type;
        m_PlaneName.text = m_ApContainer.Aeroplanes[planeActiveIndex].Name;
        // Fill amounts are the stat divided by 100, so an EnginePower of 75 fills 0.75 of the bar
        // and 100 fills it.
        m_speed_Image.fillAmount = m_ApContainer.Aeroplanes[planeActiveIndex].EnginePower / (float)100;
        m_Seats.text = string.Empty + m_ApContainer.Aeroplanes[planeActiveIndex].Seats.ToString();
        m_Seats_Image.fillAmount = m_ApContainer.Aeroplanes[planeActiveIndex].Speed / (float)100;
        m_Weight.text = string.Empty + m_ApContainer.Aeroplanes[planeActiveIndex].Weight.ToString() + " Kg";
        m_Weight_Image.fillAmount = m_ApContainer.Aeroplanes[planeActiveIndex].Handling / (float)100;
        m_Fuel.text = string.Empty + m_ApContainer.Aeroplanes[planeActiveIndex].Fuel.ToString() + " Gal";
        m_Fuel_Image.fillAmount = m_ApContainer.Aeroplanes[planeActiveIndex].Braking / (float)100;
        // Also marks the shown aeroplane active, so it joins tempList the next time the screen is
        // enabled.
        m_ApContainer.Aeroplanes[planeActiveIndex].isActive = true;
    }
    #endregion

    public void Next()
    {
        GameManager._instance.LoadScene((int)Scenes.Gameplay);
    }
    public void turnOnCam()
    {
        m_CameraMovement.SetActive(true);
        m_CameraTrigger.SetActive(false);
        m_CameraAnimator.enabled = false;
    }
    public void SaveCameraConfiguration()
    {
        // Stores the local poses that Back restores; if Back runs first, it restores whatever the
        // serialized fields already hold.
        camPreviousQauternion = cam.transform.localRotation;
        camPreviousPosition = cam.transform.localPosition;
        mainCamPreviousPosition = Camera.main.transform.localPosition;
        mainCamPreviousRotation = Camera.main.transform.localRotation;
    }
    public void Back()
    {
        // Free mode returns to mode selection; otherwise the active grade panel is reopened and
        // the camera is restored only when its animator is not running.
        if (mainMenuManager.isFreeMode)
        {
            mainMenuManager.m_Panels[PlayerPrefsHelper.getActivePanel()].SetActive(false);
            mainMenuManager.m_Panels[(int)Constant.Panel.modeSelection].SetActive(true);
            mainMenuManager.isFreeMode = false;

        }
        else
        {
            mainMenuManager.m_Panels[PlayerPrefsHelper.getActivePanel()].SetActive(false);
            Debug.Log("active grade : " + PlayerPrefsHelper.getActiveGrade());
            mainMenuManager.m_Grades[PlayerPrefsHelper.getActiveGrade()].SetActive(true);

            if (!m_CameraAnimator.isActiveAndEnabled)
            {
                Camera.main.transform.localPosition = mainCamPreviousPosition;
                Camera.main.transform.localRotation = mainCamPreviousRotation;
                cam.transform.localPosition = camPreviousPosition;
                cam.transform.localRotation = camPreviousQauternion;
                m_CameraAnimator.enabled = true;
            }
        }
        // Hides the model of every active entry on the way out.
        for (int i = 0; i < m_ApContainer.Aeroplanes.Length; i++)
        {
            if (m_ApContainer.Aeroplanes[i].isActive)
                m_ApContainer.Aeroplanes[i].UIObject.SetActive(false);
        }
    }
    public void Buy(GameObject target)
    {

        #region Buying and Locking for Coins
        int j = 0;

        if (target.name == "Coins")
        {
            j = PlayerPrefsHelper.GetCoins();
            // A price equal to the balance still buys: price 500 with 500 coins succeeds.
            // Otherwise the low money prompt opens and nothing is saved.
            if (m_ApContainer.Aeroplanes[planeActiveIndex].Coins <= j)
            {
                j = j - m_ApContainer.Aeroplanes[planeActiveIndex].Coins;
                // Saved with isLocked false and the current prices and name, which the next
                // OnEnable reads back through the saved list.
                AircraftContainer.instance.SaveData(planeActiveIndex, new AircraftObjectConfig(false, m_ApContainer.Aeroplanes[planeActiveIndex].Coins, m_ApContainer.Aeroplanes[planeActiveIndex].Gold, m_ApContainer.Aeroplanes[planeActiveIndex].Name));
                m_ApContainer.Aeroplanes[planeActiveIndex].isLocked = false;
                LockOff();
                MainMenuManager.instance.updateTopBar(m_ApContainer.Aeroplanes[planeActiveIndex].Coins, false, true);
            }
            else
            {
                lowMoneyPrompt.SetActive(true);
            }
        }
        #endregion
        #region Buying and Locking for Gold
        else
        if (target.name == "Gold")
        {
            j = PlayerPrefsHelper.GetGold();
            if (m_ApContainer.Aeroplanes[planeActiveIndex].Gold <= j)
            {
                j = j - m_ApContainer.Aeroplanes[planeActiveIndex].Gold;
                m_ApContainer.Aeroplanes[planeActiveIndex].isLocked = false;
                AircraftContainer.instance.SaveData(planeActiveIndex, new AircraftObjectConfig(false, m_ApContainer.Aeroplanes[planeActiveIndex].Coins, m_ApContainer.Aeroplanes[planeActiveIndex].Gold, m_ApContainer.Aeroplanes[planeActiveIndex].Name));
                LockOff();
                MainMenuManager.instance.updateTopBar(m_ApContainer.Aeroplanes[planeActiveIndex].Gold, true, true);
            }
            else
            {
                lowMoneyPrompt.SetActive(true);
            }

        }
        #endregion
        // A bought fighter, or the big cargo plane, completes its daily task.
        if (!m_ApContainer.Aeroplanes[planeActiveIndex].isLocked && m_ApContainer.Aeroplanes[planeActiveIndex].isFighter) PlayerPrefManager.setFighterUnlock();
        // These checks run after either currency branch and look only at isLocked and the type or
        // exact name, so an already unlocked plane of that kind also sets the flag.
        if (!m_ApContainer.Aeroplanes[planeActiveIndex].isLocked && m_ApContainer.Aeroplanes[planeActiveIndex].Name == "Plane_Beluga") PlayerPrefManager.setBelugaUnlock();
    }
    public void ClosePrompt()
    {
        lowMoneyPrompt.SetActive(false);
    }
}
