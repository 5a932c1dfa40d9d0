/*
 * Runs the mode-selection menu. Pressing a button named for a mode plays that mode's animator flag
 * for half a second, then asks MainMenuManager for the next scene. OnEnable refreshes the coin and
 * gold counts and toggles the 3D scene from the same panel checks that MissionManager uses. Update
 * watches MainMenuManager's backPressed flag: it restores every element to full visibility, then
 * clears the flag so this happens only once per press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ModeManager : MonoBehaviour {

	public GameObject m_MainMenuManager;

	[Header("Top Bar Fields")]
	public UnityEngine.UI.Text m_Coins;
	public UnityEngine.UI.Text m_Gold;

	MainMenuManager mainMenuManager;
	public GameObject[] Elements;
	Animator animatorController;
	public GameObject centerButton;
	public Vector3[] startTrans;
	TopBarEffectFlash topBarEffectFlash;
	public GradeEffects[] m_ModeEffects;
	public GameObject shortTask;

	void Awake ()
	{
		mainMenuManager = m_MainMenuManager.GetComponent<MainMenuManager> ();
		animatorController = GetComponentInParent<Animator> ();
		// Each element's local position is captured once, at wake, before any animation moves it.
		startTrans = new Vector3[Elements.Length];
		for (int i = 0; i < Elements.Length; i++) {
			startTrans [i] = Elements [i].transform.localPosition;	
		}
	}

	void OnEnable ()
	{
		m_Coins.text = PlayerPrefsHelper.GetCoins ().ToString ();
		m_Gold.text = PlayerPrefsHelper.GetGold ().ToString ();
		// The aeroplanes stay hidden only when panels 0, 8, 9 and 10 are all inactive; one active
		// panel lets the second block turn them back on.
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
	}

	void Update ()
	{
		// Each element needs a CanvasGroup, and this object needs one in a parent, or the alpha
		// resets below fail.
		if (mainMenuManager.backPressed == true) {
			for (int i = 0; i < Elements.Length; i++) {
				print ("Elements Name :: " + Elements [i].name);
				Elements [i].SetActive (true);
				Elements [i].GetComponent<CanvasGroup> ().alpha = 1;
			}
			GetComponentInParent<CanvasGroup> ().alpha = 1;
			mainMenuManager.backPressed = false;
		}
		if (TopBarEffectFlash.isClosing) {
			for (int i = 0; i < m_ModeEffects.Length; i++) {
				m_ModeEffects [i].exitCheck = true;
			}
		}
	}

	/// <summary>
	/// Buttons are routed by exact GameObject name, so a renamed button does nothing; the names
	/// differ, so at most one branch runs.
	/// </summary>
	public void Pressed (GameObject target)
	{
		print (target.name);
		if (target.name == "Flying Mission") {
			StartCoroutine (FlyingMission ());
		} 
		if (target.name == "Free Flight") {
			StartCoroutine (FreeFlight ());
		}
		if (target.name == "Daily Mission") {
			StartCoroutine (DailyMissions ());
		}
		if (target.name == "Back") {
			// Back only sets the animator flag here; the element reset happens in Update, once
			// backPressed is raised on MainMenuManager.
			animatorController.SetBool ("backPressed", true);
		}
	}

	public void SettingHomeScreen ()
	{
		MainMenuManager.instance.m_Aeroplanes.SetActive (true);
		MainMenuManager.instance.m_Environment.SetActive (true);
		MainMenuManager.instance.wayPointTracker.enabled = true;
		MainMenuManager.instance.propellerRotator.enabled = true;
	}

	public void SetMission (int mission)
	{
		PlayerPrefsHelper.setCurrentMission (mission);
	}

	public void ShortTaskOpen (bool value)
	{
		shortTask.SetActive (value);
	}

	/// <summary>
	/// Each mode coroutine gives its animation 0.5 s before NextScene is called. Afterwards this
	/// one leaves isFlyingMission set and clears initialAnimationComplete, while FreeFlight clears
	/// its own flag and sets initialAnimationComplete.
	/// </summary>
	IEnumerator FlyingMission ()
	{
		animatorController.SetBool ("isFlyingMission", true);
		yield return new WaitForSeconds (0.5f);
		mainMenuManager.NextScene ();
		animatorController.SetBool ("initialAnimationComplete", false);
	}

	IEnumerator FreeFlight ()
	{
		animatorController.SetBool ("isFreeFlying", true);
		yield return new WaitForSeconds (0.5f);
		mainMenuManager.NextScene ();
		animatorController.SetBool ("isFreeFlying", false);
		animatorController.SetBool ("initialAnimationComplete", true);
	}

	IEnumerator DailyMissions () {
		animatorController.SetBool ("isDailyMission", true);
		yield return new WaitForSeconds (0.5f);
		mainMenuManager.NextScene ();
		animatorController.SetBool ("isDailyMission", false);
	}

	/// <summary>
	/// Sets loadLevel and isTopMenuOpen, then clears loadLevel after 0.5 s, leaving isTopMenuOpen
	/// set.
	/// </summary>
	IEnumerator StartAnimation ()
	{
		Debug.Log ("Start Animation Playing");
		Debug.Log ("Time :: " + Time.time);
		animatorController.SetBool ("loadLevel", true);
		animatorController.SetBool ("isTopMenuOpen", true);
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("Time After :: " + Time.time);
		animatorController.SetBool ("loadLevel", false);
	}
}
