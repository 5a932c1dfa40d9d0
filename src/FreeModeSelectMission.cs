/*
 * Works as a mission start point. When the Player nearly stops inside its trigger, it pauses the
 * game and opens the mission choice prompt. It sends its currentStartPointIndex to MissionFreeMode
 * and to each of the four mission managers. Each manager then sizes its offer from its own group
 * at that index, so every manager needs an entry at each start point's index. The prompt reopens
 * only after the Player leaves the trigger or this component is re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeSelectMission : MonoBehaviour
{
    public enum FreeModeMissionType
    {
        ArrivalMission,
        CheckpointMission,
        SpeedTrap,
        CollectGifts
    }

    public int currentStartPointIndex;

    public int MissionCompleteTime;
    public MissionFreeMode _freeModeMission;
    public Transform startPoint;
    private bool isOpen;
    private bool isAeroplaneFind;

    void OnEnable()
    {
        isAeroplaneFind = false;
        isOpen = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && !isAeroplaneFind)
        {
            // A speed of 1 or less counts as stopped. At 0.8 the prompt opens; at 1.5 the player
            // keeps flying through.
            if (other.attachedRigidbody.velocity.magnitude <= 1 && !isOpen)
            {

                _freeModeMission.currentStartPointIndex = currentStartPointIndex;
                FreeModeManager._instance.AcceptArrivalAmountText.text = FreeModeManager._instance.arrivalRewardAmount + "";
                FreeModeManager._instance.AcceptCheckpointAmountText.text = FreeModeManager._instance.checkpointRewardAmount + "";
                FreeModeManager._instance.AcceptSpeedTrapeAmountText.text = FreeModeManager._instance.speedTrapeRewardAmount + "";
                FreeModeManager._instance.AcceptGiftAmountText.text = FreeModeManager._instance.GiftRawardAmount + "";

                FreeModeManager._instance.FreeModemissionAcceptPrompt.SetActive(true);
                afterSelect();

                isAeroplaneFind = true;
                // Pausing freezes physics, so trigger callbacks stop until the prompt resumes
                // time.
                Time.timeScale = 0;
                isOpen = true;
            }
        }
    }
    /// <summary>
    /// Distance and reward properties set
    /// </summary>
    void afterSelect()
    {


        // Each Calculate call must run before its results are read into the prompt below.
        _freeModeMission._arrivalMissionManager.CalculateDistanceAndTime(currentStartPointIndex);

        FreeModeManager._instance.ArrivalMissionDistanceText.text = _freeModeMission._arrivalMissionManager.distance + "";
        FreeModeManager._instance.ArrivalMissionTimeText.text = TimeFormate.secToMinute(_freeModeMission._arrivalMissionManager.time);
        FreeModeManager._instance.ArrivalRewardText.text = FreeModeManager._instance.arrivalRewardAmount + "";


        _freeModeMission._checkpointMIssionManager.CalculateCheckPoints(currentStartPointIndex);

        FreeModeManager._instance.ChekpointNoText.text = _freeModeMission._checkpointMIssionManager.NoOFCheckpoint + "";
        FreeModeManager._instance.CheckpointRewardText.text = FreeModeManager._instance.checkpointRewardAmount + "";

        _freeModeMission._speedTrapMissionManager.CalculateSpeedPoints(currentStartPointIndex);

        FreeModeManager._instance.SpeedTrapeNoText.text = _freeModeMission._speedTrapMissionManager.NoOfSpeedpoint + "";
        FreeModeManager._instance.SpeedTrapRewardText.text = FreeModeManager._instance.speedTrapeRewardAmount + "";

        // Besides the count, this loads the gift timer, which the line after next displays and the
        // gift mission later counts down from.
        _freeModeMission._GiftPointMissionManager.CalculateGiftPoints(currentStartPointIndex);

        FreeModeManager._instance.GiftNoText.text = _freeModeMission._GiftPointMissionManager.NoOfGiftPoint + "";
        FreeModeManager._instance.GiftMissionTimeText.text = TimeFormate.secToMinute(_freeModeMission._GiftPointMissionManager.TimeLeft);
        FreeModeManager._instance.GiftRewardText.text = FreeModeManager._instance.GiftRawardAmount + "";
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            isAeroplaneFind = false;
            // Clearing both flags lets the prompt open again on the next stop inside the trigger.
            isOpen = false;
        }
    }
}
