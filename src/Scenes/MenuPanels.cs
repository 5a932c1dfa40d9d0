using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Layout;

/// <summary>
/// The main menu's canvas: the panels MainMenuManager steps through (their order is the forward
/// path of NextScene and Back), the settings, info and privacy policy panels over them, the first
/// start's tutorial plane and the top bar's balance. Each button holds the click listeners the
/// scene gives it (handler and argument, in order).
/// </summary>
public static partial class MenuLayout
{
    public const int MissionsPerGrade = 6;

    static void Panels(MainMenuManager menu, MenuManager home, GameObject canvas, AeroplanesContainer planes, Camera mainCamera, Animator cameraAnimator, GameObject cameraRig)
    {
        var panels = new GameObject[12];
        panels[0] = Make("MainMenu", canvas);
        panels[1] = Make("ModeSelect", canvas, false);
        panels[2] = Make("GradeSelect", canvas, false);
        for (int grade = 0; grade < 5; grade++)
            panels[3 + grade] = Make("Grade" + (grade + 1) + "Missions", canvas, false);
        panels[8] = Make("PlaneSelect", canvas, false);
        panels[9] = Make("Garage", canvas, false);
        panels[10] = Make("ExitPrompt", canvas, false);
        panels[11] = Make("Shop", canvas, false);
        menu.m_Panels = panels;
        menu.m_Grades = new[] { panels[3], panels[4], panels[5], panels[6], panels[7] };
        menu.m_MainMenu = panels[0];
        menu.m_ModeSelect = panels[1];
        menu.m_GradeSelect = panels[2];
        menu.m_MissionSelect = panels[3];
        menu.m_PlaneSelect = panels[8];
        menu.m_Garage = panels[9];
        menu.m_ModeManager = panels[1];
        home.mainMenu = panels[0];

        // The top bar: one coin and one gold balance, which every panel's manager shows.
        GameObject bar = Make("CurrencyBar", canvas);
        menu.TopBar = bar;
        Text coins = Add<Text>("CoinBalance", bar), gold = Add<Text>("GoldBalance", bar);
        menu.m_Coins = menu.topBarCoinText = home.m_Coins = coins;
        menu.m_Gold = menu.topBarDiamondText = home.m_Gold = gold;
        menu.coinText = Add<Text>("CoinChange", bar);
        menu._animatorCoins = menu.coinText.gameObject.AddComponent<Animator>();
        menu.diamondText = Add<Text>("GoldChange", bar);
        menu._animatorDiamond = menu.diamondText.gameObject.AddComponent<Animator>();

        MainMenu(panels[0], canvas, menu, home);

        ModeManager modes = ModeSelect(panels[1], canvas, menu);
        modes.m_Coins = coins;
        modes.m_Gold = gold;
        modes.shortTask.GetComponent<ShortTaskManager>().coins = coins;
        GradeManager grades = GradeSelect(panels[2], canvas, menu);
        grades.m_Coins = coins;
        grades.m_Gold = gold;

        menu.lowMoneyPrompt = Make("LowMoneyPrompt", panels[8], false);
        menu.allPlaneRef = PlaneSelect(panels[8], menu, planes, cameraAnimator, cameraRig);
        PlaneManager garageList = panels[8].GetComponent<PlaneManager>();
        garageList.m_Coins = coins;
        garageList.m_Gold = gold;

        var missions = new MissionConfig[5 * MissionsPerGrade];
        for (int grade = 0; grade < 5; grade++)
        {
            MissionManager page = MissionPage(panels[3 + grade], grade, menu, grades, garageList, missions);
            page.m_Coins = coins;
            page.m_Gold = gold;
        }
        menu.allMissionRef = missions;

        // The first start's screen in place of the main menu: its start plays the tutorial
        // mission as choosing Mission 1 and Next on grade 1's page does.
        MissionManager firstPage = panels[3].GetComponent<MissionManager>();
        menu.m_TutorialStartPlane = Make("TutorialStartPlane", canvas, false);
        menu.StartButtonTutorial = MakeButton("StartTutorial", menu.m_TutorialStartPlane,
            () => firstPage.SetMissionIndex(0), () => firstPage.SetMission(1), firstPage.Next);
        menu.StartingTutorialObject = Make("TutorialPointer", menu.m_TutorialStartPlane, false);

        // Shown when a level is reached; its claim closes it.
        menu.m_XpLevelUp = Add<CanvasGroup>("XpLevelUp", canvas, false).gameObject;
        MakeButton("LevelUpClaim", menu.m_XpLevelUp, menu.XpLevelUpClose);

        GarageAnimationScript garage = panels[9].AddComponent<GarageAnimationScript>();
        garage.m_ApContainer = planes;
        garage.Factor = 2;
        garage.CyclePoints = new Transform[3];
        GameObject cyclePoints = Make("CyclePoints", null);
        for (int i = 0; i < 3; i++)
        {
            garage.CyclePoints[i] = Make("CyclePoint" + (i + 1), cyclePoints).transform;
            garage.CyclePoints[i].position = new Vector3(-8 + 8 * i, 0, 30);
        }

        ExitManager exit = panels[10].AddComponent<ExitManager>();
        exit.ExitAdURL = "https://example.com/exit-offer";
        MakeButton("Yes", panels[10], exit.Yes);
        MakeButton("No", panels[10], exit.No);
        Shop(panels[11]);

        GameObject settingsPanel = Make("Settings", canvas, false);
        menu.m_Settings = settingsPanel;
        menu._settingManager = Settings(settingsPanel, mainCamera);
    }

    // ---- main menu ----

    /// <summary>
    /// The main menu's buttons, and the info and privacy policy panels two of them open. The
    /// privacy policy button also counts the taps of MenuManager's hidden unlock.
    /// </summary>
    static void MainMenu(GameObject panel, GameObject canvas, MainMenuManager menu, MenuManager home)
    {
        GameObject play = MakeButton("Play", panel, menu.NextScene);
        play.AddComponent<Image>();
        Effects.Come(play);
        MakeButton("SettingsButton", panel, menu.Settings);
        MakeButton("InfoButton", panel, menu.Information);
        MakeButton("ShopButton", panel, () => menu.specificPanel(11));
        MakeButton("MoreGames", panel, home.MoreGames);
        home.m_PrivacyPolicy = Make("PrivacyPolicyPanel", canvas, false);
        MakeButton("PrivacyPolicy", panel, home.PrivacyPollicyOpen, () => home.m_PrivacyPolicy.SetActive(true));
        MakeButton("Read", home.m_PrivacyPolicy, home.privacyPollicy);
        MakeButton("Close", home.m_PrivacyPolicy, home.PrivacyPolicyClose);
        MakeButton("Exit", panel, () => menu.specificPanel(10));

        menu.m_info = Make("Info", canvas, false);
        MakeButton("Close", menu.m_info, () => menu.m_info.SetActive(false));
    }

    // ---- mode and grade select ----

    /// <summary>
    /// The modes: Flying Mission goes on through ModeManager, which goes by the button's name; Free
    /// Flight opens the plane select for free flight; Daily Mission opens the daily tasks inside
    /// this panel.
    /// </summary>
    static ModeManager ModeSelect(GameObject panel, GameObject canvas, MainMenuManager menu)
    {
        panel.AddComponent<Animator>();
        panel.AddComponent<CanvasGroup>();
        ModeManager modes = panel.AddComponent<ModeManager>();
        modes.m_MainMenuManager = canvas;
        string[] names = { "Flying Mission", "Free Flight", "Daily Mission" };
        modes.Elements = new GameObject[names.Length];
        modes.m_ModeEffects = new GradeEffects[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            modes.Elements[i] = MakeButton(names[i], panel);
            modes.Elements[i].AddComponent<CanvasGroup>();
            modes.m_ModeEffects[i] = Effects.Flash(modes.Elements[i]);
        }
        GameObject flying = modes.Elements[0];
        Clicks(flying, () => modes.Pressed(flying));
        // Free flight is mission 0 (gameplay slot 0) with the "Free Missions" config (index 30) for
        // the garage; it goes straight to the plane select, whose Back returns here in free mode.
        Clicks(modes.Elements[1], () => menu.freeModeOpen(30), () => modes.SetMission(0), () => menu.specificPanel(8));
        GameObject back = MakeButton("Back", panel);
        Clicks(back, () => modes.Pressed(back), menu.Back, modes.SettingHomeScreen);
        Effects.TopBar(Make("TopBar", panel));
        modes.shortTask = DailyTasks(Make("DailyTasks", panel, false));
        Clicks(modes.Elements[2], () => modes.ShortTaskOpen(true));
        MakeButton("Close", modes.shortTask, () => modes.ShortTaskOpen(false));
        return modes;
    }

    static GradeManager GradeSelect(GameObject panel, GameObject canvas, MainMenuManager menu)
    {
        panel.AddComponent<Animator>();
        GradeManager grades = panel.AddComponent<GradeManager>();
        grades.m_MainMenuManager = canvas;
        grades.m_GradeOptions = new GameObject[5];
        grades.m_GradeEffects = new GradeEffects[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject option = grades.m_GradeOptions[i] = MakeButton("Grade" + (i + 1), panel);
            Clicks(option, () => grades.GradeSelection(option));
            grades.m_GradeEffects[i] = Effects.Flash(grades.m_GradeOptions[i]);
        }
        MakeButton("Back", panel, grades.Back, menu.Back);
        return grades;
    }

    // ---- mission pages ----

    /// <summary>
    /// One grade's page: six mission buttons in a row that MissionManager centres (the screen
    /// centre is x 960), and the description of the chosen mission, shared by the six. A click on
    /// a mission chooses it; Next plays the tutorial mission or opens the plane select; Back
    /// returns to the grade select.
    /// </summary>
    static MissionManager MissionPage(GameObject page, int grade, MainMenuManager menu, GradeManager grades, PlaneManager garageList, MissionConfig[] missions)
    {
        MissionManager manager = page.AddComponent<MissionManager>();
        manager.m_GradeManager = grades.gameObject;
        manager.m_GradeImage = Add<Image>("GradeImage", page).gameObject;
        manager.m_GradeText = Add<Text>("GradeText", page).gameObject;
        manager.m_TransitionSpeed = 50;
        manager.m_PilotImage = Add<CanvasGroup>("Pilot", page).gameObject;
        manager.m_MissionSummary = Add<CanvasGroup>("MissionSummary", page).gameObject;
        GameObject summary = manager.m_MissionSummary;
        manager.nextButton = MakeButton("Next", summary, manager.Next, garageList.SaveCameraConfiguration, () => menu.specificPanel(8));
        manager.nextButton.SetActive(false);
        MakeButton("Back", page, manager.Back, () => menu.specificPanel(2));
        manager.missionName = Add<Text>("MissionName", summary, false).gameObject;
        manager.missionObjectives = Make("Objectives", summary, false);
        manager.stars = Make("Stars", summary, false);
        Text[] objectives = new Text[3];
        for (int i = 0; i < 3; i++)
            objectives[i] = Add<Text>("Objective" + (i + 1), manager.missionObjectives);

        GameObject content = Make("Content", page);
        manager.m_ContentPosition = (RectTransform)content.transform;
        manager.m_ContentPosition.anchoredPosition = new Vector2(0, 100);
        manager.m_ContentCenterPosition = new RectTransform[MissionsPerGrade];
        for (int position = 0; position < MissionsPerGrade; position++)
        {
            int index = grade * MissionsPerGrade + position;
            GameObject button = MakeButton("Mission" + (index + 1), content);
            button.transform.localPosition = new Vector3(960 + 400 * position, 0, 0);
            MissionConfig mission = button.AddComponent<MissionConfig>();
            mission.index = index;
            mission.grade = grade + 1;
            mission.positionInGrade = position;
            mission.missionName = "Mission " + (index + 1);
            mission.Objective1 = "Mission " + (index + 1) + " objective 1";
            mission.Objective2 = "Mission " + (index + 1) + " objective 2";
            mission.Objective3 = "Mission " + (index + 1) + " objective 3";
            mission.missionNameOut = manager.missionName.GetComponent<Text>();
            mission.Objective1Text = objectives[0];
            mission.Objective2Text = objectives[1];
            mission.Objective3Text = objectives[2];
            manager.m_ContentCenterPosition[position] = (RectTransform)button.transform;
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                manager.SetCurrentConfig(mission);
                manager.SetMission(mission.index + 1);
                mission.Selection();
            });
            missions[index] = mission;
        }
        return manager;
    }

    // ---- plane select ----

    /// <summary>
    /// The plane list (one item per aeroplane, named after it, with its frame and its "not for
    /// this mission" cover as children 0 and 1), the specs, the buy panel with its Coins and Gold
    /// buttons and their prices, Start, Back and the camera orbit. Returns the list items.
    /// </summary>
    static GameObject[] PlaneSelect(GameObject panel, MainMenuManager menu, AeroplanesContainer planes, Animator cameraAnimator, GameObject cameraRig)
    {
        panel.AddComponent<GaragePlaneManagement>().m_AeroplanesContainer = planes;
        PlaneManager manager = panel.AddComponent<PlaneManager>();
        ObjectRotator rotator = panel.AddComponent<ObjectRotator>();

        manager.m_ApContainer = planes;
        manager.mainMenuManager = menu;
        manager.lowMoneyPrompt = menu.lowMoneyPrompt;
        manager.m_CameraAnimator = cameraAnimator;
        manager.cam = cameraRig;
        manager.BottomPanels = (RectTransform)Make("PlaneList", panel).transform;
        manager.m_Content = new GameObject[PlaneCount];
        for (int i = 0; i < manager.m_Content.Length; i++)
        {
            GameObject item = manager.m_Content[i] = MakeButton(planes.Aeroplanes[i].Name, manager.BottomPanels.gameObject);
            Clicks(item, () => manager.PlaneClick(item));
            Make("Frame", manager.m_Content[i], false);
            Make("NotAllowed", manager.m_Content[i], false);
        }
        manager.recommendedTags = new GameObject[manager.m_Content.Length];
        manager.m_LockMode = Make("LockMode", panel, false);
        GameObject coins = MakeButton("Coins", manager.m_LockMode), gold = MakeButton("Gold", manager.m_LockMode);
        Clicks(coins, () => manager.Buy(coins));
        Clicks(gold, () => manager.Buy(gold));
        manager.m_CoinText = Add<Text>("Price", coins);
        manager.m_GoldText = Add<Text>("Price", gold);
        manager.m_StartButton = MakeButton("Start", panel, manager.Next);
        manager.m_Shine = Make("Shine", panel, false);
        MakeButton("Back", panel, manager.Back);
        MakeButton("OK", menu.lowMoneyPrompt, manager.ClosePrompt);

        rotator.m_AeroplanesContainer = planes;
        rotator.isGarageScreen = true;
        rotator.cameraAngleYFactor = 0.2f;
        rotator.touchField = Add<FixedTouchField>("TouchField", panel);
        return manager.m_Content;
    }

    // ---- shop ----

    /// <summary>The packs, the one-time offers, restore and close.</summary>
    static void Shop(GameObject panel)
    {
        ShopManager shop = panel.AddComponent<ShopManager>();
        SetSerialized(shop, "coin_pack_amount", new[] { 1000, 2500, 6000, 15000 });
        SetSerialized(shop, "diamonds_pack_amount", new[] { 10, 25, 60, 150 });
        for (int i = 0; i < 4; i++)
        {
            int pack = i;
            MakeButton("CoinPack" + (pack + 1), panel, () => shop.IAP_COIN_PACK(pack));
            MakeButton("DiamondPack" + (pack + 1), panel, () => shop.IAP_DIAMONDS_PACK(pack));
        }
        shop.platinumBuyButton = MakeButton("PlatinumOffer", panel, shop.IAP_PLATINUM_PACK).GetComponent<Button>();
        shop.goldBuyButton = MakeButton("GoldOffer", panel, shop.IAP_GOLD_PACK).GetComponent<Button>();
        shop.removeAllAdsButton = MakeButton("RemoveAds", panel, shop.Removed_ADS).GetComponent<Button>();
        shop.unlockFullGameButton = MakeButton("UnlockFullGame", panel, shop.IAP_UNLOCK_FULL_GAME).GetComponent<Button>();
        MakeButton("Restore", panel, shop.RESTORE_PURCHASES);
        MakeButton("Close", panel, shop.Back);
        // The shop dims these prices once their offer is bought.
        shop.platinumDiscountedPrice = Add<Text>("platinumDiscountedPrice", panel);
        shop.goldDiscountedPrice = Add<Text>("goldDiscountedPrice", panel);
        shop.removeAdsDiscountedPrice = Add<Text>("removeAdsDiscountedPrice", panel);
        shop.unlockAllDiscountedPrice = Add<Text>("unlockAllDiscountedPrice", panel);
        foreach (Text price in new[] { shop.platinumDiscountedPrice, shop.goldDiscountedPrice, shop.removeAdsDiscountedPrice, shop.unlockAllDiscountedPrice })
            price.gameObject.AddComponent<CanvasGroup>();
    }

    // ---- settings ----

    /// <summary>
    /// Toggles in groups (sound on / off, music on / off, low / high / ultra graphics), each wired
    /// to its SettingsManager handler, the two-state vibration and control scheme switches (a
    /// button for each state, shown lit by its alpha) and close.
    /// </summary>
    static SettingsManager Settings(GameObject panel, Camera mainCamera)
    {
        panel.AddComponent<CanvasGroup>();
        panel.AddComponent<canvasGroupScript>()._canvasGroup = panel.GetComponent<CanvasGroup>();
        SettingsManager settings = panel.AddComponent<SettingsManager>();
        settings.m_SettingsPanel = panel;
        settings.m_mainCamera = mainCamera;
        settings.lowQualityFarDistance = 600;
        settings.HighQualityFarDistance = 1200;
        settings.UltraHighQualityFarDistance = 2500;

        GameObject graphics = Make("Graphics", panel);
        ToggleGroup graphicsGroup = graphics.AddComponent<ToggleGroup>();
        settings.m_GraphicsLow = MakeToggle("GraphicsLow", graphicsGroup);
        settings.m_GraphicsHigh = MakeToggle("GraphicsHigh", graphicsGroup);
        settings.m_GraphicsUltraHigh = MakeToggle("GraphicsUltraHigh", graphicsGroup);
        foreach (Toggle quality in new[] { settings.m_GraphicsLow, settings.m_GraphicsHigh, settings.m_GraphicsUltraHigh })
            quality.onValueChanged.AddListener(on => settings.GraphicSettingChange(quality));

        ToggleGroup soundGroup = Add<ToggleGroup>("Sound", panel);
        settings.soundToggleOn = MakeToggle("SoundOn", soundGroup);
        settings.soundToggleOff = MakeToggle("SoundOff", soundGroup);
        settings.soundToggleOn.onValueChanged.AddListener(on => settings.SoundOnOff(settings.soundToggleOn));

        ToggleGroup musicGroup = Add<ToggleGroup>("Music", panel);
        settings.musicToggleOn = MakeToggle("MusicOn", musicGroup);
        settings.musicToggleOff = MakeToggle("MusicOff", musicGroup);
        settings.musicToggleOn.onValueChanged.AddListener(on => settings.MusicOnOff(settings.musicToggleOn));

        // Element 0 shows the state stored as 0, element 1 the state stored as 1.
        settings.m_Vibration = new[] { Switch("VibrationOff", panel, settings, false, 4), Switch("VibrationOn", panel, settings, true, 4) };
        settings.m_Vibration[1].GetComponent<CanvasGroup>().alpha = 0;
        settings.m_ControlScheme = new[] { Switch("Tilt", panel, settings, false, 5), Switch("Joystick", panel, settings, true, 5) };
        MakeButton("Close", panel, settings.Back);
        return settings;
    }

    static GameObject Switch(string name, GameObject panel, SettingsManager settings, bool state, int type)
    {
        GameObject button = MakeButton(name, panel, () => settings.CheckState(state), () => settings.CheckType(type));
        button.AddComponent<CanvasGroup>();
        return button;
    }

    static Toggle MakeToggle(string name, ToggleGroup group)
    {
        Toggle toggle = Add<Toggle>(name, group.gameObject);
        toggle.group = group;
        return toggle;
    }

    // ---- daily tasks ----

    static readonly string[] Tasks =
    {
        "Fly 15000 KM", "Fly 35000 KM", "Fly 70000 KM", "Fly 100000 KM", "Fly at 10000 feet",
        "Fly over 200 KM/H for 2 minutes", "Crash 10 times", "Crash 20 times", "Crash 30 times",
        "Land 10 times in a row", "Land 20 times in a row", "Complete 5 missions in a row",
        "Flip 5 times", "Flip 10 times", "Watch 5 ads", "Watch 10 ads", "Unlock the big cargo plane",
        "Unlock a fighter", "Complete 5 free flights", "Destroy 5 enemies"
    };

    /// <summary>
    /// The task list and the row ShortTaskManager copies for each task: child 0 the number
    /// (Image, with the Text), child 1 the panel (Image and Button, with the description, the
    /// progress and the claimed mark).
    /// </summary>
    static GameObject DailyTasks(GameObject panel)
    {
        ShortTaskManager tasks = panel.AddComponent<ShortTaskManager>();
        tasks.taskList = Tasks;
        tasks.colorList = new[] { Color.red, Color.green, Color.blue, Color.yellow, Color.cyan };
        tasks.selectButtonColor = Color.white;
        tasks.unSelectButtonColor = Color.gray;
        GameObject row = Make("TaskRow", Make("TaskList", panel));
        Add<Text>("Text", Add<Image>("Number", row).gameObject);
        GameObject rowPanel = MakeButton("Panel", row);
        rowPanel.AddComponent<Image>();
        Add<Text>("Description", rowPanel);
        Add<Text>("Progress", rowPanel);
        Add<Image>("Claimed", rowPanel);
        tasks.temp = row;
        tasks._claimButton = MakeButton("Claim", panel, tasks.ClaimButton).GetComponent<Button>();
        return panel;
    }

    // ---- UI effects ----

    static class Effects
    {
        /// <summary>The flash over a button: its image fades in while two flashes blink.</summary>
        public static GradeEffects Flash(GameObject button)
        {
            GradeEffects effect = button.AddComponent<GradeEffects>();
            effect.m_ActualImage = Add<CanvasGroup>("ActualImage", button).gameObject;
            effect.m_Images = new Image[2];
            for (int i = 0; i < 2; i++)
            {
                effect.m_Images[i] = Add<Image>("Flash" + (i + 1), button);
                effect.m_Images[i].gameObject.AddComponent<CanvasGroup>().alpha = 0;
            }
            effect.time = 1;
            effect.m_AppearingFactor = 3;
            return effect;
        }

        /// <summary>A button whose mask widens, then shows its image.</summary>
        public static ButtonComeEffect Come(GameObject button)
        {
            ButtonComeEffect effect = button.AddComponent<ButtonComeEffect>();
            effect.m_MaskImage = Add<Image>("Mask", button).gameObject;
            effect.m_MaskImage.AddComponent<CanvasGroup>();
            effect.m_Image = Add<Image>("Image", button).gameObject;
            effect.m_Image.AddComponent<CanvasGroup>();
            effect.m_AnimationDelayFactor = 0.3f;
            effect.m_FinalWidth = 400;
            effect.m_SpeedFactor = 40;
            effect.m_Height = 100;
            effect.m_InitialColor = new Color32(255, 255, 255, 255);
            effect.m_ChangeColor = new Color32(223, 172, 36, 255);
            return effect;
        }

        /// <summary>The top bar that a flash sweeps across before it fades in.</summary>
        public static TopBarEffectFlash TopBar(GameObject topBar)
        {
            topBar.AddComponent<CanvasGroup>();
            TopBarEffectFlash effect = topBar.AddComponent<TopBarEffectFlash>();
            effect.m_TopBar = topBar;
            effect.m_FlashImage = Add<Image>("Flash", topBar).gameObject;
            effect.m_FlashImage.AddComponent<CanvasGroup>();
            effect.m_FinalWidth = 1920;
            effect.m_SpeedFactor = 160;
            effect.m_Height = 120;
            effect.m_WaitingTime = 0.5f;
            effect.m_FinalColor = new Color32(223, 172, 36, 255);
            return effect;
        }
    }
}
