/*
 * Drives the main menu scene as a player would. Each test loads build index 1, advances engine
 * time by single steps or longer runs, clicks objects by name, and then checks stored preferences,
 * which panels are active, and the text and sprites on screen. Open marks the menu tutorial as
 * visited, waits past the first second, switches to a panel and waits out both the switch and a
 * mission page's auto-selection. After each click that changes panel, the test runs at least
 * Switch before reading ActivePanels, because panel changes are timed. Tests that leave the menu
 * first register scene 2 with an empty setup, and restarts go through Engine.Reset followed by
 * Load or Open.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu's jobs, through the scene layout the host loads, clicked as a player does.</summary>
public class MenuTests : EngineTest
{
    // A panel switch (0.5 s for Back and specificPanel, 0.55 s for NextScene), with frames to spare.
    const float Switch = 0.7f;

    /// <summary>
    /// This is read afresh on every use, so after a reload or Engine.Reset it gives whatever
    /// instance is current.
    /// </summary>
    static MainMenuManager Menu { get { return MainMenuManager.instance; } }

    /// <summary>
    /// The layouts are registered before scene 1 loads, and one 30 fps step follows so that code
    /// waiting for the first frame has run. Callers store any preferences they need before calling
    /// this.
    /// </summary>
    static void Load()
    {
        SceneLayouts.RegisterAll();
        Engine.LoadScene(1);
        Engine.Step(1f / 30f);
    }

    /// <summary>
    /// The menu after the first start's tutorial, past its first second (the mission locks), on
    /// the given panel; a mission page has made its auto-selection.
    /// </summary>
    static void Open(int panel = 0)
    {
        // Without this flag, a first start shows the tutorial plane and no menu panel, as the
        // tutorial test checks.
        PlayerPrefsHelper.setMenuTutorialVisit(true);
        Load();
        Engine.Run(1.1f);
        Menu.specificPanel(panel);
        // Switch covers the panel change, and the extra 0.7 s lets a mission page finish its
        // auto-selection before anything is read.
        Engine.Run(Switch + 0.7f);
    }

    /// <summary>
    /// Gives the indices, in ascending order, of the active panels among the first twelve in
    /// m_Panels. It is empty during the first-start tutorial, and comparing it with a one-element
    /// array proves exactly one panel is shown.
    /// </summary>
    static int[] ActivePanels() { return Enumerable.Range(0, 12).Where(i => Menu.m_Panels[i].activeSelf).ToArray(); }

    [Fact]
    public void FirstStartWritesTheDefaultsOnceAndEachMenuWakeCounts()
    {
        Load();
        // A fresh store gets 500 coins, 1 gold, and sound and music on, and one menu wake gives an
        // open count of 1.
        Assert.Equal(new object[] { 500, 1, true, true, 1 }, new object[] { PlayerPrefsHelper.GetCoins(), PlayerPrefsHelper.GetGold(),
            PlayerPrefsHelper.getSound(), PlayerPrefsHelper.getMusic(), PlayerPrefsHelper.getGameOpenCount() });
        // The 20 coins must survive the reload and Engine.Reset below, so Reset keeps stored
        // preferences and the defaults are not written over them.
        PlayerPrefsHelper.SetCoins(20);
        Engine.LoadScene(1);
        Engine.Reset();
        Load();
        Assert.Equal(20, PlayerPrefsHelper.GetCoins());
        // The count is 3 from three wakes: the first Load, the bare LoadScene and the second Load.
        Assert.Equal(3, PlayerPrefsHelper.getGameOpenCount());
    }

    [Fact]
    public void FirstStartPlaysTheTutorialFromItsPlaneAndTheNextStartShowsTheMainMenu()
    {
        Load();
        // A first start shows no menu panel at all, only the tutorial plane and its start object.
        Assert.Empty(ActivePanels());
        Assert.True(Menu.m_TutorialStartPlane.activeSelf && Menu.StartingTutorialObject.activeSelf);
        // Scene 2 has an empty setup only so that the load StartTutorial triggers has a build
        // index to check.
        Engine.RegisterScene(2, "GamePlay", () => { });
        Click("StartTutorial");
        Engine.Run(0.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        // The tutorial is stored as mission 1 flown with plane 4.
        Assert.Equal((1, 4), (PlayerPrefsHelper.getCurrentMission(), PlayerPrefsHelper.getAeroplane()));
        // Reloading now shows panel 0 without setting any flag, so the StartTutorial click itself
        // stored that the first start is over.
        Engine.LoadScene(1);
        Assert.Equal(new[] { 0 }, ActivePanels());
        Assert.False(Menu.m_TutorialStartPlane.activeSelf);
    }

    [Fact]
    public void MainMenuButtonsOpenTheirPanelsAndEachBackReturns()
    {
        Open();
        // Settings and Info can be open together, and each closes through its own Close button.
        Click("SettingsButton");
        Click("InfoButton");
        Assert.True(Menu.m_Settings.activeSelf && Menu.m_info.activeSelf);
        Click("Settings/Close");
        Click("Info/Close");
        Assert.False(Menu.m_Settings.activeSelf || Menu.m_info.activeSelf);
        Click("Play");
        Engine.Run(Switch + 0.5f);
        // The mode select's top bar fades in over about a second while the flash over it fades out.
        Assert.InRange(Get<CanvasGroup>("ModeSelect/TopBar").alpha, 0.1f, 0.9f);
        Assert.InRange(Get<CanvasGroup>("TopBar/Flash").alpha, 0.1f, 0.9f);
        Click("Flying Mission");
        Engine.Run(0.5f + Switch);
        Assert.Equal(new[] { 2 }, ActivePanels());
        // Flying Mission led to panel 2, the grade select, and each Back steps one panel down: 2,
        // then 1, then 0.
        Click("GradeSelect/Back");
        Engine.Run(Switch);
        Assert.Equal(new[] { 1 }, ActivePanels());
        Click("ModeSelect/Back");
        Engine.Run(Switch);
        Assert.Equal(new[] { 0 }, ActivePanels());
    }

    [Fact]
    public void ChosenGradeOpensItsOwnPageWhoseMissionLeadsToThePlaneSelectAndBack()
    {
        // A stored index of 7 leaves Mission8 on the grade 2 page open to click.
        PlayerPrefsHelper.setIndex(7);
        Open(1);
        Click("Flying Mission");
        Engine.Run(0.5f + Switch);
        Click("Grade2");
        Engine.Run(0.5f + Switch);
        // Grade pages follow the grade select, and Grade2 opens panel 4.
        Assert.Equal(new[] { 4 }, ActivePanels());
        Assert.Equal("GRADE 2", Get<Text>("Grade2Missions/GradeText").text);
        Click("Mission8");
        Engine.Run(0.2f);
        // The mission index is zero-based: clicking Mission8 stores 7 as the index and 8 as the
        // current mission number.
        Assert.Equal((7, 8), (PlayerPrefsHelper.getMissionIndex(), PlayerPrefsHelper.getCurrentMission()));
        Assert.Equal("Mission 8 objective 1", Get<Text>("Grade2Missions/MissionSummary/Objectives/Objective1").text);
        Click("Grade2Missions/MissionSummary/Next");
        Engine.Run(Switch);
        Assert.Equal(new[] { 8 }, ActivePanels());
        // The next assert runs with no wait, so PlaneSelect's Back returns to panel 4 at once,
        // unlike the timed switches.
        Click("PlaneSelect/Back");
        Assert.Equal(new[] { 4 }, ActivePanels());
        Click("Grade2Missions/Back");
        Engine.Run(Switch);
        Assert.Equal(new[] { 2 }, ActivePanels());
    }

    [Fact]
    public void ReturningFromGameplayShowsTheGradeOrTheNextAfterItsLastMission()
    {
        Load();
        // A counter of 1 makes this load a return from gameplay, so the stored active grade picks
        // the page. The active grade is zero-based: grade index 1 opens panel 4, the Grade 2 page,
        // so the panel is activeGrade + 3.
        GameManager._instance.mainMenuOpenCounter = 1;
        PlayerPrefsHelper.setActiveGrade(1);
        Engine.LoadScene(1);
        Assert.Equal(new[] { 4 }, ActivePanels());
        PlayerPrefsHelper.setGrade2LastMission(5);
        // isNextButton is private, so reflection sets it. With it set and grade 2's last mission
        // stored as 5, the load moves the active grade on to 2 and shows panel 5 (2 + 3).
        typeof(GameManager).GetField("isNextButton", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(GameManager._instance, true);
        Engine.LoadScene(1);
        Assert.Equal(2, PlayerPrefsHelper.getActiveGrade());
        Assert.Equal(new[] { 5 }, ActivePanels());
        // With grade index 4 and grade 5's last mission at 5, the menu stays on panel 7 (4 + 3)
        // rather than moving on.
        PlayerPrefsHelper.setActiveGrade(4);
        PlayerPrefsHelper.setGrade5LastMission(5);
        Engine.LoadScene(1);
        Assert.Equal(new[] { 7 }, ActivePanels());
    }

    [Fact]
    public void MissionPageUnlocksUpToTheNextMissionShowsStarsAndSelectsTheLastOpen()
    {
        // The page is opened by hand rather than through Open, so mission 1's objectives can be
        // marked before specificPanel(3) shows it.
        PlayerPrefsHelper.setIndex(2);
        Load();
        Engine.Run(1.1f);
        MissionsObjectConfig first = MissionContainer.instance.allMissionsConfig[0];
        // Objectives 1 and 3 are done, yet stars 1 and 2 are active and star 3 disabled, so stars
        // count completed objectives instead of matching them by position.
        first.isObjective1 = first.isObjective3 = true;
        Menu.specificPanel(3);
        Engine.Run(Switch + 0.7f);

        // Index 2 is zero-based, meaning mission 3, and missions are open up to the next one, 4.
        // Mission5 shows the Lock sprite and hides its first star.
        Assert.True(Get<Button>("Mission4").interactable);
        Assert.False(Get<Button>("Mission5").interactable);
        Assert.Equal("Lock", Get<Image>("Mission5/Star2").sprite.name);
        Assert.False(Find("Mission5/Star1").activeSelf);
        Assert.Equal(new[] { "m_ActiveStar", "m_ActiveStar", "m_DisabledStar" },
            new[] { 1, 2, 3 }.Select(i => Get<Image>("Mission1/Star" + i).sprite.name));
        // The auto-selection picks the last open mission, 4, stores it and scales its button to
        // 1.05.
        Assert.Equal(4, PlayerPrefsHelper.getCurrentMission());
        Assert.Equal(1.05f, Find("Mission4").transform.localScale.x);
        Assert.Equal("Mission 4 objective 2", MissionContainer.instance.allMissionsConfig[3].objective2);
    }

    [Fact]
    public void GarageListsThePlanesForTheMissionBuysOneAndStarts()
    {
        Open();
        // Mission index 1 (mission 2) decides which planes the garage lets through. It is set
        // after Open so the panel opened below reads it.
        PlayerPrefsHelper.setMissionIndex(1);
        PlayerPrefsHelper.setCurrentMission(2);
        PlayerPrefsHelper.SetCoins(1200);
        Menu.specificPanel(8);
        Engine.Run(Switch);
        string[] listed = Enumerable.Range(0, 5).Select(i => Find("PlaneList").transform.GetChild(i).name).ToArray();
        // The planes allowed for mission 2 are the first five children of PlaneList, in this
        // order. A disallowed plane such as Plane_Corona shows its NotAllowed marker.
        Assert.Equal(new[] { "Aircraft 1", "Aircraft 2", "Aircraft 3", "Aircraft 11", "Plane_Airrage" }, listed);
        Assert.True(Find("Plane_Corona/NotAllowed").activeSelf);

        // A disallowed plane can still be clicked to show its type and weight.
        Click("Plane_Corona");
        Assert.Equal("Passenger 40000 Kg", Get<Text>("m_PlaneType").text + " " + Get<Text>("m_Weight").text);
        Click("Aircraft 2");
        Assert.True(Find("LockMode").activeSelf);
        // Aircraft 2 is locked. Buying it with coins takes 1200 down to 200, so it costs 1000; the
        // buy unlocks entry 1 of the plane data and selects plane 1.
        Click("Coins");
        Assert.Equal(200, PlayerPrefsHelper.GetCoins());
        Assert.Equal("200", Get<Text>("CoinBalance").text);
        Assert.False(AircraftContainer.instance.getairplaneObjectDatafromJSON()[1].isLocked);
        Assert.Equal(1, PlayerPrefsHelper.getAeroplane());

        // A swipe across the touch field turns the camera once round the plane shown, by 72 degrees.
        FixedTouchField field = Get<FixedTouchField>("TouchField");
        // The pointer goes down at x 900, drags to x 1200 (a 300-pixel move) and is released after
        // 0.1 s of frames.
        field.OnPointerDown(new PointerEventData(null) { position = new Vector2(900, 500) });
        field.OnDrag(new PointerEventData(null) { position = new Vector2(1200, 500) });
        Engine.Run(0.1f);
        field.OnPointerUp(new PointerEventData(null));
        Vector3 offset = Camera.main.transform.position - Find("Aircraft 2 Model").transform.position;
        // The turn is measured on the horizontal plane as atan2(x, z) of the camera's offset from
        // the model, and compared to one decimal place.
        Assert.Equal(72f, Mathf.Atan2(offset.x, offset.z) * Mathf.Rad2Deg, 1);

        Engine.RegisterScene(2, "GamePlay", () => { });
        Click("Start");
        Engine.Run(0.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void BuyingNeedsThePriceAndTheBigCargoPlaneOrAFighterCompletesItsTask()
    {
        Open();
        PlayerPrefsHelper.setMissionIndex(30); // free flight lets cargo planes and fighters through
        // 20 gold pays for two buys of 10: the balance goes from 20 to 10 for Beluga and from 10
        // to 0 for Flying Fury.
        PlayerPrefsHelper.SetGold(20);
        Menu.specificPanel(8);
        Engine.Run(Switch);
        Click("Plane_Beluga");
        // Beluga costs more than the default 500 coins, so the buy only raises lowMoneyPrompt. The
        // coins and entry 13 of the plane data stay as they were.
        Click("Coins");
        Assert.True(Menu.lowMoneyPrompt.activeSelf);
        Assert.Equal(500, PlayerPrefsHelper.GetCoins());
        Assert.True(AircraftContainer.instance.getairplaneObjectDatafromJSON()[13].isLocked);
        Click("OK");
        Click("Gold");
        Assert.Equal("10", Get<Text>("GoldBalance").text);
        Assert.False(AircraftContainer.instance.getairplaneObjectDatafromJSON()[13].isLocked);
        // The Beluga buy sets only its own unlock flag; the fighter flag is set by the second buy.
        Assert.True(PlayerPrefManager.getBelugaUnlock() && !PlayerPrefManager.getFighterUnlock());
        Click("Plane_Flying_Fury");
        Click("Gold");
        Assert.Equal(0, PlayerPrefsHelper.GetGold());
        Assert.True(PlayerPrefManager.getFighterUnlock());

        // A restart on a device set to French (decimal commas) loads the planes, with those bought.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The culture is restored in finally even if the reload throws, so no later test runs
        // under fr-FR.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        try { Engine.Reset(); Open(); }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.True(AircraftContainer.instance != null && !AircraftContainer.instance.getairplaneObjectDatafromJSON()[13].isLocked);
    }

    [Fact]
    public void EveryMissionLetsAtLeastThreePlanesThroughTheGarage()
    {
        Open();
        GameObject garage = Menu.m_Panels[8];
        // The loop starts at 1, so the first mission is not checked. The index stays zero-based,
        // with the current mission one higher.
        for (int mission = 1; mission < MissionContainer.instance.allMissionsConfig.Count; mission++)
        {
            PlayerPrefsHelper.setMissionIndex(mission);
            PlayerPrefsHelper.setCurrentMission(mission + 1);
            // The garage is reactivated on each pass so its plane list is worked out for the newly
            // stored mission, then deactivated.
            garage.SetActive(true);
            Assert.True(Menu.m_AeroplanesContainer.Aeroplanes.Count(plane => plane.isActive) >= 3, "mission " + (mission + 1));
            garage.SetActive(false);
        }
        // Mission 26 (single piston, stunt and fighter) lets exactly those planes through.
        PlayerPrefsHelper.setMissionIndex(25);
        PlayerPrefsHelper.setCurrentMission(26);
        garage.SetActive(true);
        Assert.Equal(new[] { "Aircraft 1", "Aircraft 2", "Aircraft 3", "Aircraft 4", "Aircraft 11", "Plane_Airrage", "Aircraft 15", "Plane_Flying_Fury" },
            Menu.m_AeroplanesContainer.Aeroplanes.Where(plane => !Find(plane.Name + "/NotAllowed").activeSelf).Select(plane => plane.Name));
    }

    [Fact]
    public void ShopBuysReachTheStoreAndCloseReturnsToThePreviousPanel()
    {
        Open(1);
        Menu.specificPanel(11);
        Engine.Run(Switch);
        // Printed captures what the clicks write. The store buy is not made and restore finds
        // nothing, so the coins stay at the default 500.
        string printed = Printed(() => { Click("CoinPack1"); Click("Restore"); });
        Assert.Contains("purchase not made: gold_pack1", printed);
        Assert.Contains("purchases restored: none", printed);
        Assert.Equal(500, PlayerPrefsHelper.GetCoins());
        // Close returns to the panel the shop was opened from, which is 1 here.
        Click("Shop/Close");
        Engine.Run(Switch);
        Assert.Equal(new[] { 1 }, ActivePanels());

        // Back on the main menu, by a Back or by No on the exit prompt, the shop closes to it.
        void ShopClosesToTheMainMenu()
        {
            Click("ShopButton");
            Engine.Run(Switch);
            Click("Shop/Close");
            Engine.Run(Switch);
            Assert.Equal(new[] { 0 }, ActivePanels());
        }
        // Once Back reaches the main menu, a round trip through the shop must close back to panel
        // 0.
        Click("ModeSelect/Back");
        Engine.Run(Switch);
        ShopClosesToTheMainMenu();
        // After the exit prompt is dismissed with No, the shop must still close to panel 0.
        Click("Exit");
        Engine.Run(Switch);
        Click("No");
        Engine.Run(Switch);
        ShopClosesToTheMainMenu();
    }

    [Fact]
    public void SettingsAreStoredShownAgainAfterARestartAndSwitchBack()
    {
        Open();
        Click("SettingsButton");
        // Setting isOn directly fires each toggle's change handler, just as a tap would.
        Get<Toggle>("SoundOff").isOn = true;
        Get<Toggle>("MusicOff").isOn = true;
        Get<Toggle>("GraphicsUltraHigh").isOn = true;
        Click("Joystick");
        Click("VibrationOn");
        // Ultra high is stored as quality 2 and sets the camera's far clip plane to 2500. Joystick
        // and vibration on are each stored as 1.
        Assert.Equal(new object[] { false, false, 2, 1, 1, 2500f }, new object[] { PlayerPrefsHelper.getSound(), PlayerPrefsHelper.getMusic(),
            PlayerPrefsHelper.getGraphicQuality(), PlayerPrefManager.getJoystickState(), PlayerPrefManager.getVibrationState(), Camera.main.farClipPlane });

        Engine.Reset();
        Open();
        Click("SettingsButton");
        Assert.True(Get<Toggle>("SoundOff").isOn && Get<Toggle>("MusicOff").isOn && Get<Toggle>("GraphicsUltraHigh").isOn);
        // After the restart, the chosen buttons show alpha 1 and the unchosen one shows 0.
        Assert.Equal((1f, 0f, 1f), (Get<CanvasGroup>("Joystick").alpha, Get<CanvasGroup>("VibrationOff").alpha, Get<CanvasGroup>("VibrationOn").alpha));
        Click("VibrationOff");
        Click("Tilt");
        // Vibration off and tilt are both stored as 0.
        Assert.Equal((0, 0), (PlayerPrefManager.getVibrationState(), PlayerPrefManager.getJoystickState()));
    }

    [Fact]
    public void DailyTasksShowStoredProgressAndPayAFinishedTaskOnce()
    {
        // These stored stats feed task progress: a distance of 20000 and 12 crashes.
        PlayerPrefManager.setMaxFlyDistance(20000);
        PlayerPrefManager.setMaxCrash(12);
        Open(1);
        Click("Daily Mission");
        Engine.Step(1f / 30f);
        // 12 of 20 crashes is not finished, so the Claim below pays nothing and the coins stay at
        // 500.
        Assert.Equal("(12/20 CRASH)", Get<Text>("Objective8/Panel/Progress").text);
        Click("Objective8/Panel");
        Click("Claim");
        Assert.Equal(500, PlayerPrefsHelper.GetCoins());

        Click("Objective1/Panel");
        Assert.Equal("(20000/15000 KM)", Get<Text>("Objective1/Panel/Progress").text);
        // 20000 of 15000 is finished. The first Claim pays 500 and the second is ignored, so the
        // coins end at 1000 and the Claimed mark shows.
        Click("Claim");
        Click("Claim");
        Assert.Equal(1000, PlayerPrefsHelper.GetCoins());
        Assert.True(Find("Objective1/Panel/Claimed").activeSelf);
        Engine.Run(4f); // the balance counts up to the new one
        Assert.Equal("1000", Get<Text>("CoinBalance").text);
        // The claim is paid even when the panel closes before the count-up has run.
        Click("Objective7/Panel");
        Click("Claim");
        Click("DailyTasks/Close");
        Engine.Run(0.7f);
        Assert.Equal(1500, PlayerPrefsHelper.GetCoins());
    }

    [Fact]
    public void ExitPromptQuitsOrReturnsAndTheLinksOpen()
    {
        Open();
        Click("Exit");
        Engine.Run(Switch);
        Click("No");
        Assert.Equal(new[] { 0 }, ActivePanels());
        // Printed collects what the clicks write, and MoreGames and PrivacyPolicy each print an
        // open url line.
        string printed = Printed(() => { Click("MoreGames"); Click("PrivacyPolicy"); Click("Read"); });
        Assert.Contains("open url: https://example.com/more-games", printed);
        Assert.Contains("open url: https://example.com/privacy-policy", printed);
        Click("Exit");
        Engine.Run(Switch);
        // Yes asks the engine to quit rather than changing panel.
        Click("Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TenPrivacyTapsWithinThreeSecondsOfEachOtherUnlockEverything()
    {
        Open();
        MenuManager home = Get<MenuManager>("Canvas");
        // After nine taps, a pause longer than three seconds makes the tenth tap start a new run,
        // so nothing unlocks yet.
        for (int i = 0; i < 9; i++) Click("PrivacyPolicy");
        Engine.Run(3.1f);
        Click("PrivacyPolicy");
        Assert.False(PlayerPrefsHelper.getFullGameOffer());
        // Nine more taps straight after make ten within three seconds of each other. This sets the
        // three offers, unlocks every plane, stores index 30 and hides the special offer button.
        for (int i = 0; i < 9; i++) Click("PrivacyPolicy");
        Assert.True(PlayerPrefsHelper.getFullGameOffer() && PlayerPrefsHelper.getRemoveAdsOffer() && PlayerPrefsHelper.getSpecialOffer());
        Assert.All(AircraftContainer.instance.getairplaneObjectDatafromJSON(), plane => Assert.False(plane.isLocked));
        Assert.Equal(30, PlayerPrefsHelper.getIndex());
        Assert.False(home.specialOfferButton.activeSelf);
    }

    [Fact]
    public void XpLevelShowsTheBandAndItsBar()
    {
        // Each case stores the XP and reloads the menu. 349 is level 1 at 349/350; 350 starts
        // level 2, with a fill of 350/3500 = 0.1; 89900 shows level 9 with a full bar. Fills are
        // compared to four decimal places.
        foreach (var (xp, level, text, fill) in new[] { (349, "Lv.1", "349/350", 349 / 350f), (350, "Lv.2", "350/3500", 0.1f), (89900, "Lv.9", "MAXXED OUT", 1f) })
        {
            PlayerPrefsHelper.setXPLevel(xp);
            Load();
            Assert.Equal((level, text), (Menu.LevelText.text, Menu.xpLevelText.text));
            Assert.Equal(fill, Menu.xpBarFill.fillAmount, 4);
        }
    }
}
