/*
 * Counts star pickups toward the second objective. TakeOffPointTriger sets the third objective if
 * the green zone was checked, then reports completion with index 14.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission7 : MissionSpecs
{
    public int noOfStarInGame;
    public StopPoint greenZone;
    public StopPoint[] redZone;
    bool secondObjective;
    bool thirdObjective;
    int StarCounter;
    bool firstObjective = true;
    void OnEnable()
    {
       OnEnableParent();
        AddEvent();
    }
    void AddEvent()
    {
        Events._Instance._starTake += GetStar;
    }

    void RemoveEvent()
    {
        Events._Instance._starTake -= GetStar;
    }
    void Update()
    {
        if (isMissionFailed == true)
            return;
    }

    public void TakeOffPointTriger()
    {
        if (greenZone.isChecked)
        {
            thirdObjective = true;
        }
        Debug.Log("Mission Completed");
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective,14);
    }
    void GetStar()
    {
        StarCounter++;
        // The flag is set only when the count exactly reaches noOfStarInGame, and it stays set
        // after further pickups.
        if(StarCounter == noOfStarInGame)
        {
            secondObjective = true;
        }
    }
    void OnDisable()
    {
        RemoveEvent(); 
    }
}
