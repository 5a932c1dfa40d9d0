/*
 * Runs a timed collect mission in which every point of the chosen group is live at once and may be
 * taken in any order. CalculateGiftPoints must run before CheckpointMissionAccept, because only it
 * loads the time limit into TimeLeft. Each FreeModeGiftpoint raises freeModeGiftPoint, and this
 * component counts those events only while it is enabled. When the count reaches the group size,
 * it reports completion. When the timer runs out, control goes to FreeModeManager.TimeOver.
 */
using UnityEngine;

public class FreeModeGiftPointMissionManager : MonoBehaviour
{
    [System.Serializable]
    public class CheckPoints
    {
        public GameObject checkPointObject;
        public FreeModeGiftpoint[] _checkpoint;
        /// <summary>
        /// One time limit for the whole group, not one per point.
        /// </summary>
        public int TimeToCollectCheckpoint;
    }

    public MissionFreeMode _missionFreeMode;
    public CheckPoints[] _allCheckpoint;
    private int currentCheckpointMissionIndex;
    private int currentCheckpointIndex;
    internal float TimeLeft;
    private bool isCheckpointMission;
    private bool isMissionFaild;
    [HideInInspector]
    public int NoOfGiftPoint;

    void OnEnable()
    {
        AddEvent();
    }

    /// <summary>
    /// Eventss ar added and remove to / from Events class according to there name
    /// </summary>
    void AddEvent()
    {
        Events._Instance.freeModeGiftPoint += FreeModeGiftPointTriger;
    }

    void RemoveEvent()
    {
        Events._Instance.freeModeGiftPoint -= FreeModeGiftPointTriger;
    }


    // Update is called once per frame
    void Update()
    {
        if (isCheckpointMission)
        {

            Debug.Log("Keep calling isCheckpoint Mission true");
            GamePlayManager._Instance.timeUIText.text = TimeFormate.secToMinute(TimeLeft);
            TimeLeft -= Time.deltaTime;
            if (TimeLeft <= 0)
            {
                // FreeModeManager may pause the game and offer more time, or end the mission
                // through TimeOver below.
                FreeModeManager._instance.TimeOver();
            }
        }
    }

    public void TimeOver()
    {

        FreeModeManager._instance.FreeModeCompleteHeadingText.text = _missionFreeMode.GiftCompleteMission;
        _allCheckpoint[currentCheckpointMissionIndex].checkPointObject.SetActive(false);
        isCheckpointMission = false;
        // Unlike the checkpoint manager, time-out also disables this component, which unsubscribes
        // it from the event.
        this.gameObject.SetActive(false);
    }

    public void CheckpointMissionAccept(int no)
    {
        currentCheckpointMissionIndex = no;
        currentCheckpointIndex = 0;
        isCheckpointMission = true;
        Debug.Log("Checkpoint set true");
        _allCheckpoint[currentCheckpointMissionIndex].checkPointObject.SetActive(true);
        for (int a = 0; a < _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length; a++)
        {
            // All points are shown at once and reset so each can be collected again on a replay.
            _allCheckpoint[currentCheckpointMissionIndex]._checkpoint[a].gameObject.SetActive(true);
            _allCheckpoint[currentCheckpointMissionIndex]._checkpoint[a].isChecked = false;
        }
        FreeModeManager._instance.GamePlayInfoObject.SetActive(true);
        FreeModeManager._instance.infoTypeText.text = "Stars Left";
        FreeModeManager._instance._infoImage.sprite = FreeModeManager._instance.giftSprite;
        FreeModeManager._instance.infoText.text = currentCheckpointIndex + "/" + _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length;
    }


    public void CalculateGiftPoints(int no)
    {
        NoOfGiftPoint = _allCheckpoint[no]._checkpoint.Length;
        // This is the only place the timer is loaded. The accept step relies on it having run for
        // the same group.
        TimeLeft = _allCheckpoint[no].TimeToCollectCheckpoint;
    }

    public void FreeModeGiftPointTriger()
    {
        // Counts events, not particular points. Each point fires once per mission because it sets
        // isChecked and hides itself.
        currentCheckpointIndex++;
        FreeModeManager._instance.infoText.text = currentCheckpointIndex + "/" + _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length;
        Debug.Log("FreeMode Checkpoint trigger::" + currentCheckpointIndex);
        if (currentCheckpointIndex == _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length)
        {
            FreeModeManager._instance.FreeModeCompleteHeadingText.text = _missionFreeMode.GiftCompleteMission;
            _missionFreeMode.FreeModeMissionComplete(FreeModeManager._instance.GiftRawardAmount);
            this.gameObject.SetActive(false);
        }

    }


    void OnDisable()
    {
        RemoveEvent();
    }
}
