/*
 * Acts as the scene's single free-mode hub; other scripts reach it through _instance. It holds the
 * UI references and reward amounts that the mission managers and start points fill in and read. It
 * handles what happens when time or fuel runs out. The first time, it pauses the game and offers a
 * rewarded ad to continue. Once that continue has been used, it fails the mission. It also shows
 * the distance summary and adds the reward to the saved coins. It then restarts the game, returns
 * to the menu or closes the mission after a short real-time delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FreeModeManager : MonoBehaviour
{
    public static FreeModeManager _instance;


    [Header("Free Mode UI")]

    public GameObject FreeModemissionAcceptPrompt;
    public Text AcceptArrivalAmountText;
    public Text AcceptCheckpointAmountText;
    public Text AcceptSpeedTrapeAmountText;
    public Text AcceptGiftAmountText;
    public GameObject ArrivalMissionPrompt;
    public Text ArrivalMissionDistanceText;
    public Text ArrivalMissionTimeText;
    public Text ArrivalRewardText;


    public GameObject checkpointPromt;
    public Text ChekpointNoText;
    public Text CheckPointMissionTimeText;
    public Text CheckpointRewardText;

    public GameObject speedTrapePrompt;
    public Text SpeedTrapeNoText;
    public Text SpeedTrapMissionTimeText;
    public Text SpeedTrapRewardText;

    public GameObject giftPrompt;
    public Text GiftNoText;
    public Text GiftMissionTimeText;
    public Text GiftRewardText;


    public Text summryDistanceText;
    public Text summryRewardAmountText;

    [Header("Mission Complete")]

    public Text MissionCompleteAmountText;
    public Text MissionCompleteCurrentAmountText;
    public Text MissionCompleteUpdatedAmountText;
    public GameObject MissionCompleteCurrentAmountObject;



    [Header("Prompts")]
    public GameObject TimeUpFaildPrompt;
    public GameObject LowFuelFaildPrompt;
    public GameObject crashFailePrompt;
    public GameObject SummryPrompt;
    public GameObject FreeModemissionCompletePrompt;
    public GameObject RewardLowFuelPrompt;
    public GameObject RewardTimeOverPrompt;

    [Header("Game INfo")]
    public GameObject GamePlayInfoObject;
    public Text infoTypeText;
    public Text infoText;
    public Image _infoImage;

    public Sprite checkpointSprite;
    public Sprite timeSprite;
    public Sprite giftSprite;
    [Header("Pre Info")]
    public Text FreeModeMissionAcceptTimeText;
    [Header("Pre Info")]
    public Text FreeModeMissionAcceptCoinText;

    public GameObject FreeModeGiftCollectUI;
    public Text FreeModeCompleteCurrentGiftText;
    public Text FreeModeCompleteAllGiftText;
    public Text FreeModeCompleteHeadingText;
    public Text FreeModeCompleteCoinText;
    public Button FreeModeMissionButton;
    public Button FreeModeMissionCloseButton;
    [Header("Amount data")]
    public int arrivalRewardAmount;
    [Header("Amount data")]
    public int checkpointRewardAmount;
    [Header("Amount data")]
    public int speedTrapeRewardAmount;
    [Header("Amount data")]
    public int GiftRawardAmount;
    public int minmumDistanceForReward;
    public int rewardForDistance;
    public MissionFreeMode _missionFreeMode;
    [HideInInspector]
    public bool isFreeModeMissionOpen;
    internal int freeModeCompleteReward;
    internal int rewardTimerCounter;
    internal int rewardFuelCounter;

    private bool isSummryButtonClick;
    private bool isCloseFreeModeButtonClick;
    private void Awake()
    {
        // Set in Awake, so other components should only read _instance from Start or later.
        _instance = this;
    }
    /// <summary>
    /// Mission is accomplised
    /// </summary>
    public void FreeModeComplete()
    {
        GamePlayManager._Instance.pausePrompt.SetActive(false);
        MissionCompleteCurrentAmountObject.SetActive(true);
        summryDistanceText.text = (int)_missionFreeMode.FlyingDistance + "KM";
        // Pays rewardForDistance per minmumDistanceForReward flown. For example, 300 flown with a
        // step of 100 and 10 per step gives 30. The step must be above zero.
        freeModeCompleteReward = (int)((_missionFreeMode.FlyingDistance / minmumDistanceForReward) * rewardForDistance);
        summryRewardAmountText.text = freeModeCompleteReward + "";
        SummryPrompt.SetActive(true);
        _instance.MissionCompleteCurrentAmountText.text = PlayerPrefsHelper.GetCoins() + "";
        _instance.MissionCompleteUpdatedAmountText.text = freeModeCompleteReward + "";
    }


    public IEnumerator FreeModeCoinUpdte(float time, int earnAmount)
    {
        // Real-time waiting still runs while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(time);
        _instance.MissionCompleteCurrentAmountObject.GetComponent<Animator>().Play("CurrencyUpdate");
        // Both coin values are read before SetCoins below, so the animation gets the totals from
        // before and after the reward.
        StartCoroutine(GamePlayManager._Instance.coinsValueLerp(PlayerPrefsHelper.GetCoins() + earnAmount, PlayerPrefsHelper.GetCoins()));
        PlayerPrefsHelper.SetCoins(PlayerPrefsHelper.GetCoins() + earnAmount);
        GamePlayManager._Instance.updatedValueText = _instance.MissionCompleteCurrentAmountText;

    }
    public void FuelOver()
    {

        // Only one fuel continue per session: once rewardFuelCounter is 1, running out of fuel
        // fails at once.
        if (rewardFuelCounter < 1)
        {
            // While the pause menu is open nothing happens, and the prompt is left for a later
            // call.
            if (!GamePlayManager._Instance.isPause)
            {
                Time.timeScale = 0;
                _instance.RewardLowFuelPrompt.SetActive(true);
            }
        }
        else
        {
            MissionFailedManager._instance.MissionFailedLowFuel(GamePlayManager._Instance._aeroplane.gameObject);
        }

    }

    public void showFuelAd()
    {
        // Clearing both handlers first means only one continue handler is subscribed when the ad
        // reports a reward.
        RemoveAdEvents();
        Ads_Manager._instance._unityRewardEvent += getFuelAndContinue;
        Ads_Manager._instance.ShowUnityRewardedAd();
    }
    public void getFuelAndContinue()
    {
        rewardFuelCounter++;
        // Refills to a fixed 30, not to full.
        _missionFreeMode.fuelValue = 30;
        if (!GamePlayManager._Instance.isPause)
        {
            Time.timeScale = 1;
            RewardLowFuelPrompt.SetActive(false);
        }
        // Unsubscribes so a later rewarded ad does not grant fuel again.
        RemoveAdEvents();

    }
    public void closeFuelOverPrompt()
    {
        if (!GamePlayManager._Instance.isPause)
        {
            Time.timeScale = 1;
        }
        RewardLowFuelPrompt.SetActive(false);
        // Declining the ad ends the mission as a low-fuel failure.
        MissionFailedManager._instance.MissionFailedLowFuel(GamePlayManager._Instance._aeroplane.gameObject);
    }

    public void TimeOver()
    {
        // Same rule as fuel: one time continue, then time-outs go straight to the failure path.
        if (rewardTimerCounter < 1)
        {
            if (!GamePlayManager._Instance.isPause)
            {
                Time.timeScale = 0;
                RewardTimeOverPrompt.SetActive(true);
            }
        }
        else
        {
            closeTimeOverPrompt();

        }

    }
    public void showTimeAd()
    {
        RemoveAdEvents();
        Ads_Manager._instance._unityRewardEvent += getTimeAndContinue;
        Ads_Manager._instance.ShowUnityRewardedAd();
    }
    public void getTimeAndContinue()
    {
        rewardTimerCounter++;
        // Every manager's timer is reset whatever mission is running. Only the active one's Update
        // reads its value.
        _missionFreeMode._arrivalMissionManager.TimeLeftToReach = 20;
        _missionFreeMode._checkpointMIssionManager.TimeLeftToNextCheckpoint = 10;
        _missionFreeMode._speedTrapMissionManager.TimeLeftToCompleteMission = 20;
        _missionFreeMode._GiftPointMissionManager.TimeLeft = 20;
        if (!GamePlayManager._Instance.isPause)
        {
            Time.timeScale = 1;
            RewardTimeOverPrompt.SetActive(false);
        }
        RemoveAdEvents();

    }
    public void closeTimeOverPrompt()
    {
        if (!GamePlayManager._Instance.isPause)
        {
            Time.timeScale = 1;
        }
        RewardTimeOverPrompt.SetActive(false);
        // Ends every mission type, not just the running one, before reporting failure. Each shown
        // TimeOver hides its group and stops its timer, and the gift manager also disables itself.
        _missionFreeMode._arrivalMissionManager.TimeOver();
        _missionFreeMode._checkpointMIssionManager.TimeOver();
        _missionFreeMode._speedTrapMissionManager.TimeOver();
        _missionFreeMode._GiftPointMissionManager.TimeOver();
        _missionFreeMode.FreeModeMissionFaild();
    }

    public void RemoveAdEvents()
    {
        Ads_Manager._instance._unityRewardEvent -= getTimeAndContinue;
        Ads_Manager._instance._unityRewardEvent -= getFuelAndContinue;
    }
    /// <summary>
    /// when replay button clicked by the user
    /// </summary>
    public void RePlay()
    {
        // One shared flag guards both RePlay and ExitFreeFlight, so only the first click of either
        // is acted on.
        if (isSummryButtonClick)
        {
            return;
        }

        isSummryButtonClick = true;
        StartCoroutine(RePlay(2f));
        // The coin update starts 0.5 seconds in and the restart at 2 seconds, so the coin
        // animation starts before the scene changes.
        StartCoroutine(FreeModeCoinUpdte(0.5f, freeModeCompleteReward));
    }
    /// <summary>
    /// Countdown for next scene
    /// </summary>
    IEnumerator RePlay(float time)
    {
        yield return new WaitForSecondsRealtime(time);
        GamePlayManager._Instance.Restart();
    }


    public void ExitFreeFlight()
    {
        if (isSummryButtonClick)
        {
            return;
        }

        isSummryButtonClick = true;
        StartCoroutine(ExitFreeFlight(2f));
        StartCoroutine(FreeModeCoinUpdte(0.5f, freeModeCompleteReward));
    }
    /// <summary>
    /// Countdown for next scene
    /// </summary>
    IEnumerator ExitFreeFlight(float time)
    {
        yield return new WaitForSecondsRealtime(time);
        GamePlayManager._Instance.openMenu();
    }

    public void CloseFreeModeMission()
    {
        if (isCloseFreeModeButtonClick)
        {
            return;
        }

        isCloseFreeModeButtonClick = true;
        StartCoroutine(closeFreeModeMission(2f));
        StartCoroutine(FreeModeCoinUpdte(0.5f, freeModeCompleteReward));
    }
    IEnumerator closeFreeModeMission(float time)
    {
        yield return new WaitForSecondsRealtime(time);
        _missionFreeMode.CloseFreeModeMissionComplete();
        // Resetting the flag after closing allows this button to work again for a later mission.
        isCloseFreeModeButtonClick = false;
    }
}
