/*
 * Runs a wing-walker mission. Start reparents the walker onto the aeroplane's "WingWalker" child
 * and prepares the checkpoint count and HUD. Each frame, Update reads the plane's bank angle to
 * place a balance pointer, picks random animator states, and counts toward failure while the bank
 * exceeds 25 degrees. Swipe events count rolls and star events set the second objective.
 * Checkpoint triggers lower a counter and enable the next checkpoint, and when none remain the
 * stop point appears; TakeOffPointTriger then grades the objectives after a one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission15 : MissionSpecs {
    public Checkpoint[] Checkpoints;
    public GameObject WingWalker;
    public GameObject m_BalancePointer;
    public Animator m_AnimatorController;
    public GameObject stopPoint;

    private float timer;
    private float timerRecover;
    private int num_left_Swipes;
    private int num_right_Swipes;
    private bool isFirstObjCompleted = false;
    private bool isSecondObjCompleted = false;
    private bool isThirdObjCompleted = false;
    private int rolls;
    private int num_checkpoints;
    private int sign;
    private RectTransform balancePointerRectTransform;
    private int state;
    private int counter;

    void OnEnable() {
        AddEvent();
        OnEnableParent();
        m_GamePlayManager.infoText.text = missionDescription;
    }

    void Start() {
        OnStart();
        _inputController.isSwippable = true;
        m_GamePlayManager.SpecialBarUIObject.SetActive(true);
        WingWalker.transform.parent = m_aeroplane.transform.Find("WingWalker");
        WingWalker.transform.localPosition = Vector3.zero;
        WingWalker.transform.localRotation = Quaternion.identity;
        m_GamePlayManager.GreenBarUIObject.GetComponent<Image>().color = new Color32(72, 0, 255, 255);
        num_checkpoints = Checkpoints.Length;
        balancePointerRectTransform = m_BalancePointer.GetComponent<RectTransform>();
        m_GamePlayManager.m_CheckpointsText.gameObject.SetActive(true);
        m_GamePlayManager.RedBarImage.SetActive(true);
        m_GamePlayManager.GreenBarUIObject.SetActive(true);
        m_GamePlayManager.LeftBar.SetActive(true);
        m_GamePlayManager.TopLeftBarInfo.text = (Checkpoints.Length - num_checkpoints) + "/" + Checkpoints.Length;
    }

    void Update() {
        if (isMissionFailed) {
            return;
        }

        // eulerAngles.z lies in 0..360, so values above 180 are folded: 340 becomes 20 with sign
        // -1. angle is then the bank magnitude and sign its side.
        float angle = m_aeroplane.transform.eulerAngles.z;
        if (angle > 180.0f) {
            angle = 360.0f - angle;
            sign = -1;
        }
        else {
            sign = +1;
        }
        Debug.Log("STATE :: " + state);
        // counter lets a state be chosen only on the first frame spent in "Default". Leaving
        // Default resets it, so each return picks once. The integer Random.Range(1, 6) yields 1 to
        // 5.
        if (m_AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Default")) {
            counter++;
            if (counter == 1) {
                state = Random.Range(1, 6);
                m_AnimatorController.SetInteger("State", state);
            }
        }

        if (!m_AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Default")) {
            counter = 0;
        }

        // The pointer moves 2.618 units per degree, on the side opposite to sign: a 20 degree bank
        // puts it at ±52.36.
        balancePointerRectTransform.localPosition = new Vector3(-sign * angle * 2.618f, 0.0f, 0.0f);
        // Between 15 and 25 degrees the bar only shows the time left. Above 25 the timer grows,
        // and it is only ever increased, so time spent tilted adds up across episodes. After 4
        // seconds the fill is 0.6, and at exactly 10 neither branch runs.
        if (angle > 15) {
            if (angle > 25) {
                timer += Time.deltaTime;
                if (timer < 10) {
                    m_GamePlayManager.ShowWarning("Return Plane to Normal Position");
                    m_GamePlayManager.TopLoaderBarFillAmount((10 - timer) / 10);
                }
                if (timer > 10) {
                    MissionFailed();
                }
            }
            else {
                m_GamePlayManager.TopLoaderBarFillAmount((10 - timer) / 10);
            }
        }

        // Stays true on every later frame, so the stop point is re-activated each frame.
        if (num_checkpoints == 0) {
            stopPoint.SetActive(true);
        }
    }

    /// <summary>
    /// The index of the next checkpoint equals the number already passed. With 3 checkpoints, the
    /// first trigger leaves 2 and enables Checkpoints[1]. The last leaves 0, gives index 3, and
    /// activates nothing.
    /// </summary>
    private void CheckPointTriger() {
        num_checkpoints--;
        Debug.Log("numCheckpoints ::" + num_checkpoints);
        m_GamePlayManager.TopLeftBarInfo.text = (Checkpoints.Length - num_checkpoints) + "/" + Checkpoints.Length;
        int i = (Checkpoints.Length - num_checkpoints);
        if (i < Checkpoints.Length) {
            Checkpoints[i].gameObject.SetActive(true);
        }
    }

    private void OnDisable() {
        OnDisableParent();
        RemoveEvent();
    }

    private void TakeOffPointTriger() {
        StartCoroutine(MissionComplete(1f));
    }

    private void AddEvent() {
        Events._Instance._starTake += secondObjCompleted;
        Events._Instance._rightSwipe += rightSwipe;
        Events._Instance._leftSwipe += leftSwipe;
    }
    private void RemoveEvent() {
        Events._Instance._starTake -= secondObjCompleted;
        Events._Instance._rightSwipe -= rightSwipe;
        Events._Instance._leftSwipe -= leftSwipe;
    }

    private void rightSwipe() {
        Debug.Log("Right Swipe");
        num_right_Swipes++;
        // Left and right swipes are counted separately, and each third swipe in one direction adds
        // a roll: 2 left plus 1 right adds none.
        if (num_right_Swipes % 3 == 0) {
            rolls++;
            Debug.Log("ROLLS :: " + rolls);
        }
    }

    private void leftSwipe() {
        Debug.Log("Left Swipe");
        num_left_Swipes++;
        if (num_left_Swipes % 3 == 0) {
            rolls++;
            Debug.Log("ROLLS :: " + rolls);
        }
    }

    private void secondObjCompleted() {
        isSecondObjCompleted = true;
        Debug.Log("Second Objective Completed");
    }

    public IEnumerator MissionComplete(float time) {
        // The first objective is set before the delay, so it counts even though grading happens a
        // second later.
        isFirstObjCompleted = true;
        yield return new WaitForSeconds(time);
        GetStar();
    }

    private void GetStar() {
        // The roll requirement is checked only at completion time, against all rolls made during
        // the flight.
        if (rolls >= 1) {
            isThirdObjCompleted = true;
        }
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted, 8);
    }

    private void MissionFailed() {
        MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
        MissionFailedManager._instance.CheckFailType(MissionFailTextDisplay, MissionFailHeaderDisplay);
        // Setting the flag makes Update return early, so failure is reported once.
        isMissionFailed = true;
    }
}
