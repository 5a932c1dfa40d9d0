/*
 * Runs the timed arrival mission. CalculateDistanceAndTime picks a random destination other than
 * the start and sets the time limit from the distance. ArrivalMissionAccept then starts the
 * countdown and shows that destination, Update displays the remaining time and calls the free-mode
 * manager's TimeOver at zero, and TimeOver hides the destination. Accepting before any calculation
 * indexes with destinationPOint still at -1.
 */
using UnityEngine;

public class FreeModeArrivalMissionManager : MonoBehaviour 
{

    public GameObject[] destinationObject;

    public MissionFreeMode _missionFreeMode;
    [HideInInspector]
    public int distance;
    [HideInInspector]
    public int destinationPOint = -1;

    public float DistanceMultiplier;
    [HideInInspector]
    public float time;
    internal float TimeLeftToReach;

    bool isArrivalPoint;

    void OnEnable()
    {
        AddEvent();
    }

    void AddEvent()
    {
    }

    void RemoveEvent()
    {
    }

    void Update()
    {
        if (isArrivalPoint)
        {
            GamePlayManager._Instance.timeUIText.text = TimeFormate.secToMinute(TimeLeftToReach);

            if (TimeLeftToReach > 0)
            {
                TimeLeftToReach -= Time.deltaTime;
            }
            else
            {
                FreeModeManager._instance.TimeOver();
            }
        }

    }

    public void TimeOver()
    {
        if (destinationPOint >= 0) destinationObject[destinationPOint].SetActive(false);
        isArrivalPoint = false;
    }

    public void ArrivalMissionAccept(int no)
    {
        isArrivalPoint = true;
        TimeLeftToReach = time;
        destinationObject[destinationPOint].SetActive(true);
    }

    public void CalculateDistanceAndTime(int no)
    {
        // The re-roll repeats until the pick differs from the start index no, so it needs at least
        // two destinations to end.
        destinationPOint = Random.Range(0, destinationObject.Length);

        while (destinationPOint == no)
        {
            destinationPOint = Random.Range(0, destinationObject.Length);
        }

        // The distance is truncated to whole units; for example, 1500.7 apart with
        // DistanceMultiplier 0.1 gives a time of 150 seconds.
        distance = (int)(_missionFreeMode._freeModeSelectMission[no].transform.position - _missionFreeMode._freeModeSelectMission[destinationPOint].transform.position).magnitude;

        time = distance * DistanceMultiplier;
    }

    public void TimerUpdate(float time)
    {
        TimeLeftToReach = time;
    }

    void OnDisable()
    {
        RemoveEvent();
    }
}
