/*
 * Runs a landing mission. It completes when the plane is on the ground and nearly stopped within
 * 60 units of aeroportCarrer, or when the last checkpoint is passed while the plane is grounded
 * and slow. Setting isMissionFailed after completion stops further checks.
 */
using UnityEngine;

public class Mission6 : MissionSpecs
{
    public Checkpoint[] checkpointScript;
    public GameObject aeroportCarrer;
    [HideInInspector]
    public int num_checkpoints;
    int checkPointCounter;
    float timer;

    void OnEnable()
    {
        OnEnableParent();
    }
    void Update()
    {

        if (isMissionFailed == true)
            return;

        // Completion needs the plane on the ground, with forward speed and rigidbody speed both
        // below 2, within 60 units. Setting the flag stops Update, so it is reported only once.
        if (!_controller.isInAir && _controller.ForwardSpeed < 2)
        {
            if ((aeroportCarrer.transform.position - m_aeroplane.transform.position).magnitude < 60)
            {
                if (_controller.m_Rigidbody.velocity.magnitude < 2)
                {
                    Debug.Log("Mission Completed");
                    isMissionFailed = true;
                    MissionCompleteManager._instance.MISSION_COMPLETE(false, false,false,-1);
                }
            }
        }
    }

    /// <summary>
    /// Counts calls. Only the call whose count equals the checkpoint array length can complete the
    /// mission, so order is not checked and any later call does nothing.
    /// </summary>
    public void CheckPointTriger(Transform checkPoint)
    {
        checkPointCounter++;
        if(checkPointCounter == checkpointScript.Length)
        {
         if (!_controller.isInAir)
            {
               if (_controller.m_Rigidbody.velocity.magnitude < 2)
                {
                    Debug.Log("Mission Completed");
                    isMissionFailed = true;
                    MissionCompleteManager._instance.MISSION_COMPLETE(false, false,false,-1);
                }
            }
        }
    }
}
