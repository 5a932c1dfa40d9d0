/*
 * Counts uncleared enemy race points, starting from the array length set in Start and lowered only
 * by CheckPointTriger. Once fewer than two remain, it completes the mission after one second with
 * no objectives and index -1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission17 : MissionSpecs {
    public EnemyRacePoints[] enemyRacePoints;

    private int numCheckpoints;

    void OnEnable() {
        OnEnableParent();
    }

    void Start() {
        numCheckpoints = enemyRacePoints.Length;
    }

    void Update() {
        // Once fewer than 2 points remain, the flag lets the completion coroutine start only once.
        if (numCheckpoints < 2 && !isMissionFailed) {
            isMissionFailed = true;
            StartCoroutine(MissionComplete(1f));
        }
    }

    public void CheckPointTriger() {
        numCheckpoints--;
    }

    public IEnumerator MissionComplete(float time) {
        yield return new WaitForSeconds(time);
        MissionCompleteManager._instance.MISSION_COMPLETE(false, false, false, -1);
    }
}
