/*
 * Runs a timed checkpoint mission in which only one checkpoint of the chosen group is live at a
 * time. CheckpointMissionAccept activates the group and its first point and starts the timer. Each
 * FreeModeCheckpoint raises the shared freeModeCheckpoint event, which this component hears only
 * while enabled. On each hit it moves to the next point and adds that point's time to whatever
 * time is left. On the last hit it reports completion to MissionFreeMode and disables itself. When
 * the timer runs out, it hands control to FreeModeManager.TimeOver.
 */
using UnityEngine;

public class FreeModeCheckPointMissionManager : MonoBehaviour
{
    [System.Serializable]
    public class CheckPoints
    {
        public GameObject checkPointObject;
        public FreeModeCheckpoint[] _checkpoint;
        /// <summary>
        /// Seconds allowed per checkpoint, indexed in step with _checkpoint, so it needs at least
        /// as many entries as there are checkpoints.
        /// </summary>
        public int[] TimeToRechCheckpoint;
    }

    public MissionFreeMode _missionFreeMode;
    public CheckPoints[] _allCheckpoint;
    private int currentCheckpointMissionIndex;
    private int currentCheckpointIndex;
    internal float TimeLeftToNextCheckpoint;
    private bool isCheckpointMission;
    private bool isMissionFaild;
    [HideInInspector]
    public int NoOFCheckpoint;

    void OnEnable()
    {
        AddEvent();
    }

    /// <summary>
    /// Eventss ar added and remove to / from Events class according to there name
    /// </summary>
    void AddEvent()
    {
        Events._Instance.freeModeCheckpoint += FreeModeCheckPointTriger;
    }

    void RemoveEvent()
    {
        Events._Instance.freeModeCheckpoint -= FreeModeCheckPointTriger;
    }

    
    // Update is called once per frame
    void Update()
    {
        if (isCheckpointMission)
        {
            
            Debug.Log("Keep calling isCheckpoint Mission true");
            // Shows the time before subtracting, so the text lags the real value by one frame.
            GamePlayManager._Instance.timeUIText.text = TimeFormate.secToMinute(TimeLeftToNextCheckpoint);
            TimeLeftToNextCheckpoint -= Time.deltaTime;
            if (TimeLeftToNextCheckpoint <= 0)
            {
                // FreeModeManager decides whether to offer a continue or to end the mission. In
                // the end case it calls back into TimeOver below.
                FreeModeManager._instance.TimeOver();
            }
        }
    }

    public void TimeOver()
    {
        // Indexes the current group even if no mission was accepted, so _allCheckpoint needs an
        // entry at index 0 at the least.
        _allCheckpoint[currentCheckpointMissionIndex].checkPointObject.SetActive(false);
        isCheckpointMission = false;
    }

    public void CheckpointMissionAccept(int no)
    {
        
        currentCheckpointMissionIndex = no;
        currentCheckpointIndex = 0;
        isCheckpointMission = true;
        Debug.Log("Checkpoint set true");
        _allCheckpoint[currentCheckpointMissionIndex].checkPointObject.SetActive(true);
        TimeLeftToNextCheckpoint = _allCheckpoint[currentCheckpointMissionIndex].TimeToRechCheckpoint[currentCheckpointIndex];
        for (int a = 0; a < _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length; a++)
        {
            // Only the first point starts active. The rest are switched on one by one in
            // FreeModeCheckPointTriger.
            _allCheckpoint[currentCheckpointMissionIndex]._checkpoint[a].gameObject.SetActive(a == 0);
            // Cleared so the triggers accept the player again if this mission is replayed.
            _allCheckpoint[currentCheckpointMissionIndex]._checkpoint[a].isChecked = false;
        }
        FreeModeManager._instance.GamePlayInfoObject.SetActive(true);
        FreeModeManager._instance.infoTypeText.text = "Checkpoint Left";
        FreeModeManager._instance._infoImage.sprite = FreeModeManager._instance.checkpointSprite;
        FreeModeManager._instance.infoText.text = currentCheckpointIndex + "/" + _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length;
    }


    public void CalculateCheckPoints(int no)
    {
        // Only counts the points, for the accept prompt; the mission does not start here.
        NoOFCheckpoint = _allCheckpoint[no]._checkpoint.Length;
    }

    /// <summary>
    /// Checkpoints are trigerred, and index of checkpoint completed
    /// </summary>
    public void FreeModeCheckPointTriger()
    {
        // The event carries no sender, so this assumes the point that fired is the one at
        // currentCheckpointIndex. That holds because only that point is active.
        _allCheckpoint[currentCheckpointMissionIndex]._checkpoint[currentCheckpointIndex].gameObject.SetActive(false);
        currentCheckpointIndex++;
        FreeModeManager._instance.infoText.text = currentCheckpointIndex + "/" + _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length;
        if (currentCheckpointIndex == _allCheckpoint[currentCheckpointMissionIndex]._checkpoint.Length)
        {
     
            FreeModeManager._instance.FreeModeCompleteHeadingText.text = _missionFreeMode.checkPointCompletMission;
            _missionFreeMode.FreeModeMissionComplete(FreeModeManager._instance.checkpointRewardAmount);
            // Disabling runs OnDisable, which unsubscribes, so later checkpoint events are not
            // counted.
            this.gameObject.SetActive(false);
           
        }
        else
        {
            _allCheckpoint[currentCheckpointMissionIndex]._checkpoint[currentCheckpointIndex].gameObject.SetActive(true);
            // Leftover time carries over: with 12 seconds left and 20 allowed for the next point,
            // the timer becomes 32.
            TimeLeftToNextCheckpoint = TimeLeftToNextCheckpoint + _allCheckpoint[currentCheckpointMissionIndex].TimeToRechCheckpoint[currentCheckpointIndex];
        }

    }

    void OnDisable()
    {
        RemoveEvent();
    }
}
