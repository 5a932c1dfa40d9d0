/*
 * Runs a race in which the player passes checkpoints in array order after a countdown.
 * RacePointTrigger is called from elsewhere and advances counter. It recolours the passed point
 * blue and the next one green, moves the map marker, and rebuilds m_UncheckedCheckpoints from each
 * point's isChecked. Update drives the countdown text, measures up to three enemies' distance to
 * the first unchecked point, and completes the mission once counter equals AllRacePoint.
 * EnemyRacePointTrigger fails the mission from lastPoint's flags, while the star and double-speed
 * events set the second and third objectives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Mission10 : MissionSpecs {

    [Header("Race")]
    public RaceCheckedPoint[] m_Checkpoints;
    int counter;

    [SerializeField]
    List<RaceCheckedPoint> m_UncheckedCheckpoints;

    public float AllRacePoint;
    
    public GameObject[] m_Enemys;
    public RaceCheckedPoint lastPoint;

    bool secondObjective;
    private bool firstObjective = true;
    private bool thirdObjective = true;

    float distance1, distance2, distance3;
    float timer = 4;
    private void OnEnable()
    {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        m_GamePlayManager.LeftBar.SetActive(true);
        m_GamePlayManager.TopLeftBar.text = "Checkpoints Left";
        GamePlayManager._Instance.TopLeftBarInfo.text = "" + m_UncheckedCheckpoints.Count;
        AddEvent();
        m_GamePlayManager.RaceCountDown.text = (int)timer + "";
        for (int i = 0; i < m_Checkpoints.Length; i++)
        {
            m_UncheckedCheckpoints.Add(m_Checkpoints[i]);


        }
        m_GamePlayManager.RaceCountDown.gameObject.SetActive(true);

    }
    void Start()
    {
        OnStart();
        for (int i = 0; i < m_Checkpoints.Length; i++)
        {
            if (!m_Checkpoints[i].isChecked)
            {
                m_UncheckedCheckpoints.Add(m_Checkpoints[i]);
            }
            if (m_Checkpoints[i].isChecked)
            {
                m_UncheckedCheckpoints.Remove(m_Checkpoints[i]);
            }
        }
        // With counter at zero and 5 checkpoints this shows 5/5, and the first point is
        // highlighted as the next target.
        GamePlayManager._Instance.TopLeftBarInfo.text = "" + (m_Checkpoints.Length - counter) + "/" + m_Checkpoints.Length;
        m_Checkpoints[counter].setGreen();
        m_Checkpoints[counter].GetComponent<MapMarker>().enabled = true;
    }

    void AddEvent()
    {
        Events._Instance._enemyDestroy += EnmeyDestroy;
        Events._Instance._starTake += GetStar;
        Events._Instance._speed2xDelegate += speed2x;
    }
    void RemoveEvent()
    {
        Events._Instance._enemyDestroy -= EnmeyDestroy;
        Events._Instance._starTake -= GetStar;
        Events._Instance._speed2xDelegate -= speed2x;

    }


    void EnmeyDestroy()
    {
        return;
    }


    // Update is called once per frame
    void Update()
    {
        if (isMissionFailed)
            return;

        // timer falls 2.2 times slower than real time, so 3, 2 and 1 each show for about 2.2 s.
        // The cast truncates, so 4 shows only at the very start. Below 1 the label reads GO until
        // timer passes zero, and then it is hidden.
        if (timer >= 0f)
        {
            if (timer >= 1)
            {
                m_GamePlayManager.RaceCountDown.text = (int)timer + "";

            }
            else
            {
                // Once GO is shown, the countdown label stops catching pointer input.
                m_GamePlayManager.RaceCountDown.raycastTarget = false;
                m_GamePlayManager.RaceCountDown.text = "GO";

            }
            timer -= Time.deltaTime / 2.2f;
        }
        else
        {
            m_GamePlayManager.RaceCountDown.gameObject.SetActive(false);
        }

        // Distances refresh every fourth frame while a checkpoint is left unchecked.
        if (Time.frameCount % 4 == 0 && m_UncheckedCheckpoints.Count > 0)
        {
            for (int i = 0; i < m_Enemys.Length; i++)
            {
                // The switch covers indices 0 to 2 only, so enemies past the third are skipped.
                // With fewer enemies, the unused distances keep their last values.
                switch (i)
                {
                    case 0:
                        distance1 = CheckDistance(m_UncheckedCheckpoints[0], m_Enemys[0]);
                        break;

                    case 1:
                        distance2 = CheckDistance(m_UncheckedCheckpoints[0], m_Enemys[1]);
                        break;

                    case 2:
                        distance3 = CheckDistance(m_UncheckedCheckpoints[0], m_Enemys[2]);
                        break;
                }
            }
        }

        // Compares an int counter to a float; completion needs AllRacePoint to be set to a whole
        // number equal to the checkpoint count. Setting the flag stops Update, so the completion
        // coroutine starts only once.
        if (counter == AllRacePoint)
        {
            isMissionFailed = true;
            StartCoroutine(MissionComplete(1f));
        }
    }

    public void RacePointTrigger()
    {
        Debug.Log("RacePOint Triiger");
        // counter indexes the point just passed, which turns blue and loses its marker before
        // counter moves on.
        m_Checkpoints[counter].setBlue();
        m_Checkpoints[counter].GetComponent<MapMarker>().enabled = false;
        counter++;
        // Guards the last point: with 5 points counter becomes 5, nothing is lit, and the label
        // reads 0/5.
        if (counter < m_Checkpoints.Length)
        {
            m_Checkpoints[counter].GetComponent<MapMarker>().enabled = true;
            m_Checkpoints[counter].setGreen();
        }
        // Rebuilding from isChecked keeps the list in step with the points that report as passed,
        // and Update measures against its first entry.
        m_UncheckedCheckpoints.Clear();
        GamePlayManager._Instance.TopLeftBarInfo.text = "" + (m_Checkpoints.Length - counter) + "/" + m_Checkpoints.Length;
        for (int i = 0; i < m_Checkpoints.Length; i++)
        {
            if (!m_Checkpoints[i].isChecked)
            {
                m_UncheckedCheckpoints.Add(m_Checkpoints[i]);
            }
            if (m_Checkpoints[i].isChecked)
            {
                m_UncheckedCheckpoints.Remove(m_Checkpoints[i]);
            }
        }

    }

    IEnumerator MissionComplete(float time)
    {
        yield return new WaitForSeconds(time);
        // Reports after a 1 s wait in scaled time. firstObjective starts true and nothing here
        // changes it.
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 2);
    }
    public void EnemyRacePointTrigger()
    {
        if (isMissionFailed)
            return;
        Debug.Log(" Enmey RacePOint Triiger");
		for(int i =0;i<lastPoint._enemyTrigger.Length;i++)
		{
			Debug.Log("_enemyTrigger "+i+" ::"+lastPoint._enemyTrigger[i]);
		}
        for (int i = 0; i < lastPoint._enemyTrigger.Length; i++)
        {
            // Only the last flag of lastPoint._enemyTrigger fails the mission, and the two before
            // it just log. With fewer than three entries, the negative indices never match.
            if (i == lastPoint._enemyTrigger.Length - 3 && (lastPoint._enemyTrigger[i] == true))
            {
                Debug.Log("thirid false");
            }
            if (i == lastPoint._enemyTrigger.Length - 2 && (lastPoint._enemyTrigger[i] == true))
            {
                Debug.Log("2nd false");
            }
            if (i == lastPoint._enemyTrigger.Length - 1 && (lastPoint._enemyTrigger[i] == true))
            {
                MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
            }
        }
    }
    float CheckDistance(RaceCheckedPoint checkpoint, GameObject plane)
    {
        float distance = (checkpoint.transform.position - plane.transform.position).magnitude;
        return distance;
    }

    void GetStar()
    {
        // Any single star pickup sets the second objective, and using double speed clears the
        // third.
        secondObjective = true;
    }
    void speed2x()
    {
        thirdObjective = false;
    }
    void OnDisable()
    {
        // Pairs with AddEvent in OnEnable so the Events handlers do not outlive the mission.
        RemoveEvent();
    }
}
