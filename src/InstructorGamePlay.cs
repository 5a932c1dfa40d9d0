using System.Collections;
using UnityEngine;

/// <summary>
/// The instructor of the tutorial mission (Mission1Copy). Each ShowTutorial call gives the lesson
/// of currentStatus on the info panel and moves on to the next. The landing lessons are numbered
/// from 20; the last one ends the tutorial and completes the mission.
/// </summary>
public class InstructorGamePlay : MonoBehaviour
{
    public static InstructorGamePlay _instance;
    public Transform landingTransform;
    public int currentStatus;

    void Awake()
    {
        _instance = this;
    }

    public IEnumerator ShowTutorial(float time)
    {
        yield return new WaitForSeconds(time);
        // The take-off lessons are over once the instructor speaks; landing starts at 20.
        if (currentStatus < 20)
        {
            currentStatus = 20;
        }
        switch (currentStatus)
        {
            case 20:
                GamePlayManager._Instance.infoText.text = "Now fly to the airport, lower the gear and land on the runway";
                break;
            case 21:
                GamePlayManager._Instance.infoText.text = "Touch down! Brake to stop the aeroplane";
                break;
            default:
                GamePlayManager._Instance.infoText.text = "Excellent landing! Training complete";
                MissionCompleteManager._instance.MISSION_COMPLETE(true, true, true, 0);
                break;
        }
        GamePlayManager._Instance.infoButton();
        currentStatus++;
    }
}
