/*
 * Runs the main menu: a chain of panels in m_Panels, the XP level bar, the saved lock state of
 * each mission, and the coin and gold counters in the top bar. Awake sets which panels and
 * tutorial objects start visible, OnEnable refreshes the grade, plane UI, XP display and offer
 * buttons, and Start schedules the mission lock pass. Moving forward goes NextScene, then
 * PlayAnimation, which stores the next panel index and raises panelCheck, and Update then swaps
 * the panels. Back and specificPanel swap panels from delayed coroutines. The current and previous
 * panel indices are kept through PlayerPrefsHelper rather than in fields, so these methods read
 * and write that shared state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class MainMenuManager : MonoBehaviour
{
    [SerializeField]
    public SettingsManager _settingManager;
    public GameObject m_MainMenu, m_ModeSelect, m_GradeSelect, m_MissionSelect, m_Garage, m_PlaneSelect, m_Settings, m_info, m_XpLevelUp;
    [Header("Unlock Missions Reference")]
    public GameObject[] unlockAllMissions;
    public GameObject[] unlockAllPlanesButton;
    public MissionConfig[] allMissionRef;
    public GameObject[] allPlaneRef;
    public GameObject[] garagePlaneRef;

    [Header("XP Display")]
    public Image xpBarFill;
    public Text xpLevelText, LevelText;

    [Header("HomeScreen Optimization")]
    public Transform cam;
    public GameObject m_Environment, m_Aeroplanes;
    public WayPointTracker wayPointTracker;
    public PropellerRotator propellerRotator;

    [Header("Panels")]
    public GameObject[] m_Panels;

    [Header("Grades")]
    public GameObject[] m_Grades;

    [Header("Managers")]
    public GameObject m_ModeManager, m_GradeManager, m_MissionManager, m_GarageManager, m_PlaneSelectManager, m_AnimatorController;
    [SerializeField]
    public AeroplanesContainer m_AeroplanesContainer;

    [Header("Tutorial")]
    public GameObject StartButtonTutorial;
    public GameObject StartingTutorialObject;
    public GameObject TopBar;
    [HideInInspector]
    public bool backPressed;
    public GameObject m_TutorialStartPlane;

    [Header("URLS")]
    public string ExitAdURL;

    /// <summary>
    /// Counts consecutive Update frames with panel 0 active, so the camera is reset only on the
    /// first frame after returning home.
    /// </summary>
    private int mainMenucounter;
    public bool isFreeMode;
    private bool nextScene;

    private Transform cameraPos;

    [Header("Top Bar Fields and Animation")]
    public Animator _animatorDiamond;
    public Animator _animatorCoins;

    public Text coinText, diamondText;
    public Text topBarCoinText, topBarDiamondText;

    public Text m_Coins, m_Gold;


    /// <summary>
    /// Assigned in Awake, so other scripts can only read it after this object has awoken.
    /// </summary>
    public static MainMenuManager instance;

    /// <summary>
    /// When true, Update starts ZoomandPan once and then clears the flag.
    /// </summary>
    bool timerFlyingMissions;
    float timer;
    GameObject zoomTarget;
    Transform initialTransform;
    int counter;
    bool fadePanel;
    float initialOrthographicSize;
    Animator animatorController;
    int activeIndex;
    /// <summary>
    /// Raised by PlayAnimation and cleared by Update once the new panel is active.
    /// </summary>
    bool panelCheck;
    int randomInt;
    int randomPlanesCounter;

    [SerializeField]
    public int startingMoney = 1000;

    [SerializeField]
    public int startingDaimond = 200;

    ModeManager modeManager;

    public GameObject lowMoneyPrompt;

    /// <summary>
    /// Every branch resets Time.timeScale to 1; the menu's WaitForSeconds delays use scaled time
    /// and would stall at scale 0.
    /// </summary>
    private void OnEnable()
    {
        Debug.Log("Player XP LEVEL :: " + PlayerPrefsHelper.getXPLevel());
        Debug.Log("Active Grade :: " + PlayerPrefsHelper.getActiveGrade());
        Time.timeScale = 1;
        // The grade is applied from the GameManager only once the menu has been opened at least
        // once before.
        if (GameManager._instance.mainMenuOpenCounter >= 1)
        {
            Debug.Log("Calling Set Grade from Game Instance");
            GameManager._instance.setGrade();
        }
        // When the level-select flag is false, every plane's UI object is hidden.
        if (!PlayerPrefsHelper.getIsLevelSelectBool())
        {
            Time.timeScale = 1;
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                m_AeroplanesContainer.Aeroplanes[i].UIObject.SetActive(false);
            }
        }
        else
        {
            Time.timeScale = 1;
        }
        CheckCurrentLevel();

        // A purchased offer hides its unlock buttons, so each button's active state is the inverse
        // of the saved offer flag.
        for (int i = 0; i < unlockAllMissions.Length; i++)
        {
            unlockAllMissions[i].SetActive(!PlayerPrefsHelper.getMissionsOffer());
        }

        for (int i = 0; i < unlockAllPlanesButton.Length; i++)
        {
            unlockAllPlanesButton[i].SetActive(!PlayerPrefsHelper.getPlaneOffer());
        }
    }
    void Start()
    {
        // Runs SetMissionsLock one second later. Invoke looks the method up by its name string, so
        // renaming the method breaks this call without a compile error.
        Invoke("SetMissionsLock", 1);
        // Resets the saved panel index to the home screen so navigation counts start from 0.
        PlayerPrefsHelper.setActivePanel(0);
    }
    /// <summary>
    /// Shows only the main menu, unless the menu tutorial has not been visited. In that case the
    /// tutorial plane and starting tutorial object replace the menu.
    /// </summary>
    private void Awake()
    {
        _settingManager.changeGraphics();
        animatorController = m_AnimatorController.GetComponent<Animator>();
        m_MainMenu.SetActive(true);
        m_ModeSelect.SetActive(false);
        m_GradeSelect.SetActive(false);
        m_MissionSelect.SetActive(false);
        m_PlaneSelect.SetActive(false);
        m_Settings.SetActive(false);
        // This runs before the increment at the end of Awake, so a count of 1 here means the value
        // stored before this launch.
        if(PlayerPrefsHelper.getGameOpenCount() == 1)
        {
            Debug.Log("Initial Game Open Screen Display");
        }
        Debug.Log("Check Tutorial" + PlayerPrefsHelper.getIsMenuTurorialVisit());
        if (!PlayerPrefsHelper.getIsMenuTurorialVisit())
        {
            m_MainMenu.SetActive(false);
            m_TutorialStartPlane.SetActive(true);
            StartingTutorialObject.SetActive(true);
        }
        else
        {
            m_TutorialStartPlane.SetActive(false);
        }
        xpLevelUpCanvasGroup = m_XpLevelUp.GetComponent<CanvasGroup>();

        modeManager = m_ModeManager.GetComponent<ModeManager>();
        
        instance = this;
        Debug.Log("GAME OPEN COUNT :: " + PlayerPrefsHelper.getGameOpenCount());

        // The open count is incremented last, so every earlier read in Awake sees the old value.
        PlayerPrefsHelper.setGameOpenCount(PlayerPrefsHelper.getGameOpenCount() + 1);
    }

    bool xpLevelUp;
    CanvasGroup xpLevelUpCanvasGroup;
    void Update()
    {
        if (timerFlyingMissions)
        {
            Debug.Log("timerFlyingMisions");
            StartCoroutine(ZoomandPan(zoomTarget));
            nextScene = false;
            timerFlyingMissions = false;
            Debug.Log(counter);
        }
        if (panelCheck)
        {
            Debug.Log("panelCheck");
            // Hides the panel just before the stored index and shows the stored one. Example:
            // panel 2 is active, NextScene stores 3, so this hides 2 and shows 3. This needs a
            // stored index of at least 1, which PlayAnimation guarantees.
            m_Panels[PlayerPrefsHelper.getActivePanel() - 1].SetActive(false);
            m_Panels[PlayerPrefsHelper.getActivePanel()].SetActive(true);
            // activeSelf reflects the object's own flag, so it is true right after SetActive(true)
            // and the check normally ends on the same frame.
            if (m_Panels[PlayerPrefsHelper.getActivePanel()].activeSelf)
            {
                panelCheck = false;
            }
        }

        // The low-money prompt survives only while panel 8 or 9 is open, so m_Panels needs at
        // least ten entries.
        if (!m_Panels[8].activeSelf && !m_Panels[9].activeSelf)
        {
            lowMoneyPrompt.SetActive(false);
        }
        if (m_Panels[0].activeSelf)
        {
            mainMenucounter++;
            // The camera pose and previous panel are set once per visit to the home panel, not
            // every frame.
            if (mainMenucounter == 1)
            {
                cam.localPosition = new Vector3(.38f, -.19f, -.15f);
                cam.localRotation = Quaternion.Euler(new Vector3(0, 58.4f, 0));
                PlayerPrefsHelper.SetPrevPanel(0);
            }
        }
        else
        {
            mainMenucounter = 0;
        }

        // While xpLevelUp is set, the level-up popup keeps fading in each frame.
        if (xpLevelUp)
        {
            XpLevelUp();
        }
    }
    /// <summary>
    /// The total delay before NextScene is 0.85 seconds of scaled time; fadePanel is raised after
    /// the first 0.1 seconds.
    /// </summary>
    IEnumerator ZoomandPan(GameObject target)
    {
        Debug.Log("ZoomandPan");
        initialTransform = target.transform;
        yield return new WaitForSeconds(0.1f);
        fadePanel = true;
        yield return new WaitForSeconds(.75f);
        NextScene();
    }
    /// <summary>
    /// The previous panel is stored before BackButton changes the index. CheckCurrentLevel runs at
    /// once, before the 0.5 second delay ends.
    /// </summary>
    public void Back()
    {
        PlayerPrefsHelper.SetPrevPanel(PlayerPrefsHelper.getActivePanel());
        backPressed = true;
        StartCoroutine(BackButton());
        CheckCurrentLevel();
    }

    public void NextScene()
    {
        Debug.Log("Next Scene");
        // One PlayAnimation coroutine is started per active panel. If several panels are active,
        // each stores its own index plus one, and the last one to finish wins.
        for (int i = 0; i < m_Panels.Length; i++)
        {
            if (m_Panels[i].activeSelf)
            {
                activeIndex = i;
                StartCoroutine(PlayAnimation(activeIndex));
            }
        }
        CheckCurrentLevel();
    }

    public void Settings()
    {
        m_Settings.SetActive(true);
    }
    public void Information()
    {
        m_info.SetActive(true);
    }
    private void OnApplicationPause(bool pause)
    {
        PlayerPrefsHelper.setIsLevelSelectBool(false);
    }
    /// <summary>
    /// Grade buttons map onto panels from index 3 on, so grade 0 opens panel 3.
    /// </summary>
    public void SpecificGrade(int index)
    {
        specificPanel(index + 3);
    }
    public void specificPanel(int index)
    {
        // Leaving panel 11 keeps the earlier previous panel, so a later return skips panel 11.
        if (PlayerPrefsHelper.getActivePanel() != 11)
            PlayerPrefsHelper.SetPrevPanel(PlayerPrefsHelper.getActivePanel());
        Debug.Log("<color=cyan>PREVIOUS PANEL" + PlayerPrefsHelper.GetPrevPanel() + "</color>");
        StartCoroutine(SpecificBack(index));
    }
    public void XpLevelUpClose()
    {
        m_XpLevelUp.SetActive(false);
    }
    public void freeModeOpen(int index)
    {
        isFreeMode = true;
        PlayerPrefsHelper.setMissionIndex(index);
    }
    /// <summary>
    /// The lerp factor is Time.deltaTime times 0.5, so alpha approaches 1 without reaching it. At
    /// 60 fps it closes about 0.8% of the gap each frame.
    /// </summary>
    void XpLevelUp()
    {
        m_XpLevelUp.SetActive(true);
        xpLevelUpCanvasGroup.alpha = Mathf.Lerp(xpLevelUpCanvasGroup.alpha, 1, Time.deltaTime * .5f);
    }
    /// <summary>
    /// Picks the level by XP band. The fill is XP divided by the band's upper bound, not progress
    /// inside the band. Example: 500 XP gives "Lv.2", "500/3500" and a fill of about 0.143.
    /// Negative XP matches no branch and leaves the texts unchanged.
    /// </summary>
    void CheckCurrentLevel()
    {
        float currentXp = PlayerPrefsHelper.getXPLevel();
        if (currentXp >= 0 && currentXp < 350)
        {
            LevelText.text = "Lv.1";
            xpLevelText.text = currentXp + "/" + 350;
            // currentXp is a float, so the division keeps its fraction instead of truncating to 0.
            xpBarFill.fillAmount = currentXp / 350;
        }
        else if (currentXp >= 350 && currentXp < 3500)
        {
            LevelText.text = "Lv.2";
            xpLevelText.text = currentXp + "/" + 3500;
            xpBarFill.fillAmount = currentXp / 3500;
        }
        else if (currentXp >= 3500 && currentXp < 9900)
        {
            LevelText.text = "Lv.3";
            xpLevelText.text = currentXp + "/" + 9900;
            xpBarFill.fillAmount = currentXp / 9900;
        }
        else if (currentXp >= 9900 && currentXp < 19500)
        {
            LevelText.text = "Lv.4";
            xpLevelText.text = currentXp + "/" + 19500;
            xpBarFill.fillAmount = currentXp / 19500;
        }
        else if (currentXp >= 19500 && currentXp < 32300)
        {
            LevelText.text = "Lv.5";
            xpLevelText.text = currentXp + "/" + 32300;
            xpBarFill.fillAmount = currentXp / 32300;
        }
        else if (currentXp >= 32300 && currentXp < 48300)
        {
            LevelText.text = "Lv.6";
            xpLevelText.text = currentXp + "/" + 48300;
            xpBarFill.fillAmount = currentXp / 48300;
        }
        else if (currentXp >= 48300 && currentXp < 67500)
        {
            LevelText.text = "Lv.7";
            xpLevelText.text = currentXp + "/" + 67500;
            xpBarFill.fillAmount = currentXp / 67500;
        }
        else if (currentXp >= 67500 && currentXp < 89900)
        {
            LevelText.text = "Lv.8";
            xpLevelText.text = currentXp + "/" + 89900;
            xpBarFill.fillAmount = currentXp / 89900;
        }
        else if (currentXp >= 89900)
        {
            LevelText.text = "Lv.9";
            xpLevelText.text = "MAXXED OUT";
            xpBarFill.fillAmount = 1;
        }
    }
    /// <summary>
    /// Shows only the grade object whose index equals the saved active grade and hides the others.
    /// </summary>
    void setGrade()
    {
        for (int i = 0; i < m_Grades.Length; i++)
        {
            if (i == PlayerPrefsHelper.getActiveGrade())
            {
                m_Grades[i].SetActive(true);
            }
            else
            {
                m_Grades[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Entry 0 is never touched because the loop starts at 1. Missions up to the saved index plus
    /// one are unlocked and later ones locked. Example: saved index 2 unlocks missions 1 to 3 and
    /// locks mission 4 onward.
    /// </summary>
    void SetMissionsLock()
    {
        Debug.Log("Setting Mission Lock");
        Debug.Log("COUNT :: " + MissionContainer.instance.allMissionsConfig.Count);
        for (int i = 1; i < MissionContainer.instance.allMissionsConfig.Count; i++)
        {
            MissionsObjectConfig m_MissionConfig = MissionContainer.instance.allMissionsConfig[i];
            Debug.Log("Index Outside :: " + PlayerPrefsHelper.getIndex());
            if (i > PlayerPrefsHelper.getIndex() + 1)
            {
                // Each mission is rewritten as a new config that copies every stored field and
                // changes only the leading lock flag.
                MissionContainer.instance.SaveData(i, new MissionsObjectConfig(false,
                    m_MissionConfig.isActive,
                    m_MissionConfig.Name,
                    m_MissionConfig.m_SinglePistonLand,
                    m_MissionConfig.m_Stunt,
                    m_MissionConfig.m_SinglePistonWater,
                    m_MissionConfig.m_Passenger,
                    m_MissionConfig.m_Cargo,
                    m_MissionConfig.m_Fighter,
                    m_MissionConfig.isObjective1,
                    m_MissionConfig.isObjective2,
                    m_MissionConfig.isObjective3,
                    m_MissionConfig.missionCounter,
                    m_MissionConfig.grade,
                    m_MissionConfig.objective1,
                    m_MissionConfig.objective2,
                    m_MissionConfig.objective3));
            }
            else if (i <= PlayerPrefsHelper.getIndex() + 1)
            {
                MissionContainer.instance.SaveData(i, new MissionsObjectConfig(true,
                    m_MissionConfig.isActive,
                    m_MissionConfig.Name,
                    m_MissionConfig.m_SinglePistonLand,
                    m_MissionConfig.m_Stunt,
                    m_MissionConfig.m_SinglePistonWater,
                    m_MissionConfig.m_Passenger,
                    m_MissionConfig.m_Cargo,
                    m_MissionConfig.m_Fighter,
                    m_MissionConfig.isObjective1,
                    m_MissionConfig.isObjective2,
                    m_MissionConfig.isObjective3,
                    m_MissionConfig.missionCounter,
                    m_MissionConfig.grade,
                    m_MissionConfig.objective1,
                    m_MissionConfig.objective2,
                    m_MissionConfig.objective3));
            }
        }
    }

    /// <summary>
    /// After 0.55 seconds, stores the next panel index and raises panelCheck; the visible swap
    /// happens in Update.
    /// </summary>
    IEnumerator PlayAnimation(int activeIndex)
    {
        Debug.Log("Play Animation");
        yield return new WaitForSeconds(.55f);
        PlayerPrefsHelper.setActivePanel((activeIndex + 1));
        panelCheck = true;
    }
    /// <summary>
    /// After 0.5 seconds, hides the active panel and shows the one before it, requiring an active
    /// index of at least 1. The loop only moves upward, so the newly shown lower panel is not
    /// revisited and the menu steps back once.
    /// </summary>
    IEnumerator BackButton()
    {
        yield return new WaitForSeconds(.5f);
        for (int i = 0; i < m_Panels.Length; i++)
        {
            if (m_Panels[i].activeSelf)
            {
                int tempIndex = i;
                m_Panels[tempIndex].SetActive(false);
                m_Panels[tempIndex - 1].SetActive(true);
                PlayerPrefsHelper.setActivePanel(tempIndex - 1);
            }
        }
    }
    /// <summary>
    /// After 0.5 seconds, shows exactly the panel at index and hides every other one. An index
    /// outside m_Panels hides all panels and leaves the saved index unchanged.
    /// </summary>
    IEnumerator SpecificBack(int index)
    {
        yield return new WaitForSeconds(.5f);
        for (int i = 0; i < m_Panels.Length; i++)
        {
            if (i != index)
            {
                m_Panels[i].SetActive(false);
            }
            else
            {
                m_Panels[i].SetActive(true);
                PlayerPrefsHelper.setActivePanel(index);
            }
        }
    }
    /// <summary>
    /// Gold is the currency behind the diamond widgets. Each branch shows a signed amount, sets the
    /// animator's "istrue" bool, saves the new balance and refreshes both texts. Example: 300 coins
    /// with amount 50 and reduce true shows "-50" and saves 250.
    /// </summary>
    public void updateTopBar(int amount, bool isDiamondtrue, bool reduce)
    {
        if (isDiamondtrue && reduce)
        {
            diamondText.text = "-" + amount;
            _animatorDiamond.SetBool("istrue", true);
            Debug.Log("<color=red>amount :: " + amount + "</color>");
            PlayerPrefsHelper.SetGold(PlayerPrefsHelper.GetGold() - amount);
            m_Gold.text = string.Empty + PlayerPrefsHelper.GetGold();
            topBarDiamondText.text = string.Empty + PlayerPrefsHelper.GetGold();
        }
        else if (!isDiamondtrue && reduce)
        {
            _animatorCoins.SetBool("istrue", true);
            coinText.text = "-" + amount;
            PlayerPrefsHelper.SetCoins(PlayerPrefsHelper.GetCoins() - amount);
            m_Coins.text = string.Empty + PlayerPrefsHelper.GetCoins();
            topBarCoinText.text = string.Empty + PlayerPrefsHelper.GetCoins();
        }
        else if (isDiamondtrue && !reduce)
        {
            diamondText.text = "+" + amount;
            _animatorDiamond.SetBool("istrue", true);
            PlayerPrefsHelper.SetGold(PlayerPrefsHelper.GetGold() + amount);
            m_Gold.text = string.Empty + PlayerPrefsHelper.GetGold();
            topBarDiamondText.text = string.Empty + PlayerPrefsHelper.GetGold();
        }
        else if (!isDiamondtrue && !reduce)
        {
            _animatorCoins.SetBool("istrue", true);
            coinText.text = "+" + amount;
            PlayerPrefsHelper.SetCoins(PlayerPrefsHelper.GetCoins() + amount);
            m_Coins.text = string.Empty + PlayerPrefsHelper.GetCoins();
            topBarCoinText.text = string.Empty + PlayerPrefsHelper.GetCoins();
        }
    }
    /// <summary>
    /// The purchase result object does the unlocking; this only forwards the button press.
    /// </summary>
    public void unlockFullGame()
    {
        InAppPurchaseResult.instance._Unlock_All_Planes();
    }
}
