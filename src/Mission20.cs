/*
 * Runs a night landing mission. Start switches the weather to night and turns on the plane's night
 * lights. Completion is reported when the plane is on the ground and nearly stopped, either within
 * 200 of the end point or on passing the last checkpoint.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mission20: MissionSpecs
{
    public GameObject endPoint;

    public Checkpoint[] checkpointScript;
    [HideInInspector]
    public int num_checkpoints;
    private int checkPointCounter;    
    float timer;

    private void OnEnable()
    {
        OnEnableParent();
    }
    void Start()
    {
        WeatherController._instance._wetherType = WeatherController.WeatherType.NightWeather;        
        m_aeroplane.GetComponent<AeroPlaneLights>().NightEffectOn();
    }
    void Update()
    {

        if (isMissionFailed)
        {
            return;
        }
        // All of these must hold at once: on the ground, forward speed under 2, body speed under
        // 2, and within 200 units of the end point.
        if (!_controller.isInAir && _controller.ForwardSpeed < 2)
        {
            if ((endPoint.transform.position - m_aeroplane.transform.position).magnitude < 200)
            {
                if (_controller.m_Rigidbody.velocity.magnitude < 2)
                {
                    Debug.Log("Mission Completed");
                    // Setting the flag stops Update, so this reports only once.
                    isMissionFailed = true;
                    MissionCompleteManager._instance.MISSION_COMPLETE(false,false, false,-1);                    
                }
            }
        }
    }
    public void CheckPointTriger(Transform checkPoint)
    {

        checkPointCounter++;
        // Completion here needs the last checkpoint plus the same on-ground, under-2 speed rule;
        // otherwise the count just advances.
        if (checkPointCounter == checkpointScript.Length && !_controller.isInAir)
        {
            
            if (_controller.m_Rigidbody.velocity.magnitude < 2)
            {
                Debug.Log("Mission Completed");
                isMissionFailed = true;
                MissionCompleteManager._instance.MISSION_COMPLETE(false, false, false, -1);
            }
        }

    } 

}
