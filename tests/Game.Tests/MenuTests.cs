using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu's jobs, through the scene layout the host loads.</summary>
public class MenuTests : EngineTest
{
    // A panel switch (0.5 s for Back and specificPanel, 0.55 s for NextScene), with frames to spare.
    const float Switch = 0.7f;

    static MainMenuManager Menu { get { return MainMenuManager.instance; } }

    static void Load()
    {
        SceneLayouts.RegisterAll();
        Engine.LoadScene(1);
        Engine.Step(1f / 30f);
    }

    /// <summary>
    /// The menu past its first second (the mission locks), on the given panel; a mission page has
    /// made its auto-selection.
    /// </summary>
    static void Open(int panel = 0)
    {
        Load();
        Engine.Run(1.1f);
        Menu.specificPanel(panel);
        Engine.Run(Switch + 0.7f);
    }

    static int[] ActivePanels() { return Enumerable.Range(0, 12).Where(i => Menu.m_Panels[i].activeSelf).ToArray(); }

    /// <summary>The object at the end of a path of names ("Mission2/Star1").</summary>
    static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        foreach (Transform t in Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true)))
        {
            Transform p = t;
            int i = names.Length - 1;
            for (; i >= 0 && p != null && p.name == names[i]; i--) p = p.parent;
            if (i < 0) return t.gameObject;
        }
        throw new ArgumentException("no object " + path);
    }

    static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
    static void Click(string path) { Get<Button>(path).onClick.Invoke(); }

    [Fact]
    public void FirstStartWritesTheDefaultsOnceAndEachMenuWakeCounts()
    {
        Load();
        Assert.Equal(new object[] { 500, 1, true, true, 1 }, new object[] { PlayerPrefsHelper.GetCoins(), PlayerPrefsHelper.GetGold(),
            PlayerPrefsHelper.getSound(), PlayerPrefsHelper.getMusic(), PlayerPrefsHelper.getGameOpenCount() });
        PlayerPrefsHelper.SetCoins(20);
        Engine.LoadScene(1);
        Engine.Reset();
        Load();
        Assert.Equal(20, PlayerPrefsHelper.GetCoins());
        Assert.Equal(3, PlayerPrefsHelper.getGameOpenCount());
    }

    [Fact]
    public void MainMenuStepsForwardBackAndToAPanelAfterTheTutorialPlane()
    {
        Load();
        Assert.Empty(ActivePanels());
        Assert.True(Menu.m_TutorialStartPlane.activeSelf && Menu.StartingTutorialObject.activeSelf);
        Menu.specificPanel(0);
        Engine.Run(Switch);
        Menu.NextScene();
        Engine.Run(Switch);
        Assert.Equal(new[] { 1 }, ActivePanels());
        Menu.Back();
        Engine.Run(Switch);
        Assert.Equal(new[] { 0 }, ActivePanels());
        Menu.Settings();
        Menu.Information();
        Assert.True(Menu.m_Settings.activeSelf && Menu.m_info.activeSelf);
    }

    [Fact]
    public void ModeAndGradeSelectStoreTheGradeAndOpenTheMissionPage()
    {
        Open(1);
        Get<ModeManager>("ModeSelect").Pressed(Find("Flying Mission"));
        Engine.Run(0.5f + Switch);
        Assert.Equal(new[] { 2 }, ActivePanels());
        Get<GradeManager>("GradeSelect").GradeSelection(Find("Grade3"));
        Engine.Run(0.5f + Switch);
        Assert.Equal(2, PlayerPrefsHelper.getActiveGrade());
        // NextScene always opens the panel after grade select; SpecificGrade opens the grade's own.
        Assert.Equal(new[] { 3 }, ActivePanels());
        Menu.SpecificGrade(2);
        Engine.Run(Switch);
        Assert.Equal(new[] { 5 }, ActivePanels());
        Assert.Equal("GRADE 3", Get<Text>("Grade3Missions/GradeText").text);
    }

    [Fact]
    public void ReturningFromGameplayShowsTheGradeOrTheNextAfterItsLastMission()
    {
        Load();
        GameManager._instance.mainMenuOpenCounter = 1;
        PlayerPrefsHelper.setActiveGrade(1);
        Engine.LoadScene(1);
        Assert.Equal(new[] { 4 }, ActivePanels());
        PlayerPrefsHelper.setGrade2LastMission(5);
        typeof(GameManager).GetField("isNextButton", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(GameManager._instance, true);
        Engine.LoadScene(1);
        Assert.Equal(2, PlayerPrefsHelper.getActiveGrade());
        Assert.Equal(new[] { 5 }, ActivePanels());
        PlayerPrefsHelper.setActiveGrade(4);
        PlayerPrefsHelper.setGrade5LastMission(5);
        Engine.LoadScene(1);
        Assert.Equal(new[] { 7 }, ActivePanels());
    }

    [Fact]
    public void ChoosingAMissionThenNextOpensThePlaneSelectOrPlaysTheTutorial()
    {
        PlayerPrefsHelper.setIndex(2);
        Open(3);
        Click("Mission3");
        Engine.Run(0.2f);
        Assert.Equal(2, PlayerPrefsHelper.getMissionIndex());
        Assert.Equal(3, PlayerPrefsHelper.getCurrentMission());
        Assert.Equal("Mission 3 objective 1", Get<Text>("Grade1Missions/MissionSummary/Objectives/Objective1").text);
        Click("Grade1Missions/MissionSummary/Next");
        Engine.Run(Switch);
        Assert.Equal(new[] { 8 }, ActivePanels());

        Engine.RegisterScene(2, "GamePlay", () => { });
        Menu.specificPanel(3);
        Engine.Run(Switch + 0.7f);
        Click("Mission1");
        Click("Grade1Missions/MissionSummary/Next");
        Engine.Run(0.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(4, PlayerPrefsHelper.getAeroplane());
    }

    [Fact]
    public void MissionPageUnlocksUpToTheNextMissionShowsStarsAndSelectsTheLastOpen()
    {
        PlayerPrefsHelper.setIndex(2);
        Load();
        Engine.Run(1.1f);
        MissionsObjectConfig first = MissionContainer.instance.allMissionsConfig[0];
        first.isObjective1 = first.isObjective3 = true;
        Menu.specificPanel(3);
        Engine.Run(Switch + 0.7f);

        Assert.True(Get<Button>("Mission4").interactable);
        Assert.False(Get<Button>("Mission5").interactable);
        Assert.Equal("Lock", Get<Image>("Mission5/Star2").sprite.name);
        Assert.False(Find("Mission5/Star1").activeSelf);
        Assert.Equal(new[] { "m_ActiveStar", "m_ActiveStar", "m_DisabledStar" },
            new[] { 1, 2, 3 }.Select(i => Get<Image>("Mission1/Star" + i).sprite.name));
        Assert.Equal(4, PlayerPrefsHelper.getCurrentMission());
        Assert.Equal(1.05f, Find("Mission4").transform.localScale.x);
        Assert.Equal("Mission 4 objective 2", MissionContainer.instance.allMissionsConfig[3].objective2);
    }

    [Fact]
    public void GarageListsThePlanesForTheMissionBuysOneAndStarts()
    {
        Open();
        PlayerPrefsHelper.setMissionIndex(1);
        PlayerPrefsHelper.setCurrentMission(2);
        PlayerPrefsHelper.SetCoins(1200);
        Menu.specificPanel(8);
        Engine.Run(Switch);
        string[] listed = Enumerable.Range(0, 5).Select(i => Find("PlaneList").transform.GetChild(i).name).ToArray();
        Assert.Equal(new[] { "Aircraft 1", "Aircraft 2", "Aircraft 3", "Aircraft 11", "Plane_Airrage" }, listed);
        Assert.True(Find("Plane_Corona/NotAllowed").activeSelf);

        PlaneManager garage = Get<PlaneManager>("PlaneSelect");
        garage.PlaneClick(Find("Plane_Corona"));
        Assert.Equal("Passenger 40000 Kg", Get<Text>("m_PlaneType").text + " " + Get<Text>("m_Weight").text);
        garage.PlaneClick(Find("Aircraft 2"));
        Assert.True(Find("LockMode").activeSelf);
        garage.Buy(Find("Coins"));
        Assert.Equal(200, PlayerPrefsHelper.GetCoins());
        Assert.False(AircraftContainer.instance.getairplaneObjectDatafromJSON()[1].isLocked);
        Assert.Equal(1, PlayerPrefsHelper.getAeroplane());

        Engine.RegisterScene(2, "GamePlay", () => { });
        garage.Next();
        Engine.Run(0.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void BuyingWithTooLittleMoneyChangesNothingAndAnEqualBalanceIsEnough()
    {
        Open();
        PlayerPrefsHelper.setMissionIndex(4);
        PlayerPrefsHelper.setCurrentMission(5);
        PlayerPrefsHelper.SetGold(10);
        Menu.specificPanel(8);
        Engine.Run(Switch);
        PlaneManager garage = Get<PlaneManager>("PlaneSelect");
        garage.Buy(Find("Coins"));
        Assert.True(Menu.lowMoneyPrompt.activeSelf);
        Assert.Equal(500, PlayerPrefsHelper.GetCoins());
        Assert.True(AircraftContainer.instance.getairplaneObjectDatafromJSON()[7].isLocked);
        garage.Buy(Find("Gold"));
        Assert.Equal(0, PlayerPrefsHelper.GetGold());
        Assert.False(AircraftContainer.instance.getairplaneObjectDatafromJSON()[7].isLocked);
    }

    [Fact]
    public void EveryMissionLetsAtLeastThreePlanesThroughTheGarage()
    {
        Open();
        GameObject garage = Menu.m_Panels[8];
        for (int mission = 1; mission < MissionContainer.instance.allMissionsConfig.Count; mission++)
        {
            PlayerPrefsHelper.setMissionIndex(mission);
            PlayerPrefsHelper.setCurrentMission(mission + 1);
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
    public void ShopBuysReachTheStoreAndBackReturnsToThePreviousPanel()
    {
        Open(1);
        Menu.specificPanel(11);
        Engine.Run(Switch);
        ShopManager shop = Get<ShopManager>("Shop");
        Assert.Contains("purchase not made: gold_pack1", Printed(() => shop.IAP_COIN_PACK(0)));
        Assert.Equal(500, PlayerPrefsHelper.GetCoins());
        shop.Back();
        Engine.Run(Switch);
        Assert.Equal(new[] { 1 }, ActivePanels());
    }

    [Fact]
    public void SettingsAreStoredAndShownAgainAfterARestart()
    {
        Open();
        Menu.Settings();
        SettingsManager settings = Get<SettingsManager>("Settings");
        Get<Toggle>("SoundOff").isOn = true;
        Get<Toggle>("MusicOff").isOn = true;
        Get<Toggle>("GraphicsUltraHigh").isOn = true;
        settings.CheckState(true);
        settings.CheckType(5);
        settings.CheckType(4);
        Assert.Equal(new object[] { false, false, 2, 1, 1, 2500f }, new object[] { PlayerPrefsHelper.getSound(), PlayerPrefsHelper.getMusic(),
            PlayerPrefsHelper.getGraphicQuality(), PlayerPrefManager.getJoystickState(), PlayerPrefManager.getVibrationState(), Camera.main.farClipPlane });

        Engine.Reset();
        Open();
        Menu.Settings();
        Assert.True(Get<Toggle>("SoundOff").isOn && Get<Toggle>("MusicOff").isOn && Get<Toggle>("GraphicsUltraHigh").isOn);
        Assert.Equal(1, Get<CanvasGroup>("Joystick").alpha);
    }

    [Fact]
    public void DailyTasksShowStoredProgressAndPayACompletedTaskOnce()
    {
        PlayerPrefManager.setMaxFlyDistance(20000);
        PlayerPrefManager.setMaxCrash(12);
        Open(1);
        Get<ModeManager>("ModeSelect").ShortTaskOpen(true);
        Engine.Step(1f / 30f);
        Assert.Equal("(20000/15000 KM)", Get<Text>("Objective1/Panel/Progress").text);
        Assert.Equal("(12/20 CRASH)", Get<Text>("Objective8/Panel/Progress").text);
        Button claim = Get<Button>("Claim");
        Assert.True(claim.interactable);
        Get<ShortTaskManager>("DailyTasks").ClaimButton();
        Get<ModeManager>("ModeSelect").ShortTaskOpen(false);
        Engine.Run(0.7f);
        Assert.Equal(1000, PlayerPrefsHelper.GetCoins());
        Get<ModeManager>("ModeSelect").ShortTaskOpen(true);
        Engine.Step(1f / 30f);
        Assert.False(claim.interactable);
        Click("Objective7/Panel");
        Assert.True(claim.interactable);
        Click("Objective8/Panel");
        Assert.False(claim.interactable);
    }

    [Fact]
    public void ExitPromptQuitsOrReturnsAndTheLinksOpen()
    {
        Open(10);
        Get<ExitManager>("ExitPrompt").No();
        Assert.Equal(new[] { 0 }, ActivePanels());
        MenuManager home = Get<MenuManager>("Canvas");
        string printed = Printed(() => { home.MoreGames(); home.privacyPollicy(); });
        Assert.Contains("open url: https://example.com/more-games", printed);
        Assert.Contains("open url: https://example.com/privacy-policy", printed);
        Menu.specificPanel(10);
        Engine.Run(Switch);
        Get<ExitManager>("ExitPrompt").Yes();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TenPrivacyTapsWithinThreeSecondsOfEachOtherUnlockEverything()
    {
        Open();
        MenuManager home = Get<MenuManager>("Canvas");
        for (int i = 0; i < 9; i++) home.PrivacyPollicyOpen();
        Engine.Run(3.1f);
        home.PrivacyPollicyOpen();
        Assert.False(PlayerPrefsHelper.getFullGameOffer());
        for (int i = 0; i < 9; i++) home.PrivacyPollicyOpen();
        Assert.True(PlayerPrefsHelper.getFullGameOffer() && PlayerPrefsHelper.getRemoveAdsOffer() && PlayerPrefsHelper.getSpecialOffer());
        Assert.All(AircraftContainer.instance.getairplaneObjectDatafromJSON(), plane => Assert.False(plane.isLocked));
        Assert.Equal(30, PlayerPrefsHelper.getIndex());
        Assert.False(home.specialOfferButton.activeSelf);
    }

    [Fact]
    public void XpLevelShowsTheBandAndItsBar()
    {
        foreach (var (xp, level, text, fill) in new[] { (349, "Lv.1", "349/350", 349 / 350f), (350, "Lv.2", "350/3500", 0.1f), (89900, "Lv.9", "MAXXED OUT", 1f) })
        {
            PlayerPrefsHelper.setXPLevel(xp);
            Load();
            Assert.Equal((level, text), (Menu.LevelText.text, Menu.xpLevelText.text));
            Assert.Equal(fill, Menu.xpBarFill.fillAmount, 4);
        }
    }
}
