/*
 * Runs the end-of-mission screen. MISSION_COMPLETE records progress and starts MissionCompleted,
 * whose first step (MissionComplete) credits XP and coins, saves this mission's objective flags
 * and unlocks the next mission. It also pauses the game by setting Time.timeScale to 0, so every
 * later step waits in realtime. CheckCurrentLevel maps stored XP to a pilot level and bar
 * fraction. It runs once before the XP is added and once after, and comparing the two results
 * drives the XP bar animation and the level-up prompt. A randomly chosen combo-pack offer can be
 * shown, and both purchase events route to one handler that records which pack was bought and
 * leaves the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ObvevelCoder;
using UnityEngine.SceneManagement;
using System;

public class MissionCompleteManager : MonoBehaviour
{

    #region Variables 

    /// <summary>
    /// Assigned in Awake, so whichever instance woke last is the one other code reaches.
    /// </summary>
    public static MissionCompleteManager _instance;
    public CameraFollow _cameraFollowScript;

    #region Gameobjects

    public GameObject MissionCompletePrompt;
    public GameObject[] Stars;
    public GameObject m_GameUI;
    /// <summary>
    /// Shown by LevelUPPromptShow only when the pilot level rose during this mission.
    /// </summary>
    public GameObject currentLevelUPPrompt;
    public Button claimButton;
    public GameObject BuyPlaneButtonPlatinum, BuyPlaneButtonGold;
    public GameObject[] comboPacksImages;
    public GameObject backImage;

    #endregion

    #region Animators

    [Header("ANIMATORS")]
    public Animator _animatorController;
    public Animator _currentLevelUPAnimator;

    #endregion

    #region Texts

    [Header("TEXT")]
    public Text BaseReward;

    [Header("Objectives")]
    public Text objective1, objective2, objective3;
    public Text Objective1Reward, Objective2Reward, Objective3Reward;
    public Text TotalRewards;
    public Text LevelText;
    public Image xpBarFill;
    public Text coins;
    public Text originalPricePlatinum, newPricePlatinum;
    public Text originalPriceGold, newPriceGold;

    [Header("LevelUPPromptText")]
    public Text LevelUpText;
    public Text levelUpCoins;
    public Text levelUpDiamonds;
    public Text levelUpCoinsTopBar;
    public Text levelUpDiamondsTopBar;
    public Text levelUPCoinsAnim;
    public Text levelUPDiamondsAnim;

    #endregion

    #region Numericals

    /// <summary>
    /// Copied from missionNo in MissionComplete.
    /// </summary>
    public int missionNumber = 0;
    /// <summary>
    /// Product id for the offer last shown by DisplayComboPackImages and sent by Buy.
    /// </summary>
    private string currentPlaneId;
    /// <summary>
    /// Level-up reward that IsClaim credits, set by CheckCurrentLevel for levels 2 to 8 only.
    /// Levels 1 and 9 leave the previous value in place.
    /// </summary>
    int levelUPRewardCoin;
    int levelUpRewardDiamond;

    bool missionSuccessful = false;
    /// <summary>
    /// Replay count written back into the saved config, one more than the stored value.
    /// </summary>
    int missionCounter;
    /// <summary>
    /// Number of objectives first achieved in this run. It is a field and is not reset in
    /// MissionComplete.
    /// </summary>
    int coinCounter;
    float timerGameOver = 0;

    /// <summary>
    /// Saved config for this mission after this run's objective flags are merged in, read later by
    /// ShowStars.
    /// </summary>
    MissionsObjectConfig updatedConfig;
    MissionsObjectConfig nextmissionConfig;
    /// <summary>
    /// Per-objective coin bonus chosen from the mission grade, 500 per grade step.
    /// </summary>
    int baseCoinValue;
    /// <summary>
    /// Base coins credited for this run: the full table value on the first completion, a quarter of
    /// it on replays.
    /// </summary>
    int missionBaseReward;

    bool lerp;
    /// <summary>
    /// Fraction of the XP bar filled, set by CheckCurrentLevel.
    /// </summary>
    float currentLevel;
    int pilotLevel;
    bool coinLerp;
    /// <summary>
    /// Snapshot of currentLevel taken before this mission's XP is added, used as the bar's start
    /// value.
    /// </summary>
    float initialLevel;
    /// <summary>
    /// Coin total read in Start, the baseline the coin counter animates up from.
    /// </summary>
    int initialCoins;
    /// <summary>
    /// Index of the offer picked by DisplayComboPackImages, reused by _Combo_Buy_Successfully to
    /// tell which pack was bought.
    /// </summary>
    int randomInt;
    float coinCalc;
    bool newlerp;
    /// <summary>
    /// initialPilotLevel and finalPilotLevel bracket the XP award, and comparing them decides
    /// whether a level-up animation and prompt run.
    /// </summary>
    int initialPilotLevel;
    int finalPilotLevel;

    /// <summary>
    /// Set by LevelUPNextScreen, after which DisplayComboPackImages shows no offer.
    /// </summary>
    internal bool isLevelUpLevel = false;

    #endregion

    #endregion

    #region Unity_Lifecycle_Methods

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Events are added here and removed in OnDisable, so the purchase handler only listens while
    /// this object is active.
    /// </summary>
    void OnEnable()
    {
        AddEvents();
    }

    void Start()
    {

        // Read before any reward of this screen is credited, so the counter later starts from the
        // pre-mission amount.
        initialCoins = PlayerPrefsHelper.GetCoins();
        coins.text = "" + initialCoins;
        levelUpCoinsTopBar.text = "" + PlayerPrefsHelper.GetCoins();
        levelUpDiamondsTopBar.text = "" + PlayerPrefsHelper.GetGold();
    }

    void OnDisable()
    {
        RemoveEvents();
    }

    #endregion
    /// <summary>
    /// Buys whichever offer DisplayComboPackImages last prepared.
    /// </summary>
    public void Buy()
    {
        InAppPurchase._instance.BuyProductID(currentPlaneId);

    }

    /// <summary>
    /// MissionCompleted runs MissionComplete synchronously before its first yield, so XP, coins and
    /// mission configs are already saved when the counter updates below it run.
    /// </summary>
    public void MISSION_COMPLETE(bool first, bool second, bool third, int missionNo)
    {
        FireBaseAnalyticsManager._instance.AnalyticsLevelStart("Mission" + missionNo, 2);
        Debug.Log("Mission Complete Coroutine");
        // The stored index only ever grows, so replaying an earlier mission does not lower it.
        if (PlayerPrefsHelper.getIndex() < missionNo)
        {
            PlayerPrefsHelper.setIndex(missionNo);
        }
        Missions.instance.CompleteMission();
        StartCoroutine(MissionCompleted(first, second, third, missionNo));

        PlayerPrefManager.setContinueMissionComplete(PlayerPrefManager.getContinueMissionComplete() + 1);
        SoundManager._Instance.OpenPromptSounds();
        PlayerPrefsHelper.setMissionCompleteCounter(PlayerPrefsHelper.getMissionCompleteCounter() + 1);

    }
    /// <summary>
    /// Credits the level-up reward fixed by the last CheckCurrentLevel call, then disables the
    /// button so it cannot be claimed twice. The top bar refreshes a second later, once the claim
    /// animation has had time to play.
    /// </summary>
    public void IsClaim()
    {
        PlayerPrefsHelper.SetGold(PlayerPrefsHelper.GetGold() + levelUpRewardDiamond);
        PlayerPrefsHelper.SetCoins(PlayerPrefsHelper.GetCoins() + levelUPRewardCoin);
        _currentLevelUPAnimator.SetBool("isClaim", true);
        claimButton.interactable = false;
        StartCoroutine(UpdateTopBar(1f));
    }
    /// <summary>
    /// Shows one discounted pack. Index 0 is the platinum (diamond) pack and 1 is the gold pack. If
    /// the rolled pack was already bought, the other is shown instead, and if both were bought the
    /// screen goes straight to scene 1. For example, roll 0 with platinum already owned and gold
    /// not shows comboPacksImages[1] at the gold prices.
    /// </summary>
    public void DisplayComboPackImages()
    {
        if(isLevelUpLevel)
        {
            return;
        }

        // The integer overload excludes the upper bound, so the roll runs from 0 to Length - 1.
        randomInt = UnityEngine.Random.Range(0, comboPacksImages.Length);
        Debug.Log("<color=purple> Random Int :: " + randomInt + "</color>");
        Debug.Log("<color=blue> Platinum PACK OFFER :: " + PlayerPrefsHelper.getPlatinumPackOffer());
        Debug.Log("<color=yellow> GOLD PACK OFFER :: " + PlayerPrefsHelper.getGoldPackOffer());
        if (randomInt == 0)
        {
            if (!PlayerPrefsHelper.getPlatinumPackOffer())
            {
                Debug.Log("Platinum Pack Offer");
                comboPacksImages[randomInt].SetActive(true);
                originalPricePlatinum.text = "$" + InAppPurchaseResult.instance.SpecialDiamondOrignalPrice.ToString();
                newPricePlatinum.text = "$" + InAppPurchaseResult.instance.SpecialDiamondFinalPrice.ToString();
                // Recorded so Buy requests the same product that is on screen.
                currentPlaneId = InAppPurchase.Special_Offer_Diamond;
                backImage.SetActive(true);
            }
            else
            {
                if (!PlayerPrefsHelper.getGoldPackOffer() && PlayerPrefsHelper.getPlatinumPackOffer())
                {
                    Debug.Log("Gold Pack Offer");
                    comboPacksImages[randomInt + 1].SetActive(true);
                    originalPriceGold.text = "$" + InAppPurchaseResult.instance.SpecialGolddOrignalPrice.ToString();
                    newPriceGold.text = "$" + InAppPurchaseResult.instance.SpecialGoldFinalPrice.ToString();
                    currentPlaneId = InAppPurchase.Special_Offer_Gold;
                    backImage.SetActive(true);
                }
                else
                {
                    if (PlayerPrefsHelper.getPlatinumPackOffer() && PlayerPrefsHelper.getGoldPackOffer())
                    {
                        Debug.Log("<color=blue>Nothing!!</color>");
                        GameManager._instance.LoadScene(1);
                        return;
                    }
                }

            }
        }
        else
        {
            if (randomInt == 1)
            {
                if (!PlayerPrefsHelper.getGoldPackOffer())
                {
                    Debug.Log("Gold Pack Offer");
                    comboPacksImages[randomInt].SetActive(true);
                    originalPriceGold.text = "$" + InAppPurchaseResult.instance.SpecialGolddOrignalPrice.ToString();
                    newPriceGold.text = "$" + InAppPurchaseResult.instance.SpecialGoldFinalPrice.ToString();
                    currentPlaneId = InAppPurchase.Special_Offer_Gold;
                    backImage.SetActive(true);
                }
                else
                {
                    if (!PlayerPrefsHelper.getPlatinumPackOffer() && PlayerPrefsHelper.getGoldPackOffer())
                    {
                        Debug.Log("Platinum Pack Offer");
                        comboPacksImages[randomInt - 1].SetActive(true);
                        originalPricePlatinum.text = "$" + InAppPurchaseResult.instance.SpecialDiamondOrignalPrice.ToString();
                        newPricePlatinum.text = "$" + InAppPurchaseResult.instance.SpecialDiamondFinalPrice.ToString();
                        currentPlaneId = InAppPurchase.Special_Offer_Diamond;
                        backImage.SetActive(true);
                    }
                    else
                    {
                        if (PlayerPrefsHelper.getPlatinumPackOffer() && PlayerPrefsHelper.getGoldPackOffer())
                        {
                            Debug.Log("<color=red> Nothing </color>");
                            GameManager._instance.LoadScene(1);
                            return;
                        }
                    }
                }
            }

        }


    }
    /// <summary>
    /// Leaves the results screen by loading scene 1.
    /// </summary>
    public void Close()
    {
        GameManager._instance.LoadScene(1);
    }

    /// <summary>
    /// Plays the results in order, one step at a time: panel animation, then base reward at 3.5 s,
    /// stars from 4 s, total at 5 s, and the XP bar, coin counter and level-up check at 6 s.
    /// Realtime waits are needed because MissionComplete set Time.timeScale to 0, which would
    /// freeze scaled waits.
    /// </summary>
    IEnumerator MissionCompleted(bool first, bool second, bool third, int missionNo)
    {
        Debug.Log("Executing this");
        // Must run first, because it fills missionBaseReward, baseCoinValue, coinCounter and the
        // initial level snapshot that the later steps display.
        MissionComplete(first, second, third, missionNo);
        _animatorController.SetBool("animation1", true);
        yield return new WaitForSecondsRealtime(1f);
        Debug.Log("showiing Stars");
        yield return new WaitForSecondsRealtime(2.5f);
        BaseReward.text = "" + missionBaseReward;
        yield return new WaitForSecondsRealtime(0.5f);

        StartCoroutine(ShowStars());
        yield return new WaitForSecondsRealtime(1f);

        // Example: base reward 2000, grade 2 (1000 each) and two newly met objectives give 2000 +
        // 1000 * 2 = 4000.
        TotalRewards.text = "" + (missionBaseReward + baseCoinValue * coinCounter);


        yield return new WaitForSecondsRealtime(1f);

        // Recomputed now that MissionComplete has added the XP, giving the post-mission level and
        // fill.
        CheckCurrentLevel();
        finalPilotLevel = pilotLevel;

        // On a level-up the bar fills from the old fill to full and then refills from zero to the
        // new level's fraction. Otherwise it grows from the old fill to the new one. The level never
        // drops, so no other case exists.
        if (finalPilotLevel > initialPilotLevel)
        {
            Debug.Log("XP 1");
            StartCoroutine(xpBarLerping(initialLevel, 1f));

        }
        else if (finalPilotLevel == initialPilotLevel)
        {
            Debug.Log("XP 2");
            StartCoroutine(xpBarLerping(initialLevel, currentLevel));
        }

        float finalvalue = initialCoins + (missionBaseReward + baseCoinValue * coinCounter);
        StartCoroutine(coinsValueLerp(finalvalue));
        // These three coroutines run side by side. The prompt appears 2 s later, while the bar and
        // counter may still be moving.
        StartCoroutine(LevelUPPromptShow());

    }

    /// <summary>
    /// Drives the star animator one second per star. The animator bools picked depend on which of
    /// objectives 2 and 3 were met: both met gives staranimation2, staranimation3, animation2. Only
    /// 3 met gives skipstar2, staranimation3, skipstarend2. Only 2 met gives staranimation2 then
    /// skipstar3. Neither met gives skipstarall then skipstar3.
    /// </summary>
    IEnumerator ShowStars()
    {
        Stars[0].SetActive(updatedConfig.isObjective1);
        _animatorController.SetBool("staranimation1", updatedConfig.isObjective1);
        yield return new WaitForSecondsRealtime(1f);
        if (updatedConfig.isObjective2)
        {
            _animatorController.SetBool("staranimation2", true);
        }
        else if (!updatedConfig.isObjective2 && updatedConfig.isObjective3)
        {

            _animatorController.SetBool("skipstar2", true);
        }
        else if (!updatedConfig.isObjective2 && !updatedConfig.isObjective3)
        {
            _animatorController.SetBool("skipstarall", true);
        }
        yield return new WaitForSecondsRealtime(1f);
        if (updatedConfig.isObjective3)
        {
            Stars[2].SetActive(true);
            _animatorController.SetBool("staranimation3", true);
        }
        else
        {
            _animatorController.SetBool("staranimation3", false);
            _animatorController.SetBool("skipstar3", true);
            Stars[2].SetActive(false);
        }
        yield return new WaitForSecondsRealtime(1f);
        if (updatedConfig.isObjective2 && updatedConfig.isObjective3)
        {
            _animatorController.SetBool("animation2", true);
        }
        else
        {

            if (!updatedConfig.isObjective2 && updatedConfig.isObjective3)
            {

                _animatorController.SetBool("skipstarend2", true);
            }
        }
    }

    /// <summary>
    /// Counts the coin label up in ten equal steps, about one per frame. For example, 1000 to 5000
    /// steps by 400 and shows 1400, 1800 and so on. If finalvalue is not above initialCoins, the
    /// loop never runs and the label is left as it was.
    /// </summary>
    IEnumerator coinsValueLerp(float finalvalue)
    {
        yield return new WaitForSecondsRealtime(0.5f);
        float currentcoinValue = initialCoins;
        // Always measured from initialCoins, so calls from UpdateTopBar also replay the count from
        // the pre-mission total.
        float increaseAmount = (finalvalue - initialCoins) / 10f;
        Debug.Log("Increase Amount :: " + increaseAmount);
        while (currentcoinValue < finalvalue)
        {
            yield return new WaitForSecondsRealtime(0.0000001f);
            currentcoinValue += increaseAmount;
            coins.text = "" + (int)currentcoinValue;
        }

    }


    /// <summary>
    /// Advances the fill by 0.01 about every 2 ms. On a level-up, the second block tops the bar up
    /// to max (1), and the third restarts it from 0 up to the new level's fraction. Example: 0.8 at
    /// level 2 rising to 0.4 at level 3 fills 0.8 to 1 in about 20 steps, then 0 to 0.4.
    /// </summary>
    IEnumerator xpBarLerping(float min, float max)
    {
        yield return new WaitForSecondsRealtime(0.1f);
        float currentValue = min;
        Debug.Log("MAX :: " + max);
        xpBarFill.fillAmount = currentValue;

        if (initialPilotLevel == finalPilotLevel) // Simple Lerp in the same level
        {
            while (currentValue < max)
            {
                Debug.Log("1");
                yield return new WaitForSecondsRealtime(.002f);
                currentValue += .01f;

                xpBarFill.fillAmount = currentValue;
            }
        }
        if (initialPilotLevel < finalPilotLevel) // Complete the Lerp at same Level
        {
            while (currentValue < max)
            {
                Debug.Log("2");
                yield return new WaitForSecondsRealtime(.002f);
                currentValue += .01f;

                xpBarFill.fillAmount = currentValue;
            }
        }
        // Image clamps fillAmount to the 0..1 range, so any small float overshoot past 1 still
        // reads as exactly full here.
        if (initialPilotLevel < finalPilotLevel && xpBarFill.fillAmount >= 1f) // Start next Level from Lerp from zero
        {
            currentValue = 0;
            while (currentValue < currentLevel)
            {
                Debug.Log("3");
                yield return new WaitForSecondsRealtime(.002f);
                currentValue += .01f;

                xpBarFill.fillAmount = currentValue;
            }
        }
    }

    IEnumerator LevelUPPromptShow()
    {
        yield return new WaitForSecondsRealtime(2.0f);
        if (initialPilotLevel < finalPilotLevel)
        {

            currentLevelUPPrompt.SetActive(true);
        }
    }

    /// <summary>
    /// Waits for the claim animation, then shows the coin and diamond totals that IsClaim just
    /// saved.
    /// </summary>
    IEnumerator UpdateTopBar(float timer)
    {
        yield return new WaitForSecondsRealtime(timer);
        levelUpDiamondsTopBar.text = "" + PlayerPrefsHelper.GetGold();
        levelUpCoinsTopBar.text = "" + PlayerPrefsHelper.GetCoins();
        StartCoroutine(coinsValueLerp(PlayerPrefsHelper.GetCoins()));

    }

    /// <summary>
    /// Maps stored XP to a pilot level using fixed bands: below 350 is level 1, below 3500 level 2,
    /// up to 89900 and above for level 9. It also writes the level texts and the level-up reward
    /// for that level. Negative XP matches no band and leaves every field unchanged.
    /// </summary>
    void CheckCurrentLevel()
    {
        float XpLevel = PlayerPrefsHelper.getXPLevel();
        Debug.Log("Current XP ::" + XpLevel);

        // LEVEL 1

        if (XpLevel >= 0 && XpLevel < 350)
        {
            LevelText.text = "Lv.1";
            LevelUpText.text = "1";
            // The fraction is XP divided by the band's upper bound, not progress within the band.
            // For example, XP 2000 at level 2 gives 2000 / 3500 ≈ 0.57, and XP 350 starts level 2
            // at 0.1.
            currentLevel = XpLevel / 350;
            Debug.Log("<color=red> Level ::" + currentLevel + "</color>");
            pilotLevel = 1;
        }

        // LEVEL 2

        else if (XpLevel >= 350 && XpLevel < 3500)
        {


            LevelUpText.text = "2";
            LevelText.text = "Lv.2";

            levelUPRewardCoin = 5000;
            levelUpRewardDiamond = 1;
            levelUpCoins.text = levelUPRewardCoin + " Coins";
            levelUpDiamonds.text = levelUpRewardDiamond + " Diamond";

            levelUPDiamondsAnim.text = "+1";
            levelUPCoinsAnim.text = "+5000";

            currentLevel = XpLevel / 3500;
            Debug.Log("<color=green> Level ::" + currentLevel + "</color>");
            pilotLevel = 2;
        }

        // LEVEL 3

        else if (XpLevel >= 3500 && XpLevel < 9900)
        {

            LevelUpText.text = "3";
            LevelText.text = "Lv.3";

            levelUPRewardCoin = 10000;
            levelUpRewardDiamond = 1;
            levelUpCoins.text = levelUPRewardCoin + " Coins";
            levelUpDiamonds.text = levelUpRewardDiamond + " Diamond";

            levelUPDiamondsAnim.text = "+1";
            levelUPCoinsAnim.text = "+10000";

            currentLevel = XpLevel / 9900;
            Debug.Log("<color=red> Level ::" + currentLevel + "</color>");
            pilotLevel = 3;

        }

        // LEVEL 4
        else if (XpLevel >= 9900 && XpLevel < 19500)
        {
            LevelUpText.text = "4";
            LevelText.text = "Lv.4";

            levelUPRewardCoin = 30000;
            levelUpRewardDiamond = 2;
            levelUpCoins.text = levelUPRewardCoin + " Coins";
            levelUpDiamonds.text = levelUpRewardDiamond + " Diamond";

            levelUPDiamondsAnim.text = "+2";
            levelUPCoinsAnim.text = "+30000";

            currentLevel = XpLevel / 19500;
            Debug.Log("<color=red> Level ::" + currentLevel + "</color>");
            pilotLevel = 4;
        }

        // LEVEL 5
        else if (XpLevel >= 19500 && XpLevel < 32300)
        {

            LevelUpText.text = "5";
            LevelText.text = "Lv.5";

            levelUPRewardCoin = 60000;
            levelUpRewardDiamond = 2;
            levelUpCoins.text = levelUPRewardCoin + " Coins";
            levelUpDiamonds.text = levelUpRewardDiamond + " Diamond";

            levelUPDiamondsAnim.text = "+2";
            levelUPCoinsAnim.text = "+60000";

            currentLevel = XpLevel / 32300;
            Debug.Log("<color=red> Level ::" + currentLevel + "</color>");
            pilotLevel = 5;
        }
        // LEVEL 6
        else if (XpLevel >= 32300 && XpLevel < 48300)
        {

            LevelUpText.text = "6";
            LevelText.text = "Lv.6";

            levelUPRewardCoin = 90000;
            levelUpRewardDiamond = 3;
            levelUpCoins.text = levelUPRewardCoin + " Coins";
            levelUpDiamonds.text = levelUpRewardDiamond + " Diamond";

            levelUPDiamondsAnim.text = "+3";
            levelUPCoinsAnim.text = "+90000";

            currentLevel = XpLevel / 48300;
            Debug.Log("<color=red> Level ::" + currentLevel + "</color>");
            pilotLevel = 6;

        }

        // LEVEL 7
        else if (XpLevel >= 48300 && XpLevel < 67500)
        {

            LevelUpText.text = "7";
            LevelText.text = "Lv.7";

            levelUPRewardCoin = 140000;
            levelUpRewardDiamond = 3;

            currentLevel = XpLevel / 67500;
            levelUpCoins.text = levelUPRewardCoin + " Coins";
            levelUpDiamonds.text = levelUpRewardDiamond + " Diamond";

            levelUPDiamondsAnim.text = "+3";
            levelUPCoinsAnim.text = "+140000";
            Debug.Log("<color=red> Level ::" + currentLevel + "</color>");
            pilotLevel = 7;

        }

        // LEVEL 8
        else if (XpLevel >= 67500 && XpLevel < 89900)
        {

            LevelUpText.text = "8";
            LevelText.text = "Lv.8";

            levelUPRewardCoin = 200000;
            levelUpRewardDiamond = 3;

            currentLevel = XpLevel / 89900;
            levelUpCoins.text = levelUPRewardCoin + " Coins";
            levelUpDiamonds.text = levelUpRewardDiamond + " Diamond";

            levelUPDiamondsAnim.text = "+3";
            levelUPCoinsAnim.text = "+200000";

            Debug.Log("<color=red> Level ::" + currentLevel + "</color>");
            pilotLevel = 8;

        }

        // LEVEL 9
        else if (XpLevel >= 89900)
        {

            LevelUpText.text = "9";
            LevelText.text = "Lv.9";
            levelUpCoins.text = "Max Level";
            levelUpDiamonds.text = "Max Level";

            levelUPDiamondsAnim.text = "MAX Level";
            levelUPCoinsAnim.text = "MAX Level";

            // At the top level, currentLevel holds the raw XP value rather than a fraction.
            currentLevel = XpLevel;

            Debug.Log("<color=red> Level ::" + currentLevel + "</color>");
            pilotLevel = 9;

        }

    }

    /// <summary>
    /// Returns the point a Time.deltaTime fraction of the way from min to max.
    /// </summary>
    float Lerp(float min, float max)
    {
        float from = 0;
        from += Mathf.Lerp(min, max, Time.deltaTime);
        return from;
    }

    /// <summary>
    /// Refreshes the top bar and advances the level-up animator. Setting isLevelUpLevel stops
    /// DisplayComboPackImages from showing an offer afterwards.
    /// </summary>
    public void LevelUPNextScreen()
    {
        levelUpDiamondsTopBar.text = "" + PlayerPrefsHelper.GetGold();
        levelUpCoinsTopBar.text = "" + PlayerPrefsHelper.GetCoins();

        _currentLevelUPAnimator.SetBool("isPressed", true);
        isLevelUpLevel = true ;
    }


    /// <summary>
    /// Applies the rewards and saves progress. The first CheckCurrentLevel call snapshots the level
    /// before any XP is added, which MissionCompleted compares against after its own call.
    /// </summary>
    void MissionComplete(bool first, bool second, bool third, int missionNo)
    {
        SoundManager._Instance.stopShootFx();
        CheckCurrentLevel();
        initialLevel = currentLevel;
        Debug.Log("<color=red> Initial Level :: " + initialLevel + "</color>");


        initialPilotLevel = pilotLevel;
        Debug.Log("<color=red> Initial Case :: " + initialPilotLevel + "</color>");

        GamePlayManager._Instance._aeroplane.Immobilize(true);

        MissionsObjectConfig savedConfig = MissionContainer.instance.allMissionsConfig[missionNo];
        // Reads the entry after missionNo, so the config list needs one more entry than the
        // mission being completed.
        nextmissionConfig = MissionContainer.instance.allMissionsConfig[missionNo + 1];

        missionBaseReward = BaseRewardsManager.instance.Levels[missionNo];

        #region Objectives

        // Mission 0 uses fixed tutorial objective texts instead of the saved ones.
        if (missionNo > 0)
        {
            objective1.text = savedConfig.objective1;
            objective2.text = savedConfig.objective2;
            objective3.text = savedConfig.objective3;
        }
        else
        {
            objective1.text = "Learn to Take Off";
            objective2.text = "Learn to Handle the Aircraft";
            objective3.text = "Learn to Land the Aircraft";
        }
        #endregion

        // A stored count of 0 means a first completion: XP and the full base reward are credited.
        // Replays grant no XP.
        if (savedConfig.missionCounter == 0)
        {

            PlayerPrefsHelper.setXPLevel(PlayerPrefsHelper.getXPLevel() + XPManager.instance.Levels[missionNo]);
            PlayerPrefsHelper.SetCoins(PlayerPrefsHelper.GetCoins() + BaseRewardsManager.instance.Levels[missionNo]);

            missionCounter = savedConfig.missionCounter + 1;
            Debug.Log("<color=yellow> Coins in Mission Counter:: " + savedConfig.missionCounter + " Coins :: " + PlayerPrefsHelper.GetCoins() + "</color>");


        }
        else
        {
            // On replays, objectives met on an earlier run stay met even if this run missed them,
            // so stars and flags are never lost.
            if (savedConfig.isObjective1)
            {
                first = true;
            }
            if (savedConfig.isObjective2)
            {
                second = true;
            }
            if (savedConfig.isObjective3)
            {
                third = true;
            }

            Debug.Log("Played more than 1 time");
            // Integer division, so a base of 2000 gives 500 and a base of 1001 gives 250.
            PlayerPrefsHelper.SetCoins(PlayerPrefsHelper.GetCoins() + BaseRewardsManager.instance.Levels[missionNo] / 4);
            missionBaseReward = BaseRewardsManager.instance.Levels[missionNo] / 4;
            missionCounter = savedConfig.missionCounter + 1;
        }

        missionNumber = missionNo;

        updatedConfig = new MissionsObjectConfig(savedConfig.isUnlocked,
                                                 savedConfig.isActive,
                                                 savedConfig.Name,
                                                 savedConfig.m_SinglePistonLand,
                                                 savedConfig.m_Stunt, savedConfig.m_SinglePistonWater, savedConfig.m_Passenger,
                                                 savedConfig.m_Cargo, savedConfig.m_Fighter, first, second, third,
                                                 missionCounter, savedConfig.grade,
                                                 savedConfig.objective1, savedConfig.objective2, savedConfig.objective3);

        MissionContainer.instance.SaveData(missionNo, updatedConfig);

        // Rebuilt with true in the argument position that savedConfig.isUnlocked fills for this
        // mission, which unlocks the next mission while keeping its other saved values.
        nextmissionConfig = new MissionsObjectConfig(true, nextmissionConfig.isActive,
                                                 nextmissionConfig.Name,
                                                 nextmissionConfig.m_SinglePistonLand,
                                                 nextmissionConfig.m_Stunt, nextmissionConfig.m_SinglePistonWater, nextmissionConfig.m_Passenger,
                                                 nextmissionConfig.m_Cargo, nextmissionConfig.m_Fighter, nextmissionConfig.isObjective1,
                                                 nextmissionConfig.isObjective2, nextmissionConfig.isObjective3,
                                                 nextmissionConfig.missionCounter, nextmissionConfig.grade,
                                                 nextmissionConfig.objective1, nextmissionConfig.objective2, nextmissionConfig.objective3);

        MissionContainer.instance.SaveData(missionNo + 1, nextmissionConfig);

        // Any grade outside 1 to 5 returns here. That skips the objective bonuses, hiding the game
        // UI, the pause and missionSuccessful.
        switch (savedConfig.grade)
        {
            case 1:
                baseCoinValue = 500;
                break;
            case 2:
                baseCoinValue = 1000;
                break;
            case 3:
                baseCoinValue = 1500;
                break;
            case 4:
                baseCoinValue = 2000;
                break;
            case 5:
                baseCoinValue = 2500;
                break;
            default:
                return;
        }

        // Only objectives that were unmet in the save and are met now earn the bonus. Because
        // replay flags are merged above, objectives already earned never pay twice. Example: grade
        // 3 with objectives 1 and 3 newly met adds 1500 * 2 = 3000.
        if (!savedConfig.isObjective1 && updatedConfig.isObjective1)
        {
            coinCounter++;
            Objective1Reward.text = "" + baseCoinValue;

        }
        if (!savedConfig.isObjective2 && updatedConfig.isObjective2)
        {
            coinCounter++;
            Objective2Reward.text = "" + baseCoinValue;
        }
        if (!savedConfig.isObjective3 && updatedConfig.isObjective3)
        {
            coinCounter++;
            Objective3Reward.text = "" + baseCoinValue;
        }
        PlayerPrefsHelper.SetCoins(PlayerPrefsHelper.GetCoins() + baseCoinValue * coinCounter);

        Debug.Log("<color=blue> Coins After :: " + PlayerPrefsHelper.GetCoins() + "</color>");

        Debug.Log("<color=red> XP Level  " + PlayerPrefsHelper.getXPLevel() + "</color>");

        m_GameUI.SetActive(false);
        timerGameOver += Time.deltaTime;

        // The camera switch and the pause happen only on the first success handled by this
        // instance.
        if (!missionSuccessful)
        {
            _cameraFollowScript.MissionCompleteCamera();
            Time.timeScale = 0;
        }

        missionSuccessful = true;
    }

    #region Event_Subscriptions

    void AddEvents()
    {
        // Both offer events share one handler, which works out the product from randomInt and the
        // saved offer flags.
        InAppPurchase._instance._Special_Offer_Diamond += _Combo_Buy_Successfully;
        InAppPurchase._instance._Special_Offer_Gold += _Combo_Buy_Successfully;
    }

    void RemoveEvents()
    {
        InAppPurchase._instance._Special_Offer_Diamond -= _Combo_Buy_Successfully;
        InAppPurchase._instance._Special_Offer_Gold -= _Combo_Buy_Successfully;
    }


    /// <summary>
    /// Repeats DisplayComboPackImages' choice, so it relies on the offer flags being unchanged
    /// since the offer was shown. For example, with roll 0 and platinum still unbought, the shown
    /// pack was platinum, so that flag is set. After recording the pack, both buy buttons are
    /// disabled and scene 1 loads.
    /// </summary>
    void _Combo_Buy_Successfully()
    {
        Debug.Log("Combo Pack Successfully purchased in MissionCompleteManager");
        if (randomInt == 0)
        {
            if (!PlayerPrefsHelper.getPlatinumPackOffer())
            {
                Debug.Log("Bought Platinum Pack");
                PlayerPrefsHelper.setPlatinumPackOffer(true);

            }
            else
            {
                Debug.Log("Bought Gold Pack");
                PlayerPrefsHelper.setGoldPackOffer(true);
            }
        }
        else
        {
            if (randomInt == 1)
            {
                if (!PlayerPrefsHelper.getGoldPackOffer())
                {
                    Debug.Log("Bought Gold Pack");
                    PlayerPrefsHelper.setGoldPackOffer(true);
                }
                else
                {
                    Debug.Log("Bought Platinum Pack");
                    PlayerPrefsHelper.setPlatinumPackOffer(true);
                }
            }
        }
        if (BuyPlaneButtonPlatinum != null)
        {
            BuyPlaneButtonPlatinum.GetComponent<Button>().interactable = false;

        }
        if (BuyPlaneButtonGold != null)
        {
            BuyPlaneButtonGold.GetComponent<Button>().interactable = false;
        }

        GameManager._instance.LoadScene(1);
    }

    #endregion
}
