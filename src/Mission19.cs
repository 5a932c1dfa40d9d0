/*
 * Runs a timed checkpoint mission. A countdown starts at timeToReachNextPoint, each checkpoint
 * adds that amount again, and the mission fails if the countdown reaches zero. Passing as many
 * checkpoints as checkpointScript holds completes it: with 20 seconds per point, reaching the
 * first after 15 leaves 5 + 20 = 25.
 */
using UnityEngine;

public class Mission19 : MissionSpecs {

    public float timeToReachNextPoint;
    public Checkpoint[] checkpointScript;
    [HideInInspector]
    public int num_checkpoints;

    private int checkPointCounter;
    private float timer;

    void OnEnable() {
        OnEnableParent();
        timer = timeToReachNextPoint;
        m_GamePlayManager.TimerUIObject.SetActive(true);
    }

    private void Update() {
        if (isMissionFailed)
            return;
        if (timer <= 0 ) {
            MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
            isMissionFailed = true;
        }
        else {
            timer -= Time.deltaTime;
            // The display truncates, so 4.7 seconds shows "4".
            m_GamePlayManager.timeUIText.text = (int)timer + string.Empty;
        }
    }

    public void CheckPointTriger(Transform checkPoint) {
        checkPointCounter++;
        timer += timeToReachNextPoint;
        if (checkPointCounter ==  checkpointScript.Length) {
            Debug.Log("Mission Completed");
            MissionCompleteManager._instance.MISSION_COMPLETE(false, false, false, -1);
        }
    }
}
