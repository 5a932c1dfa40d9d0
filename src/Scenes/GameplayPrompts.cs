/*
 * Builds the gameplay prompts under one "Prompts" object on the canvas and hands each piece to the
 * component that drives it. Prompts is the entry point: it makes the mission description, the
 * pause menu, and the checkpoint and refuel notices, then calls MissionComplete and MissionFailed
 * for the two end screens. Nearly every screen is created inactive, so it stays hidden until game
 * code turns it on. GamePlayManager shares several objects with the end-screen managers, such as
 * the complete screen and its Stars array. Buttons get their listeners through MakeButton, which
 * runs them in the order given.
 */
using UnityEngine;
using UnityEngine.UI;
using static Layout;

/// <summary>
/// The gameplay prompts: the mission description with its Accept, the pause menu and its control
/// scheme settings, the mission complete screen (shown by its animator's "animation1", as its clip
/// does) with the level-up claim and the combo pack offer, and the mission failed screen with the
/// recommended plane.
/// </summary>
public static partial class GameplayLayout
{
    static void Prompts(GamePlayManager game, GameObject canvas, CameraFollow cameraFollow, AeroplanesContainer planes)
    {
        GameObject prompts = Make("Prompts", canvas);
        // GamePlayManager keeps the parent of every prompt made below.
        game.prompts = prompts;

        game.descriptionPrompt = Make("Description", prompts, false);
        game.missionName = Add<Text>("MissionName", game.descriptionPrompt);
        game.descriptionText = Add<Text>("DescriptionText", game.descriptionPrompt);
        game.objective1 = Add<Text>("Objective1", game.descriptionPrompt);
        game.objective2 = Add<Text>("Objective2", game.descriptionPrompt);
        game.objective3 = Add<Text>("Objective3", game.descriptionPrompt);
        MakeButton("Accept", game.descriptionPrompt, game.DescriptionAccept);

        game.pausePrompt = Make("Pause", prompts, false);
        game.GamePlayPauseButtons = Make("PauseButtons", game.pausePrompt);
        MakeButton("Resume", game.GamePlayPauseButtons, game.Resume);
        MakeButton("Restart", game.GamePlayPauseButtons, game.Restart);
        MakeButton("Home", game.GamePlayPauseButtons, game.Home);
        // The settings panel starts hidden. The Settings button only switches it on, and
        // PauseManager's Back, wired in PauseSettings, is its way out.
        GameObject settings = Make("PauseSettings", game.pausePrompt, false);
        MakeButton("Settings", game.GamePlayPauseButtons, () => settings.SetActive(true));
        PauseSettings(settings);
        // The free-mode pause buttons are made empty and hidden. No button is added to them here.
        game.FreeModePauseButtons = Make("FreeModePauseButtons", game.pausePrompt, false);

        game.wrongCheckPointPrompt = Make("WrongCheckpoint", prompts, false);
        Add<Text>("Text", game.wrongCheckPointPrompt).text = "Wrong checkpoint!";
        game.wrongAngleCheckPointPrompt = Make("WrongAngle", prompts, false);
        Add<Text>("Text", game.wrongAngleCheckPointPrompt).text = "Keep the wings level through the checkpoint!";
        game.RefuelPrompt = Make("RefuelDone", prompts, false);
        Add<Text>("Text", game.RefuelPrompt).text = "Refuelled";

        MissionComplete(game, prompts, cameraFollow);
        MissionFailed(game, prompts, planes);
    }

    /// <summary>
    /// The pause menu's control scheme switch: element 0 shows the state stored as 0 (tilt), element
    /// 1 the state stored as 1 (joystick), as in the menu's settings.
    /// </summary>
    static void PauseSettings(GameObject panel)
    {
        PauseManager pause = panel.AddComponent<PauseManager>();
        pause.m_SettingsPanel = panel;
        // The order sets the meaning: index 0 is tilt (state false) and index 1 is joystick (state
        // true).
        pause.m_ControlScheme = new[] { Scheme("Tilt", panel, pause, false), Scheme("Joystick", panel, pause, true) };
        MakeButton("Back", panel, pause.Back);
    }

    static GameObject Scheme(string name, GameObject panel, PauseManager pause, bool state)
    {
        // Each click runs CheckState with the button's own state, then CheckType. The lambda reads
        // Settings.ControlScheme at click time, not when the button is built.
        GameObject button = MakeButton(name, panel, () => pause.CheckState(state), () => pause.CheckType((int)Settings.ControlScheme));
        // Each scheme button gets a CanvasGroup, as the menu's switches do.
        button.AddComponent<CanvasGroup>();
        return button;
    }

    static void MissionComplete(GamePlayManager game, GameObject prompts, CameraFollow cameraFollow)
    {
        // MissionCompleteManager sits on its own active object, apart from the complete screen,
        // which starts hidden.
        MissionCompleteManager complete = Make("MissionCompleteManager", prompts).AddComponent<MissionCompleteManager>();
        complete._cameraFollowScript = cameraFollow;
        complete.m_GameUI = game.m_GameUI;
        complete._animatorController = complete.gameObject.AddComponent<Animator>();
        GameObject screen = Make("MissionComplete", prompts, false);
        // GamePlayManager and MissionCompleteManager hold the same screen object.
        game.MissionCompletePrompt = complete.MissionCompletePrompt = screen;
        Engine.ShowWhile(complete._animatorController, "animation1", screen);

        complete.objective1 = Add<Text>("Objective1", screen);
        complete.Objective1Reward = Add<Text>("Objective1Reward", screen);
        complete.objective2 = Add<Text>("Objective2", screen);
        complete.Objective2Reward = Add<Text>("Objective2Reward", screen);
        complete.objective3 = Add<Text>("Objective3", screen);
        complete.Objective3Reward = Add<Text>("Objective3Reward", screen);
        complete.BaseReward = Add<Text>("BaseReward", screen);
        complete.TotalRewards = Add<Text>("TotalRewards", screen);
        complete.coins = Add<Text>("Coins", screen);
        complete.LevelText = Add<Text>("Level", screen);
        complete.xpBarFill = Add<Image>("XPBar", screen);
        game.missionTimerTextMissionComplete = Add<Text>("MissionTime", screen);
        // There are three stars, Star1 to Star3, all hidden at first.
        complete.Stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
            complete.Stars[i] = Make("Star" + (i + 1), screen, false);
        // The first and third stars are set by the code; the second shows with its clip.
        Engine.ShowWhile(complete._animatorController, "staranimation2", complete.Stars[1]);
        // This shares the same array, not a copy, so both managers see the same three star
        // objects.
        game.Stars = complete.Stars;
        // Next passes true to NextButton. The other three buttons call GamePlayManager methods
        // directly.
        MakeButton("Next", screen, () => game.NextButton(true));
        MakeButton("Levels", screen, game.Levels);
        MakeButton("Home", screen, game.Home);
        MakeButton("Restart", screen, game.Restart);

        // The level-up panel is a child of the complete screen, so it can only appear while that
        // screen is active.
        GameObject levelUp = Make("LevelUp", screen, false);
        complete.currentLevelUPPrompt = levelUp;
        complete._currentLevelUPAnimator = levelUp.AddComponent<Animator>();
        complete.LevelUpText = Add<Text>("NewLevel", levelUp);
        complete.levelUpCoins = Add<Text>("RewardCoins", levelUp);
        complete.levelUpDiamonds = Add<Text>("RewardDiamonds", levelUp);
        complete.levelUpCoinsTopBar = Add<Text>("CoinBalance", levelUp);
        complete.levelUpDiamondsTopBar = Add<Text>("DiamondBalance", levelUp);
        complete.levelUPCoinsAnim = Add<Text>("CoinsAdded", levelUp);
        complete.levelUPDiamondsAnim = Add<Text>("DiamondsAdded", levelUp);
        complete.claimButton = MakeButton("Claim", levelUp, complete.IsClaim).GetComponent<Button>();
        // Continue runs LevelUPNextScreen first and only then hides the level-up panel.
        MakeButton("Continue", levelUp, complete.LevelUPNextScreen, () => levelUp.SetActive(false));

        // The combo packs offered on every fourth completion: 0 platinum (diamonds), 1 gold.
        complete.backImage = Make("ComboBack", screen, false);
        complete.comboPacksImages = new[] { Make("PlatinumPack", screen, false), Make("GoldPack", screen, false) };
        // Both Buy buttons call the same complete.Buy. Each one sits inside its own pack object.
        complete.BuyPlaneButtonPlatinum = MakeButton("Buy", complete.comboPacksImages[0], complete.Buy);
        complete.BuyPlaneButtonGold = MakeButton("Buy", complete.comboPacksImages[1], complete.Buy);
        // The price texts follow the pack indexes: the first two belong to pack 0 and the last two
        // to pack 1.
        complete.originalPricePlatinum = Add<Text>("OriginalPrice", complete.comboPacksImages[0]);
        complete.newPricePlatinum = Add<Text>("Price", complete.comboPacksImages[0]);
        complete.originalPriceGold = Add<Text>("OriginalPrice", complete.comboPacksImages[1]);
        complete.newPriceGold = Add<Text>("Price", complete.comboPacksImages[1]);
        // Each pack gets its own Close button, and both call complete.Close.
        foreach (GameObject pack in complete.comboPacksImages)
            MakeButton("Close", pack, complete.Close);
    }

    static void MissionFailed(GamePlayManager game, GameObject prompts, AeroplanesContainer planes)
    {
        // As with the complete screen, the failed manager lives on an active object of its own,
        // while its screen starts hidden.
        MissionFailedManager failed = Make("MissionFailedManager", prompts).AddComponent<MissionFailedManager>();
        // The failed manager is given the scene's aeroplane list.
        failed.m_ApContainer = planes;
        GameObject screen = Make("MissionFailed", prompts, false);
        game.MissionFailedPrompt = screen;
        failed.HeadingText = Add<Text>("Heading", screen);
        failed.HeadingText.text = "Mission Failed";
        failed.FailText = Add<Text>("Reason", screen);
        failed.stars = Make("Stars", screen);
        // GamePlayManager holds the recommended plane's image, while MissionFailedManager holds
        // that plane's texts and Buy button.
        game.MissionFailedPlaneRecommendationImage = Add<Image>("RecommendedPlane", screen);
        failed.BuyPlaneText = Add<Text>("BuyPlaneText", screen);
        failed.BuyPlaneText.text = "Try this plane";
        failed.originalPrice = Add<Text>("OriginalPrice", screen);
        failed.newPrice = Add<Text>("Price", screen);
        failed.BuyPlaneButton = MakeButton("BuyPlane", screen, failed.Buy);
        // Retry calls the same Restart as the pause menu's Restart button.
        MakeButton("Retry", screen, game.Restart);
        MakeButton("Home", screen, game.Home);
    }
}
