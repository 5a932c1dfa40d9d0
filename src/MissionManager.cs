/*
 * Runs the mission-selection screen for one grade. It gathers the MissionConfig items from the
 * scroll content, picks and highlights a current mission, and scrolls the content until the chosen
 * item sits near screen centre. It also fades the summary and pilot panels in and out. OnEnable
 * rebuilds allConfig and schedules Setup, which walks the unlocked missions to choose a default. A
 * tap goes through SetCurrentConfig, which saves the choice in PlayerPrefsHelper before Selection
 * reads it back. SetColorTheme sets the isGrade flags that every per-grade save and lookup
 * branches on, so it has to run before them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionManager : MonoBehaviour {

	public GameObject m_GradeManager;
	public GameObject m_GradeImage;
	public GameObject m_GradeText;
	public Text m_MissionName;
	public GameObject m_MissionSummary;
	public GameObject m_PilotImage;
	/// <summary>
	/// Pixels the content moves each frame while recentring; this step is not scaled by frame time.
	/// </summary>
	public float m_TransitionSpeed;
	public Text m_Test;

	[Header("Top Bar Fields")]
	public Text m_Coins;
	public Text m_Gold;

	[Header ("Auto-Aligning")]
	public RectTransform[] m_ContentCenterPosition;
	public RectTransform m_CenterPoint;
	public RectTransform m_ContentPosition;

	[Header ("Missions")]
	public MissionContainer m_MissionContainer;

	[Header ("Mission Effect")]
	public GradeEffects[] m_MissionEffect;

	[Header ("Mission Objectives")]
	public Text[] m_MissionObjectives;
	public string[] m_MissionObjectiveString;

	public MissionConfig currentConfig;

	public List<MissionConfig> allConfig = new List<MissionConfig> ();
	private GradeManager gradeManager;
	private Image gradeImage;
	private Text gradeText;

	/// <summary>
	/// Static reference set in Awake, so other scripts can reach whichever instance woke last.
	/// </summary>
	public static MissionManager instance;
	/// <summary>
	/// Index into m_ContentCenterPosition of the item that Update recentres on; it is taken from a
	/// config's positionInGrade, so it must stay inside that array.
	/// </summary>
	public int selectedTarget;
	private Transform targetChild;
	private Transform prevActive;
	private bool isSelected = false;
	private bool unloadMissionSummary = false;
	private bool loadMissionSummary = false;
	private CanvasGroup missionSummaryCanvasGroup;
	private CanvasGroup pilotAlpha;
	private int isNotSelected = 0;

	[HeaderAttribute("Mission Specs")]
	public GameObject nextButton;
	public GameObject missionName;
	public GameObject missionObjectives;
	public GameObject stars;

	void Awake () {
		// Components are cached once here, so every referenced object must have the expected
		// component before the first enable.
		instance = this;
		gradeManager = m_GradeManager.GetComponent<GradeManager> ();
		gradeImage = m_GradeImage.GetComponent<Image> ();
		gradeText = m_GradeText.GetComponent<Text> ();
		missionSummaryCanvasGroup = m_MissionSummary.GetComponent<CanvasGroup> ();
		pilotAlpha = m_PilotImage.GetComponent<CanvasGroup> ();
	}

	void OnEnable ()
	{
		m_Coins.text = PlayerPrefsHelper.GetCoins ().ToString ();
		m_Gold.text = PlayerPrefsHelper.GetGold ().ToString ();
		// Starts the fade-in and cancels any fade-out still running, so the two flags never fight
		// when the screen is reopened.
		loadMissionSummary = true;
		unloadMissionSummary = false;
		SetColorTheme ();
		counter = 0;
		allConfig.Clear ();
		contentLerpPosition = true;

		// Both checks run in turn, so one active panel among 0, 8, 9 and 10 lets the second block
		// switch the scene back on; the aeroplanes and environment stay off only when all four
		// panels are inactive.
		if (!MainMenuManager.instance.m_Panels[0].activeSelf || !MainMenuManager.instance.m_Panels[9].activeSelf
		    || !MainMenuManager.instance.m_Panels[10].activeSelf || !MainMenuManager.instance.m_Panels[8].activeSelf) {
			MainMenuManager.instance.m_Aeroplanes.SetActive (false);
			MainMenuManager.instance.m_Environment.SetActive (false);
			MainMenuManager.instance.wayPointTracker.enabled = false;
			MainMenuManager.instance.propellerRotator.enabled = false;
		}

		if (MainMenuManager.instance.m_Panels [0].activeSelf || MainMenuManager.instance.m_Panels [9].activeSelf
		    || MainMenuManager.instance.m_Panels [10].activeSelf || MainMenuManager.instance.m_Panels [8].activeSelf) {
			MainMenuManager.instance.m_Aeroplanes.SetActive (true);
			MainMenuManager.instance.m_Environment.SetActive (true);
			MainMenuManager.instance.wayPointTracker.enabled = true;
			MainMenuManager.instance.propellerRotator.enabled = true;
		}

		// Rebuilt from scratch on each enable, after the Clear above, so duplicates never pile up
		// and list positions match m_ContentCenterPosition.
		for (int i = 0; i < m_ContentCenterPosition.Length; i++) {
			allConfig.Add (m_ContentCenterPosition [i].gameObject.GetComponent<MissionConfig> ());
		}

		// Setup runs 0.05 s later, and by then SetColorTheme, called earlier in this method, has
		// already set the grade flags it branches on.
		Invoke ("Setup", 0.05f);
	}

	/// <summary>
	/// Frames counted since the last enable; OnEnable resets it to 0.
	/// </summary>
	int counter = 0;
	/// <summary>
	/// Position within the grade of the mission shown as chosen; Next saves it, and Update reads it
	/// on frame 9.
	/// </summary>
	int missionSelectedNumber;

	void Update () {
		
		counter++;
		// For the first nine frames after an enable, the theme and label are refreshed each frame.
		// For example, active grade 2 turns the image green and shows "GRADE 3".
		if (counter < 10) {
			SetColorTheme ();
			gradeText.text = "GRADE " + (PlayerPrefsHelper.getActiveGrade () + 1);
			// On the ninth frame only item 0 may stay selected, and only when
			// missionSelectedNumber is 0; otherwise every item is cleared.
			if (counter == 9) {
				for (int i = 0; i < allConfig.Count; i++) {
					if (i == 0 && missionSelectedNumber == 0) {
						allConfig [i].isSelected = true;
					} else {
						allConfig [i].isSelected = false;
					}
				}
			}
		}

		// Fade-in takes about 1/15 s for the summary (rate 15 per second) and 1/10 s for the pilot
		// (rate 10 per second); it stops once both reach full alpha.
		if (loadMissionSummary) {
			if (missionSummaryCanvasGroup.alpha <= 1) {
				missionSummaryCanvasGroup.alpha += Time.deltaTime * 10 * 1.5f;
				pilotAlpha.alpha += Time.deltaTime * 10 * 1f;
			}
			if (missionSummaryCanvasGroup.alpha >= 1 && pilotAlpha.alpha >= 1) {
				loadMissionSummary = false;
			}
		}
		// Fade-out mirrors the fade-in rates and stops when both alphas reach 0.
		if (unloadMissionSummary) {
			if (missionSummaryCanvasGroup.alpha >= 0) {
				missionSummaryCanvasGroup.alpha -= Time.deltaTime * 10 * 1.5f;
				pilotAlpha.alpha -= Time.deltaTime * 10 * 1f;
			}
			if (missionSummaryCanvasGroup.alpha <= 0 && pilotAlpha.alpha <= 0) {
				unloadMissionSummary = false;
			}
		}

		// While the top bar is closing, every frame flags each effect to exit and restarts the
		// fade-out.
		if (TopBarEffectFlash.isClosing) {
			for (int i = 0; i < m_MissionEffect.Length; i++) {
				m_MissionEffect [i].exitCheck = true;
			}
			unloadMissionSummary = true;
		}

		// Nudges the content one step per frame until the target's x lies within 30 px of the
		// screen centre. With a 1920 px screen, integer division gives 960, so it stops once x is
		// between 930 and 990.
		if (contentLerpPosition) {
			moveTimer += Time.deltaTime;
			// An item right of centre pulls the content left, and one left of centre pushes it
			// right; y is set to 100 each step.
			if (m_ContentCenterPosition [selectedTarget].position.x > Screen.width / 2 + 30) {
				m_ContentPosition.anchoredPosition = new Vector2 (m_ContentPosition.anchoredPosition.x - m_TransitionSpeed, 100f);
			} else if (m_ContentCenterPosition [selectedTarget].position.x < Screen.width / 2 - 30) {
				m_ContentPosition.anchoredPosition = new Vector2 (m_ContentPosition.anchoredPosition.x + m_TransitionSpeed, 100f);
			} else {
				contentLerpPosition = false;
			}
		}
	}

	void OnDisable ()
	{
		// Clears every selection highlight, so no item comes back marked the next time the screen
		// opens.
		for (int i = 0; i < allConfig.Count; i++) {
			allConfig [i].isSelected = false;
		}
	}

	//Back button
	public void Back ()
	{
		// The isGrade flags still hold the grade from the last SetColorTheme call, so the save
		// below goes to the grade being left even though the active grade is reset to 0 first.
		PlayerPrefsHelper.setActiveGrade (0);
		// The saved offset is what SetContentPosition restores later.
		PlayerPrefsHelper.setXPos (m_ContentPosition.anchoredPosition.x);
		if (isGrade1) {
			PlayerPrefsHelper.setGrade1LastMission (currentConfig.positionInGrade);
		} else if (isGrade2) {
			PlayerPrefsHelper.setGrade2LastMission (currentConfig.positionInGrade);
		} else if (isGrade3) {
			PlayerPrefsHelper.setGrade3LastMission (currentConfig.positionInGrade);
		} else if (isGrade4) {
			PlayerPrefsHelper.setGrade4LastMission (currentConfig.positionInGrade);
		} else if (isGrade5) {
			PlayerPrefsHelper.setGrade5LastMission (currentConfig.positionInGrade);
		}

		if (isGrade1) {
			Debug.Log ("Last Mission in Grade 1 :: " + PlayerPrefsHelper.getLastMissionPlayedGrade1 ());
		} else if (isGrade2) {
			Debug.Log ("Last Mission in Grade 2 :: " + PlayerPrefsHelper.getLastMissionPlayedGrade2 ());
		} else if (isGrade3) {
			Debug.Log ("Last Mission in Grade 3 :: " + PlayerPrefsHelper.getLastMissionPlayedGrade3 ());
		} else if (isGrade4) {
			Debug.Log ("Last Mission in Grade 3 :: " + PlayerPrefsHelper.getLastMissionPlayedGrade4 ());
		}else if (isGrade5) {
			Debug.Log ("Last Mission in Grade 3 :: " + PlayerPrefsHelper.getLastMissionPlayedGrade5 ());
		}
		for (int i = 0; i < allConfig.Count; i++) {
			allConfig [i].isSelected = false;
		}
	}

	//Function to get current configuration from mission script
	public void SetCurrentConfig(MissionConfig config){
		// The choice is written before Selection runs, because Selection finds the item to
		// highlight by reading this stored value back.
		if (isGrade1) {
			PlayerPrefsHelper.setGrade1LastMission (config.positionInGrade);
		} else if (isGrade2) {
			PlayerPrefsHelper.setGrade2LastMission (config.positionInGrade);
		} else if (isGrade3) {
			PlayerPrefsHelper.setGrade3LastMission (config.positionInGrade);
		} else if (isGrade4) {
			PlayerPrefsHelper.setGrade4LastMission (config.positionInGrade);
		} else if (isGrade5) {
			PlayerPrefsHelper.setGrade5LastMission (config.positionInGrade);
		}
		currentConfig = config;
		selectedTarget = config.positionInGrade;
		// Selection changes nothing beyond deselecting unless this flag is true.
		isSelected = true;
		Selection (config);
	}

	public void Next ()
	{
			// The offset is saved before the early return below, so it is kept on both paths.
			PlayerPrefsHelper.setXPos (m_ContentPosition.anchoredPosition.x);

		// When the stored current mission is 1, it sets aeroplane 4 and the tutorial flag, then
		// loads scene 2 and skips the per-grade save.
		if (PlayerPrefsHelper.getCurrentMission () == 1) {
			Debug.Log ("In CURRENT MISSSION KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK");
			PlayerPrefsHelper.setCurrentMission (1);
			PlayerPrefsHelper.setAeroplane(4);
			PlayerPrefsHelper.setMenuTutorialVisit(true);
			GameManager._instance.LoadScene(2);
			return;
		}

			// On any other mission it only records missionSelectedNumber for the grade and clears
			// the highlights; no scene is loaded here.
			if (isGrade1) {
				PlayerPrefsHelper.setGrade1LastMission (missionSelectedNumber);
			} else if (isGrade2) {
				PlayerPrefsHelper.setGrade2LastMission (missionSelectedNumber);
			} else if (isGrade3) {
				PlayerPrefsHelper.setGrade3LastMission (missionSelectedNumber);
			} else if (isGrade4) {
				PlayerPrefsHelper.setGrade4LastMission (missionSelectedNumber);
			} else if (isGrade5) {
				PlayerPrefsHelper.setGrade5LastMission (missionSelectedNumber);
			}
			for (int i = 0; i < allConfig.Count; i++) {
				allConfig [i].isSelected = false;
			}
	}

	void Setup ()
	{
		// Active grades outside 0 to 4 leave every flag false, so no default mission is chosen.
		if (isGrade1) {
			Debug.Log ("Grade 1");
			SetupSelection ();
		} else if (isGrade2) {
			Debug.Log ("Grade 2");
			SetupSelection ();
		} else if (isGrade3) {
			Debug.Log ("Grade 3");
			SetupSelection ();
		} else if (isGrade4) {
			Debug.Log ("Grade 4");
			SetupSelection ();
		} else if (isGrade5) {
			Debug.Log ("Grade 5");
			SetupSelection ();
		}
	}

	/// <summary>
	/// Walks missions in order and keeps the last consecutive unlocked one as current; the first
	/// locked mission stops the walk, so currentConfig, which Back saves, ends on an unlocked one.
	/// The stored current mission is the index plus one.
	/// </summary>
	void SetupSelection ()
	{
		// Both branches choose the same mission, but only a first main-menu visit
		// (mainMenuOpenCounter 0) also stores it as the grade's last mission.
		if (GameManager._instance.mainMenuOpenCounter == 0) {
			for (int i = 0; i < allConfig.Count; i++) {
				Debug.Log ("<color=red> selected target :: " + selectedTarget + "</color>");
				allConfig [i].Deselection ();
				int selectedIndex = allConfig [i].index;
				// Example: if the items map to missions 3, 4 and 5 and only 3 and 4 are unlocked,
				// the walk ends on 4, stores index 4 and current mission 5. If the first mission
				// is locked, currentConfig and selectedTarget keep their old values.
				if (MissionContainer.instance.allMissionsConfig [selectedIndex].isUnlocked) {
					currentConfig = allConfig [i];
					selectedTarget = currentConfig.positionInGrade;
					PlayerPrefsHelper.setMissionIndex (selectedIndex);
					PlayerPrefsHelper.setCurrentMission (selectedIndex + 1);
					missionSelectedNumber = selectedTarget;
					Debug.Log ("<color=yellow> selected target :: " + selectedTarget + "</color>");
					Debug.Log ("<color=green> mission index :: " + PlayerPrefsHelper.getMissionIndex () + "</color>");
					Debug.Log ("<color=red> mission index :: " + PlayerPrefsHelper.getCurrentMission () + "</color>");
					if (isGrade1) {
						PlayerPrefsHelper.setGrade1LastMission (currentConfig.positionInGrade);
					} else if (isGrade2) {
						PlayerPrefsHelper.setGrade2LastMission (currentConfig.positionInGrade);
					} else if (isGrade3) {
						PlayerPrefsHelper.setGrade3LastMission (currentConfig.positionInGrade);
					} else if (isGrade4) {
						PlayerPrefsHelper.setGrade4LastMission (currentConfig.positionInGrade);
					} else if (isGrade5) {
						PlayerPrefsHelper.setGrade5LastMission (currentConfig.positionInGrade);
					}
				} else {
					Debug.Log ("<color=red> break </color>");
					// Items after the first locked one are never deselected by this walk.
					break;
				}
			}
		} else {
			for (int i = 0; i < allConfig.Count; i++) {
				Debug.Log ("<color=red> selected target :: " + selectedTarget + "</color>");
				allConfig [i].Deselection ();
				int selectedIndex = allConfig [i].index;
				if (MissionContainer.instance.allMissionsConfig [selectedIndex].isUnlocked) {
					currentConfig = allConfig [i];
					selectedTarget = currentConfig.positionInGrade;
					PlayerPrefsHelper.setMissionIndex (selectedIndex);
					PlayerPrefsHelper.setCurrentMission (selectedIndex + 1);
					missionSelectedNumber = selectedTarget;
					Debug.Log ("<color=yellow> selected target :: " + selectedTarget + "</color>");
					Debug.Log ("<color=green> mission index :: " + PlayerPrefsHelper.getMissionIndex () + "</color>");
					Debug.Log ("<color=red> mission index :: " + PlayerPrefsHelper.getCurrentMission () + "</color>");
				} else {
					break;
				}
			}
		}
	}

	/// <summary>
	/// Clears every item first, then, once a mission has been picked, highlights the item whose
	/// list position equals the stored last mission for the active grade.
	/// </summary>
	public void Selection (MissionConfig target)
	{
		for (int i = 0; i < allConfig.Count; i++) {
			Debug.Log ("Setting False at Index " + i + " in Mission Manager");
			allConfig [i].Deselection ();
		}
		if (isSelected) {
			// Restarts the recentring in Update toward the new selectedTarget.
			contentLerpPosition = true;
			SetMissionIndex (currentConfig.index);
			for (int i = 0; i < allConfig.Count; i++) {
				if (isGrade1) {
					// A match needs positionInGrade to equal the item's index in allConfig; when
					// they differ, no item is highlighted.
					if (i != PlayerPrefsHelper.getLastMissionPlayedGrade1 ()) {
						allConfig [i].isSelected = false;
					} else {
						allConfig [i].isSelected = true;
						missionSelectedNumber = i;
						PlayerPrefsHelper.setGrade1LastMission (currentConfig.positionInGrade);
					}
				}
				if (isGrade2) {
					if (i != PlayerPrefsHelper.getLastMissionPlayedGrade2 ()) {
						allConfig [i].isSelected = false;
					} else {
						PlayerPrefsHelper.setGrade2LastMission (currentConfig.positionInGrade);
						allConfig [i].isSelected = true;
						missionSelectedNumber = i;
					}
				}
				if (isGrade3) {
					if (i != PlayerPrefsHelper.getLastMissionPlayedGrade3 ()) {
						allConfig [i].isSelected = false;
					} else {
						allConfig [i].isSelected = true;
						missionSelectedNumber = i;
						PlayerPrefsHelper.setGrade3LastMission (currentConfig.positionInGrade);
					}
				}
				if (isGrade4) {
					if (i != PlayerPrefsHelper.getLastMissionPlayedGrade4 ()) {
						allConfig [i].isSelected = false;
					} else {
						allConfig [i].isSelected = true;
						missionSelectedNumber = i;
						PlayerPrefsHelper.setGrade4LastMission (currentConfig.positionInGrade);
					}
				}
				if (isGrade5) {
					if (i != PlayerPrefsHelper.getLastMissionPlayedGrade5 ()) {
						allConfig [i].isSelected = false;
					} else {
						allConfig [i].isSelected = true;
						missionSelectedNumber = i;
						PlayerPrefsHelper.setGrade5LastMission (currentConfig.positionInGrade);
					}
				}
			}
		}
	}

	/// <summary>
	/// Restores the x offset saved by Back or Next, with y fixed at 164.
	/// </summary>
	void SetContentPosition ()
	{
		m_ContentPosition.anchoredPosition = new Vector2 (PlayerPrefsHelper.getXPos (), 164f);
	}

	public void SetMission (int Mission)
	{
		PlayerPrefsHelper.setCurrentMission (Mission);
	}

	public void SetMissionIndex (int Index)
	{
		PlayerPrefsHelper.setMissionIndex (Index);
	}

	/// <summary>
	/// Exactly one flag ends up true for active grades 0 to 4. Any other value clears them all and
	/// leaves the image colour unchanged, so every per-grade branch is skipped.
	/// </summary>
	void SetColorTheme ()
	{
		isGrade1 = false;
		isGrade2 = false;
		isGrade3 = false;
		isGrade4 = false;
		isGrade5 = false;
		switch (PlayerPrefsHelper.getActiveGrade ()) {
		case 0:
			gradeImage.color = new Color32 (33, 150, 243, 255);
			isGrade1 = true;
			break;
		case 1:
			gradeImage.color = new Color32 (244, 141, 2, 255);
			isGrade2 = true;
			break;
		case 2:
			gradeImage.color = new Color32 (85, 157, 57, 255);
			isGrade3 = true;
			break;
		case 3:
			gradeImage.color = new Color32 (255, 58, 59, 255);
			isGrade4 = true;
			break;
		case 4:
			gradeImage.color = new Color32 (161, 76, 159, 255);
			isGrade5 = true;
			break;
		}
	}

	/// <summary>
	/// Shows the next button together with the mission name, objectives and stars.
	/// </summary>
	public void NextButtonDisplay ()
	{
		nextButton.SetActive (true);
		missionName.SetActive (true);
		missionObjectives.SetActive (true);
		stars.SetActive (true);
	}

	private float distance;
	private float moveTimer;
	private float xPosLerp;
	private bool contentLerpPosition;
	/// <summary>
	/// Set only by SetColorTheme, which clears all five before setting one.
	/// </summary>
	private bool isGrade1;
	private bool isGrade2;
	private bool isGrade3;
	private bool isGrade4;
	private bool isGrade5;
}
