/*
 * Drives a settings panel. Each time it is enabled, setDefaultValue copies the stored joystick,
 * vibration, sound, music and graphics choices into the UI and reapplies graphics. Joystick and
 * vibration each use a pair of CanvasGroup objects, with index 0 visible for stored 0 and index 1
 * for stored 1, switched by calling CheckState and then CheckType. Graphics toggles store a level
 * of 0, 1 or 2 through PlayerPrefsHelper, and changeGraphics maps it onto terrain detail, optional
 * objects and camera far clip. Sound and music toggles persist their state and raise events
 * through Events._Instance when it exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour

{
	public GameObject m_SettingsPanel;

	[Header("Graphic Panel")]
	public Terrain terrain;
	public GameObject[] HighQulityObject;

	public Camera m_mainCamera;
	public float lowQualityFarDistance;
	public float HighQualityFarDistance;

	public float UltraHighQualityFarDistance;


	public Toggle m_GraphicsLow, m_GraphicsHigh, m_GraphicsUltraHigh;

	[Header("Speed Panel")]

	public GameObject[] m_Speed;

	[Header("Sound")]
	public Toggle soundToggleOn;
	public Toggle soundToggleOff;

	[Header("Music")]
	public Toggle musicToggleOn;
	public Toggle musicToggleOff;

	[Header("Vibration")]

	public GameObject[] m_Vibration;

	[Header("Control Scheme")]
	public GameObject[] m_ControlScheme;
	GameObject Target;

	bool checkGraphics;

	bool checkState;
	int checkType;
	private void OnEnable()
	{
		Debug.Log("On Enable called :: " + PlayerPrefManager.getJoystickState());

		setDefaultValue();
	}

	public void setDefaultValue()
	{
		if(PlayerPrefManager.getJoystickState()==0)
		{
			m_ControlScheme[1].GetComponent<CanvasGroup>().alpha = 0;
			m_ControlScheme[0].GetComponent<CanvasGroup>().alpha = 1;
		}
        else
        {
			m_ControlScheme[0].GetComponent<CanvasGroup>().alpha = 0;
			m_ControlScheme[1].GetComponent<CanvasGroup>().alpha = 1;
		}
		// A stored 0 shows pair[0] and 1 shows pair[1]; getVibrationState reads 0 when nothing has
		// been stored.
		m_Vibration[0].GetComponent<CanvasGroup>().alpha = PlayerPrefManager.getVibrationState() == 0 ? 1 : 0;
		m_Vibration[1].GetComponent<CanvasGroup>().alpha = PlayerPrefManager.getVibrationState() == 0 ? 0 : 1;

		Debug.Log("sound on" + PlayerPrefsHelper.getSound());
		soundToggleOn.isOn = PlayerPrefsHelper.getSound();
		soundToggleOff.isOn = !PlayerPrefsHelper.getSound();

		musicToggleOn.isOn = PlayerPrefsHelper.getMusic();
		musicToggleOff.isOn = !PlayerPrefsHelper.getMusic();

		// A stored level outside 0 to 2 matches no case and leaves the toggles as they were;
		// changeGraphics likewise changes nothing for it.
		switch (PlayerPrefsHelper.getGraphicQuality())
		{
			case 0:
				m_GraphicsLow.isOn = true;
				m_GraphicsHigh.isOn = false;
				m_GraphicsUltraHigh.isOn = false;

				break;

			case 1:
				m_GraphicsLow.isOn = false;
				m_GraphicsHigh.isOn = true;
				m_GraphicsUltraHigh.isOn = false;

				break;

			case 2:
				m_GraphicsLow.isOn = false;
				m_GraphicsHigh.isOn = false;
				m_GraphicsUltraHigh.isOn = true;
				break;
		}

		changeGraphics();
	}
	
	private void Update()
	{
	}

	public void setState(GameObject target)
    {
		Target = target;
		target.GetComponent<CanvasGroup>().alpha = 1;

		checkGraphics = true;
    }

	/// <summary>
	/// Toggle reads checkState, so CheckState must already have been called with the requested on
	/// or off value for this change to apply.
	/// </summary>
	public void CheckType(int type)
    {
		checkType = type;

		switch(checkType)
        {
			case 4:
				Toggle(m_Vibration);
				break;

			case (int)Settings.ControlScheme:
				Toggle(m_ControlScheme);
				break;
        }
    }

	public void CheckState(bool state)
    {
		checkState = state;
    }

	private GameObject[] CheckArray(GameObject[] array)
	{
		return array;

	}

	/// <summary>
	/// Swaps only when the visible side differs from the request. With pair[0] shown and checkState
	/// true, pair[1] becomes visible and 1 is stored; asking for true again matches neither branch
	/// and does nothing.
	/// </summary>
	void Toggle(GameObject[] pair)
    {
		if (pair[0].GetComponent<CanvasGroup>().alpha == 1 && checkState)
		{
			pair[1].GetComponent<CanvasGroup>().alpha = 1;
			pair[0].GetComponent<CanvasGroup>().alpha = 0;
			switch (checkType)
			{
				case 4:
					PlayerPrefManager.setVibrationState(1);
					Debug.Log("Vibraton State :: " + PlayerPrefManager.getVibrationState());
					break;

				// The new state is stored before GamePlayManager is notified, and the notice is
				// skipped when no instance exists.
				case (int)Settings.ControlScheme:
					PlayerPrefManager.setJoystickState(1);
					Debug.Log("Joystick State :: " + PlayerPrefManager.getJoystickState());

					// call gamplay script to update the joystick

					if (GamePlayManager._Instance != null)
					{
						GamePlayManager._Instance.SetContolScheme(); // set joystick type
					}

					break;
			}
		}
		else if (pair[1].GetComponent<CanvasGroup>().alpha == 1 && !checkState)
		{
			pair[1].GetComponent<CanvasGroup>().alpha = 0;
			pair[0].GetComponent<CanvasGroup>().alpha = 1;

			switch (checkType)
			{

				case 4:
					PlayerPrefManager.setVibrationState(0);
					Debug.Log("Vibraton State :: " + PlayerPrefManager.getVibrationState());

					break;

				case (int)Settings.ControlScheme:
					PlayerPrefManager.setJoystickState(0);
					Debug.Log("Joystick State :: " + PlayerPrefManager.getJoystickState());

					// call gamplay script to update the joystick

					if (GamePlayManager._Instance != null)
					{
						GamePlayManager._Instance.SetContolScheme(); // set joystick type
					}

					break;
			}
		}
	}

	private void OnDisable()
	{
		Debug.Log("Call onDisable");
	}

	public void Back()
	{
		m_SettingsPanel.SetActive(false);
	}



	public void changeGraphics()
	{
		// Lower pixel error means finer terrain: low uses 150, high 50 and ultra high 1, each
		// paired with its own far clip distance. High-quality objects are hidden only at low.
		switch (PlayerPrefsHelper.getGraphicQuality())
		{
			case 0:
				terrain.heightmapPixelError = 150;
				for (int i = 0; i < HighQulityObject.Length; i++)
				{
					HighQulityObject[i].SetActive(false);
				}
				m_mainCamera.farClipPlane = lowQualityFarDistance;
				break;

			case 1:
				terrain.heightmapPixelError = 50;
				for (int i = 0; i < HighQulityObject.Length; i++)
				{
					HighQulityObject[i].SetActive(true);
				}
				m_mainCamera.farClipPlane = HighQualityFarDistance;
				break;

			case 2:
				terrain.heightmapPixelError = 1;
				for (int i = 0; i < HighQulityObject.Length; i++)
				{
					HighQulityObject[i].SetActive(true);
				}
				m_mainCamera.farClipPlane = UltraHighQualityFarDistance;
				break;
		}
	}

	public void GraphicSettingChange(Toggle toggle)
	{
		// In This Method We Are Going To Save The Low , High , Ultra High In Player Pref
		if (toggle == m_GraphicsLow)
		{
			// Only the toggle being turned on stores a level; a toggle turned off writes nothing,
			// yet changeGraphics still reapplies whatever is stored. Any toggle that is neither
			// low nor high is treated as ultra high.
			if (toggle.isOn)
			{
				PlayerPrefsHelper.setGraphicQuality(0); // 0 is low graphic

				Debug.Log("LOW");
			}
		}
		else if (toggle == m_GraphicsHigh)
		{
			if (toggle.isOn)
			{
				PlayerPrefsHelper.setGraphicQuality(1); // 1 is High graphic

				Debug.Log("HIGH");
			}
		}
		else
		{
			if (toggle.isOn)
			{
				PlayerPrefsHelper.setGraphicQuality(2); // 2 is Ultra High graphic

				Debug.Log("ULTRA HIGH");
			}
		}

		changeGraphics();
	}

    public void SoundOnOff(Toggle value)
	{
		// The state is saved before listeners are invoked, so handlers that read PlayerPrefsHelper
		// see the new value.
		PlayerPrefsHelper.setSound(value.isOn);

		// sound state change

        if (Events._Instance != null)
		{
			Events._Instance.soundStateChange.Invoke();
        }

		Debug.Log("yha h issue"+value.isOn);
	}

	public void MusicOnOff(Toggle value)
	{
		PlayerPrefsHelper.setMusic(value.isOn);

		// music state change

		if (Events._Instance != null)
		{
			Events._Instance.musicStateChange.Invoke();
		}
	}
}
