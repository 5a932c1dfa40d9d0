/*
 * Runs a formation air show with three companion planes. Start puts the player in the air and
 * sends the companions forward at speed 14, using the player's wheel torque. After the first
 * checkpoint the code checks for a roll near upside down, and after the second for a loop; each
 * success hides its tutorial and restores the follow camera 5 seconds later. Completing both
 * reports the mission after another 5 seconds. Passing the last checkpoint also shows the
 * character sprite, pulls the camera back and reports completion after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mission32 : MissionSpecs
{
    public AeroplaneCustomeController _player2;
    public AeroplaneCustomeController _player3;
    public AeroplaneCustomeController _player4;

    public Checkpoint[] checkpointScript;
    [HideInInspector]
    public int num_checkpoints;

    public GameObject rollTutorial;
    public GameObject flipTutorial;
    public GameObject characterSprite;
    private int checkPointCounter;



    private bool firstAirShow;
    private bool second;
    private bool missionComplete;
    private void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
    }
    void Start()
    {
        OnStart();
        setInAir();
        _player2.m_Rigidbody.velocity = _player2.transform.forward * 14;
        _player3.m_Rigidbody.velocity = _player3.transform.forward * 14;
        _player4.m_Rigidbody.velocity = _player4.transform.forward * 14;
        _player2.isInAir = true;
        _player3.isInAir = true;
        _player4.isInAir = true;
        // The loop runs over the player's wheel count, so each companion needs at least that many
        // wheel colliders.
        for (int i = 0; i < _controller.m_WheelColliders.Length; i++)
        {
            _player2.m_WheelColliders[i].motorTorque = _controller.WheelTorque;
            _player3.m_WheelColliders[i].motorTorque = _controller.WheelTorque;
            _player4.m_WheelColliders[i].motorTorque = _controller.WheelTorque;
        }

    }
    void Update()
    {
        if (isMissionFailed)
        {
            return;
        }

        // The roll is checked only while the counter is exactly 1, so passing the second
        // checkpoint before rolling ends the chance for it.
        if (firstAirShow == false && checkPointCounter == 1)
        {
            Debug.Log("First Air show" + _inputController.isRollingg);
            if (_inputController.isRollingg)
            {
                // The z euler angle runs from 0 to 360; folded into -180 to 180, 170 or more either
                // way means the roll is near upside down.
                if (Mathf.Abs(Mathf.DeltaAngle(0, m_aeroplane.transform.eulerAngles.z)) >= 170)
                {
                    rollTutorial.SetActive(false);
                    StartCoroutine(NormalCamera(5));
                    firstAirShow = true;
                }
            }

        }
        // The loop is checked only while the counter is exactly 2, so reaching the next checkpoint
        // first ends the chance for it.
        if (second == false && checkPointCounter == 2)
        {
            Debug.Log("------------2" + m_aeroplane.transform.eulerAngles.x);
            if (_inputController.isFlipbool)
            {
                // The x euler angle stays within 0 to 90 or 270 to 360, so it cannot tell a loop
                // from a raised nose. Over the top of the loop the plane is on its back.
                if (m_aeroplane.transform.up.y < 0)
                {
                    flipTutorial.SetActive(false);
                    StartCoroutine(NormalCamera(5));
                    second = true;
                }
            }

        }

        // Both moves done: the completion starts once.
        if (second && firstAirShow && !missionComplete)
        {
            missionComplete = true;
            StartCoroutine(MissionComplete(5));
        }

    }
    public void CheckPointTriger(Transform checkPoint)
    {

        checkPointCounter++;
        if (checkPointCounter == checkpointScript.Length)
        {
            Debug.Log("Mission Completed");
            characterSprite.SetActive(true);
            // Pulls the follow camera back and raises its angle for the final view before the
            // report.
            m_GamePlayManager._cameraFollowScript.startingDistance = 1000;
            m_GamePlayManager._cameraFollowScript.startingYAngle = 6;
            StartCoroutine(MissionComplete(2));
        }
        Debug.Log("CheckPointTriger");
    }



    /// <summary>
    /// Waits in scaled time, then clears the camera's mission-complete flag so normal following
    /// resumes.
    /// </summary>
    IEnumerator NormalCamera(float time)
    {
        yield return new WaitForSeconds(time);
        m_GamePlayManager._cameraFollowScript.isMissionComplete = false;
    }
    /// <summary>
    /// Reports completion with no objectives set after a wait in scaled time.
    /// </summary>
    IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(false,false, false,-1);

    }


}
