/*
 * Drives one mission button in a grade's mission-select list. OnEnable fetches this button's
 * MissionsObjectConfig from MissionContainer by index and schedules SetMissionData, which paints
 * the label, stars or lock 0.15 s later. For unlocked missions only, it also writes the config
 * back with this component's objective strings and starts Setup, which auto-selects the button
 * that matches saved progress. The selection itself runs 0.15 s later in InvokeSelection, which
 * highlights the button, fills the description texts and saves the chosen mission through
 * PlayerPrefsHelper. Update and OnDisable undo the highlight through Deselection, which leaves
 * alone the button matching MissionManager's selectedTarget.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionConfig : MonoBehaviour
{
    public MissionsObjectConfig config;
    public string Objective1;
    public string Objective2;
    public string Objective3;
    public string missionName;
    public GameObject m_LevelSelected;
    public GameObject m_LevelUnselected;
    public Text missionNameUI;
    public Text missionNameOut;

    public Text Objective1Text;
    public Text Objective2Text;
    public Text Objective3Text;
    public Text m_LevelText;

    [SerializeField]
    private StarsScript stars;

    public int index;

    /// <summary>
    /// Each Awake overwrites this, so it refers to whichever MissionConfig woke last.
    /// </summary>
    public static MissionConfig instance;
    public bool isSelected;
    public int positionInGrade;
    public int grade;
    /// <summary>
    /// Frames spent unselected since the last reset; Update only deselects while it is at most 10.
    /// </summary>
    [HideInInspector]
    public int counter;

    private void Awake()
    {
        instance = this;
    }

    public void OnEnable()
    {
        // Scheduled before config is read below, but it runs later and so sees the fetched config.
        // It also runs for locked missions, which return early below.
        Invoke("SetMissionData", 0.15f);
        isSelected = false;
        counter = 0;
        config = MissionContainer.instance.allMissionsConfig[index];
        // Locked missions stop here: no progress-based auto-select and no write-back, only the
        // lock display from the invoked SetMissionData.
        if (!config.isUnlocked) return;
        Debug.Log("Hello");
        StartCoroutine(Setup(0.5f));
        // Rebuilds the stored config from its current fields plus this component's Objective1 to
        // Objective3 strings.
        MissionContainer.instance.SaveData(index, new MissionsObjectConfig(config.isUnlocked,
                                                                            config.isActive,
                                                                            config.Name,
                                                                            config.m_SinglePistonLand,
                                                                            config.m_Stunt,
                                                                            config.m_SinglePistonWater,
                                                                            config.m_Passenger,
                                                                            config.m_Cargo,
                                                                            config.m_Fighter,
                                                                            config.isObjective1,
                                                                            config.isObjective2,
                                                                            config.isObjective3,
                                                                            config.missionCounter,
                                                                            config.grade,
                                                                            Objective1,
                                                                            Objective2,
                                                                            Objective3));
    }

    void Update()
    {
        // While unselected, Deselection runs for ten frames after each reset. E.g. after
        // UnSelected, the counter that InvokeSelection left at 0 counts 1 to 10 and the look is
        // reset on each of those frames; after that Update stops touching the button.
        if (!isSelected)
        {
            counter++;
            if (counter <= 10)
            {
                Deselection();
            }
        }
    }


    public void Deselection()
    {
        // The button that MissionManager currently targets keeps its highlight even when
        // deselection is asked for.
        if (positionInGrade == MissionManager.instance.selectedTarget) return;
        Debug.Log("Deselection at ::" + index);
        m_LevelText.color = new Color32(255, 255, 255, 255);
        m_LevelSelected.SetActive(false);
        m_LevelUnselected.SetActive(true);
        transform.localScale = new Vector3(1, 1, 1);
        missionNameUI.color = new Color32(171, 171, 171, 255);
        missionNameUI.fontStyle = FontStyle.Italic;
    }

    private void MissionDescUpdate()
    {
        missionNameOut.fontStyle = FontStyle.Normal;
        missionNameOut.text = missionName;
        Objective1Text.text = Objective1;
        Objective2Text.text = Objective2;
        Objective3Text.text = Objective3;
        m_LevelSelected.SetActive(true);
        m_LevelText.color = new Color32(0, 0, 0, 255);
        m_LevelUnselected.SetActive(false);
    }

    public void SetMissionData()
    {
        Debug.Log("Setting mission Data");
        m_LevelText.text = config.Name;
        m_LevelText.fontStyle = FontStyle.Normal;
        missionNameUI.text = missionName;
        if (config.isUnlocked)
        {
            // Stars are re-shown and reset to the disabled sprite first, so a repeat call or a
            // button that was locked before does not keep old sprites.
            gameObject.GetComponent<Button>().interactable = true;
            stars.Star1.gameObject.SetActive(true);
            stars.Star2.gameObject.SetActive(true);
            stars.Star3.gameObject.SetActive(true);
            stars.Star1.sprite = stars.m_DisabledStar;
            stars.Star2.sprite = stars.m_DisabledStar;
            stars.Star3.sprite = stars.m_DisabledStar;
            Debug.Log("isSelected for ::" + gameObject.name + " :: " + isSelected);
            // A button that is already selected gets its description refreshed and a new Selection
            // scheduled.
            if (isSelected)
            {
                MissionDescUpdate();
                Selection();
            }
            // Star 1 needs objective 1, star 2 needs either of objectives 2 and 3, and star 3
            // needs both. E.g. objectives 1 and 3 light stars 1 and 2 only.
            if (config.isObjective1)
                stars.Star1.sprite = stars.m_ActiveStar;
            if (config.isObjective2 || config.isObjective3)
                stars.Star2.sprite = stars.m_ActiveStar;
            if (config.isObjective3 && config.isObjective2)
                stars.Star3.sprite = stars.m_ActiveStar;
        }
        else
        {
            Debug.Log("else is unlocked on   " + MissionContainer.instance.allMissionsConfig[index].isUnlocked);
            // Locked buttons can't be clicked; the outer stars are hidden and the middle slot
            // shows the lock sprite.
            gameObject.GetComponent<Button>().interactable = false;
            stars.Star1.gameObject.SetActive(false);
            stars.Star2.sprite = stars.Lock;
            stars.Star3.gameObject.SetActive(false);
        }
    }

    public void Selection()
    {
        // Deferred by 0.15 s through Invoke by name, so the string must stay equal to
        // InvokeSelection's name.
        Invoke("InvokeSelection", 0.15f);
    }

    public void UnSelected()
    {
        // Only clears the flag; Update then restores the unselected look over the next frames.
        isSelected = false;
    }

    private void OnDisable()
    {
        Debug.Log("OnDisable is Called");
        // Clearing the flag and deselecting here means a re-enabled button starts unhighlighted,
        // unless it is MissionManager's selected target.
        isSelected = false;
        Deselection();
    }

    void InvokeSelection()
    {
        Debug.Log("Selection is Called");
        MissionDescUpdate();
        transform.localScale = new Vector3(1.05f, 1.05f, 1);
        missionNameUI.text = missionName;
        missionNameUI.fontStyle = FontStyle.BoldAndItalic;
        missionNameUI.color = new Color32(223, 172, 36, 255);
        m_LevelSelected.SetActive(true);
        m_LevelUnselected.SetActive(false);
        // Setting isSelected and zeroing counter stop Update's deselection until UnSelected or
        // OnDisable clears the flag.
        isSelected = true;
        counter = 0;
        // Persists the chosen mission's index and name through PlayerPrefsHelper before
        // MissionManager refreshes its next button.
        PlayerPrefsHelper.setMissionLockIndex(index);
        PlayerPrefsHelper.setCurrentMissionName(missionName);
        MissionManager.instance.NextButtonDisplay();
        Debug.Log("Mission Lock Index :: " + PlayerPrefsHelper.getMissionLockIndex());
        Debug.Log("PlayerPrfs :: " + PlayerPrefsHelper.getCurrentMissionName());
    }

    public IEnumerator Setup(float time)
    {
        Debug.Log("<color=green> Setup Happening </color>");
        yield return new WaitForSeconds(time);
        // Grades here run 1 to 5. With mainMenuOpenCounter at 0, the button at the last played
        // position of its grade is selected; otherwise the one after it is, e.g. grade 2 with last
        // played 3 selects position 4. Any other grade value selects nothing.
        if (GameManager._instance.mainMenuOpenCounter == 0)
        {
            if (grade == 1)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade1() == positionInGrade)
                {
                    Debug.Log("Grade1");
                    SetMissionData();
                    Selection();
                }
            }
            else if (grade == 2)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade2() == positionInGrade)
                {
                    Debug.Log("Grade2");
                    SetMissionData();
                    Selection();
                }
            }
            else if (grade == 3)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade3() == positionInGrade)
                {
                    Debug.Log("Grade3");
                    SetMissionData();
                    Selection();
                }
            }
            else if (grade == 4)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade4() == positionInGrade)
                {
                    Debug.Log("Grade4");
                    SetMissionData();
                    Selection();
                }
            }
            else if (grade == 5)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade5() == positionInGrade)
                {
                    Debug.Log("Grade5");
                    SetMissionData();
                    Selection();
                }
            }
        }
        else
        {
            if (grade == 1)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade1() + 1 == positionInGrade)
                {
                    Debug.Log("Grade1");
                    SetMissionData();
                    Selection();
                }
            }
            else if (grade == 2)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade2() + 1 == positionInGrade)
                {
                    Debug.Log("Grade2");
                    SetMissionData();
                    Selection();
                }
            }
            else if (grade == 3)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade3() + 1 == positionInGrade)
                {
                    Debug.Log("Grade3");
                    SetMissionData();
                    Selection();
                }
            }
            else if (grade == 4)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade4() + 1 == positionInGrade)
                {
                    Debug.Log("Grade4");
                    SetMissionData();
                    Selection();
                }
            }
            else if (grade == 5)
            {
                if (PlayerPrefsHelper.getLastMissionPlayedGrade5() + 1 == positionInGrade)
                {
                    Debug.Log("Grade5");
                    SetMissionData();
                    Selection();
                }
            }
        }
    }
}
