/*
 * Base behaviour for missions. A subclass calls OnEnableParent from its OnEnable and then reads
 * the protected fields it fills. That call finds the parent Missions and its GamePlayManager,
 * writes the mission texts, and spawns the player's aeroplane at startPosition. It also shows the
 * objectives, sets every ObjectivePointer's health display, and starts the plane either airborne
 * or on the ground; from mission 2 on it pauses play behind the description prompt.
 * OnDisableParent destroys the spawned plane, and MissionFailed reports failure and raises
 * isMissionFailed, which subclasses check to stop their Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class MissionSpecs : MonoBehaviour {



	public GameObject prompts;
	public float       m_WaitTime;
	public Transform   startPosition;
	public bool isInAir, isSwipeable;

	public string missionDescription,fullDescription;
	protected GameObject  m_aeroplane;
	protected GamePlayManager m_GamePlayManager;
	protected AeroplaneCustomeController _controller;
    protected InputController _inputController;
	protected Missions _missions;
	protected ObjectivePointer[] objectivePointer;
	protected float time;
    float waitTime;
    public bool showHealth;
    // for Mission Fail
    public string MissionFailTextDisplay;          // Displaying the failed mission log in Mission Failed panel at end 
    public string MissionFailHeaderDisplay;        // Displaying the failed mission log header in Mission Failed panel at end 

    /// <summary>
    /// Subclasses also set this on completion, so it marks that the mission has ended either way.
    /// </summary>
    [HideInInspector]
    public bool isMissionFailed;                   // when a mission is failed , force the play at end of the mission to launch miision failed panel

	bool timerStart; 


    protected void OnEnableParent()
    {
		CrossPlatformInputManager.SetAxis("Throttle",0.0f);
		_missions              = GetComponentInParent<Missions>();
		m_GamePlayManager      = _missions.m_GamePlayManager;
		m_GamePlayManager      .descriptionText.text = fullDescription;
		m_GamePlayManager      .infoText.text = missionDescription;

		m_GamePlayManager      .missionName.text      = ""+PlayerPrefsHelper.getCurrentMissionName();
		// This must run before the setInAir and _inputController steps below, which use components
		// found on the new plane.
		AeroplaneInstantiate   ();
		// The coroutine body up to its first yield runs inside this call, so the objective texts
		// are set right here.
		StartCoroutine         (ViewDescription());
        GamePlayManager        ._Instance.infoButton();
        // Only active ObjectivePointer objects are found, and all of them get the same showHealth
        // setting.
        objectivePointer       = GameObject.FindObjectsOfType<ObjectivePointer>();
        if (showHealth)
        {
            for (int i = 0; i < objectivePointer.Length; i++)
            {
                objectivePointer[i].showHealth = true;
            }
        }
        else
        {
            for (int i = 0; i < objectivePointer.Length; i++)
            {
                objectivePointer[i].showHealth = false;
            }
        }
		if(isInAir)
		    setInAir(); 
		else
		{
			CrossPlatformInputManager.SetAxis("Throttle",0.0f);
			_controller.isInAir = false;
		}
        _inputController.isSwippable = isSwipeable;
        if (PlayerPrefsHelper.getCurrentMission() > 1)
        {
            // A 0.001 time scale almost stops physics and scaled timers, so mission countdowns
            // barely move while the prompt is up.
            Time.timeScale = 0.001f;
            m_GamePlayManager.isPause = true;
            m_GamePlayManager.descriptionPrompt.SetActive(true);
            SoundManager._Instance.OpenPromptSounds();
            Events._Instance.aeroplaneSoundOFF();
            AudioListener.volume = 0.3f;
        }

	}
    /// <summary>
    /// Displaying the Description
    /// </summary>
    /// <returns></returns>
    IEnumerator ViewDescription()
    {
        Debug.Log("<color=cyan>PlayerPrefsGetINDEX :: " + PlayerPrefsHelper.getCurrentMission() + "</color>");

        // Mission numbers are 1-based, so config index is mission minus one; mission 1 uses fixed
        // take-off tutorial text instead, and free flight (0) has no objectives.
        if (PlayerPrefsHelper.getCurrentMission() > 1)
        {
            m_GamePlayManager.objective1.text = "1 - " + MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getCurrentMission() - 1].objective1;
            m_GamePlayManager.objective2.text = "2 - " + MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getCurrentMission() - 1].objective2;
            m_GamePlayManager.objective3.text = "3 - " + MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getCurrentMission() - 1].objective3;

        }
        else if (PlayerPrefsHelper.getCurrentMission() == 1)
        {
            Debug.Log("Will GO HERE");
            m_GamePlayManager.objective1.text = "1 - Learn to Take Off";
            m_GamePlayManager.objective2.text = "2 - Learn to Handle the Aircraft";
            m_GamePlayManager.objective3.text = "3 - Learn to Land the Aircraft";
        }
        
        // This is a real-time wait, so it runs out even at the near-zero time scale.
        yield return new WaitForSecondsRealtime(m_WaitTime);

	}

    protected void OnStart()
    {
        
    }

    protected void OnDisableParent()
    {
        // Unity reports a destroyed object as null, so a second call does nothing.
        if (m_aeroplane != null)
        {
			Destroy(m_aeroplane);
        }

    }

    /// <summary>
    /// Subclasses that declare their own OnDisable hide this one. Mission12 and Mission13 call
    /// OnDisableParent themselves.
    /// </summary>
    protected void OnDisable()
    {
        OnDisableParent();
    }

	void AeroplaneInstantiate()
	{
        Debug.Log("Object use");
		m_aeroplane            = Instantiate(m_GamePlayManager._aeroplaneObject) ;
		m_aeroplane.transform.position  = startPosition.position;
		m_aeroplane.transform.rotation  = startPosition.rotation;
		_controller 		  = m_aeroplane.GetComponent<AeroplaneCustomeController>();
        _inputController       = m_aeroplane.GetComponent<InputController>();
		m_GamePlayManager      .setAeroplaneController(_controller);
		FireBaseAnalyticsManager._instance.AnalyticsLevelStart("Aeroplane : " + PlayerPrefsHelper.getAeroplane(), 1);
	}

	protected void setInAir()
	{
		m_GamePlayManager._cameraFollowScript.isLevelStartEffect = true;
		_controller.isInAir = true;
		if(_inputController.isGear)
		{
			m_GamePlayManager.GearButton.GetComponent<Toggle>().isOn = false;
		}
		Debug.Log("in Air");
		CrossPlatformInputManager.SetAxis("Throttle",1.0f);
		// With full throttle the plane starts at 14 units per second along its facing, so it is
		// already moving on the first frame.
		_controller.m_Rigidbody.velocity =  _controller.transform.forward * 14.0f;
		for (int i = 0; i < _controller.m_WheelColliders.Length; i++)
		{
			_controller.m_WheelColliders[i].motorTorque = _controller.WheelTorque;
		}
	}

    /// <summary>
    /// Force the mission to launch it fail state
    /// 
    /// </summary>
    protected void MissionFailed()
    {
        MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
        isMissionFailed = true;
    }

}
