/*
 * Runs a race mission. A countdown on RaceCountDown runs down to "GO", and RacePointTrigger lowers
 * the remaining checkpoint count shown on the HUD; reaching zero completes the mission after three
 * seconds. EnemyRacePointTrigger reads the flags in lastPoint._enemyTrigger: the second-last being
 * set clears the second objective, and the last being set fails the mission. The 2x speed event
 * clears the third objective.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission17_Copy : MissionSpecs {
    public int AllRacePoint;
    public EnemyRacePoints lastPoint;
    public EnemyRacePoints[] checkpoints;
    private float timer = 4;
    private bool firstObjective = true;
    private bool secondObjective = true;
    private bool thirdObjective = true;
    private int counter;

    void OnEnable() {
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
        AddEvent();
        // OnEnable appends the count to the existing text, and Start then replaces it with
        // "Checkpoints Left = N", since Start runs after OnEnable.
        GamePlayManager._Instance.TopLeftBarInfo.text = GamePlayManager._Instance.TopLeftBarInfo.text + " " + AllRacePoint;
        m_GamePlayManager.TopLeftBarInfo.gameObject.SetActive(true);
        m_GamePlayManager.RaceCountDown.text = (int)timer + string.Empty;
        m_GamePlayManager.RaceCountDown.gameObject.SetActive(true);
    }

    private void Start() {
        OnStart();
        m_GamePlayManager.TopLeftBarInfo.text = "Checkpoints Left = " + AllRacePoint;
    }

    private void AddEvent() {
        Events._Instance._enemyDestroy += new Events.EnemyDestroy(EnmeyDestroy);
        Events._Instance._speed2xDelegate += new Events.Speed2xDelegate(speed2X);
    }

    private void RemoveEvent() {
        Events._Instance._enemyDestroy -= new Events.EnemyDestroy(EnmeyDestroy);
        Events._Instance._speed2xDelegate -= new Events.Speed2xDelegate(speed2X);
    }

    private void speed2X() {
        thirdObjective = false;
    }

    private void EnmeyDestroy() {
    }

    void Update() {
        if (isMissionFailed) {
            return;
        }

        if (timer >= 0) {
            if (timer >= 1) {
                // The (int) cast truncates, so 3.99 shows "3"; the "4" set in OnEnable is replaced
                // almost at once.
                m_GamePlayManager.RaceCountDown.text = (int)timer + string.Empty;
            }
            else {
                m_GamePlayManager.RaceCountDown.raycastTarget =false;
                m_GamePlayManager.RaceCountDown.text = "GO";
            }
            // Dividing by 2.2 slows the countdown: each of "3", "2", "1" and "GO" lasts about 2.2
            // seconds before the timer goes below 0 and the text is hidden.
            timer -= Time.deltaTime / 2.2f;
        }
        else {
            m_GamePlayManager.RaceCountDown.gameObject.SetActive(false);
        }

        // isMissionFailed is set so Update returns early, starting the completion coroutine once.
        if (AllRacePoint == 0) {
            isMissionFailed = true;
            StartCoroutine(MissionComplete(3.0f));
        }
    }

    public IEnumerator MissionComplete(float time) {
        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(firstObjective, secondObjective, thirdObjective, 18);
    }

    public void RacePointTrigger() {
        Debug.Log("RacePOint Triiger");
        AllRacePoint--;
        m_GamePlayManager.TopLeftBarInfo.text = "Checkpoints Left = " + AllRacePoint;
    }

    public void EnemyRacePointTrigger() {
        if (isMissionFailed)
            return;

        Debug.Log(" Enmey RacePOint Triiger");
        for (int i = 0; i < lastPoint._enemyTrigger.Length; i++) {
            Debug.Log("_enemyTrigger " + i + " ::" + lastPoint._enemyTrigger[i]);
        }
        // Indexes are taken from the end, so only the last three entries matter: with length 5,
        // indexes 2, 3 and 4 are checked.
        for (int i = 0; i < lastPoint._enemyTrigger.Length; i++) {
            if ((i == lastPoint._enemyTrigger.Length -3) && lastPoint._enemyTrigger[i]) {
                Debug.Log("thirid false");
            }
            if ((i == lastPoint._enemyTrigger.Length - 2) && lastPoint._enemyTrigger[i]) {
                Debug.Log("2nd false");
                secondObjective = false;
            }
            if((i == lastPoint._enemyTrigger.Length - 1) && lastPoint._enemyTrigger[i]) {
                MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
            }
        }
    }

    private void OnDisable() {
        RemoveEvent();
    }
}
