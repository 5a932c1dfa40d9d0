/*
 * Runs a timed speed-trap mission in which all points of the chosen group are live at once. A
 * point counts only when the Player passes it fast enough. CheckpointMissionAccept shows the
 * group, resets its points and loads one time limit for the whole group. Each passed point raises
 * freeModespeedTrapPoint, and this component counts those events only while enabled. When the
 * count reaches the group size, it reports completion with the speed-trap reward. When time runs
 * out, it hands off to FreeModeManager.TimeOver.
 */
using UnityEngine;
public class FreeModeSpeedTrapMissionManager : MonoBehaviour
{
    [System.Serializable]
    public class CheckPoints
    {
        public GameObject checkPointObject;
        public FreeModeSpeedTrapPoint[] _checkpoint;
        public float TimeToComplete;
    }
    public MissionFreeMode _missionFreeMode;
    public CheckPoints[] _allCheckpoint;
    private bool isSpeedTrapMission;
    private int noOfCHekedPOint;
    private int currentCheckpointMissionIndex;
    private int currentCheckpointIndex;
    internal float TimeLeftToCompleteMission;
    [HideInInspector]
    public int NoOfSpeedpoint;


    void OnEnable()
    {
        AddEvent();
    }


    void AddEvent()
    {
        Events._Instance.freeModespeedTrapPoint += SpeedTrapPointTrigger;
    }

    void RemoveEvent()
    {
        Events._Instance.freeModespeedTrapPoint -= SpeedTrapPointTrigger;

    }

    // Update is called once per frame
    void Update()
    {
        if (isSpeedTrapMission)
        {
            GamePlayManager._Instance.timeUIText.text = TimeFormate.secToMinute(TimeLeftToCompleteMission);
            TimeLeftToCompleteMission -= Time.deltaTime;
            if (TimeLeftToCompleteMission <= 0)
            {
                // FreeModeManager either offers extra time or ends the mission through TimeOver
                // below.
                FreeModeManager._instance.TimeOver();
            }
        }
    }

    public void TimeOver()
    {
        // Hides the group and stops the countdown, but leaves the component enabled and
        // subscribed.
        _allCheckpoint[currentCheckpointMissionIndex].checkPointObject.SetActive(false);
        isSpeedTrapMission = false;
    }

    public void CheckpointMissionAccept(int no)
    {
        currentCheckpointMissionIndex = no;
        currentCheckpointIndex = 0;
        isSpeedTrapMission = true;
        Debug.Log("Checkpoint set true");
        _allCheckpoint[currentCheckpointMissionIndex].checkPointObject.SetActive(true);
        TimeLeftToCompleteMission = _allCheckpoint[currentCheckpointMissionIndex].TimeToComplete;
        for (int a = 0; a < _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length; a++)
        {
            _allCheckpoint[currentCheckpointMissionIndex]._checkpoint[a].gameObject.SetActive(true);
            _allCheckpoint[currentCheckpointMissionIndex]._checkpoint[a].isChecked = false;
        }
        FreeModeManager._instance.GamePlayInfoObject.SetActive(true);
        FreeModeManager._instance.infoTypeText.text = "SpeedTrap Point";
        // Reuses the checkpoint icon for the info panel.
        FreeModeManager._instance._infoImage.sprite = FreeModeManager._instance.checkpointSprite;
        FreeModeManager._instance.infoText.text = currentCheckpointIndex + "/" + _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length;
    }


    public void CalculateSpeedPoints(int no)
    {
        // Only reports the count for the accept prompt. The time limit is loaded at accept time.
        NoOfSpeedpoint = _allCheckpoint[no]._checkpoint.Length;
    }


    /// <summary>
    /// The passed point's transform is received but not used, since only the count matters.
    /// </summary>
    void SpeedTrapPointTrigger(Transform _tarnsform)
    {
        currentCheckpointIndex++;
        FreeModeManager._instance.infoText.text = currentCheckpointIndex + "/" + _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length;
        if (currentCheckpointIndex == _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length)
        {
            FreeModeManager._instance.FreeModeCompleteHeadingText.text = _missionFreeMode.SpeedTrapeCompleteMission;
            // Disabling first runs OnDisable and unsubscribes, before the reward is reported.
            this.gameObject.SetActive(false);
            _missionFreeMode.FreeModeMissionComplete(FreeModeManager._instance.speedTrapeRewardAmount);
        }

    }

    void OnDisable()
    {
        RemoveEvent();
    }
}
