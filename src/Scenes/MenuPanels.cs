using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's canvas: the panels MainMenuManager steps through (their order is the forward
/// path of NextScene and Back) and the settings panel over them.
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

        GameObject play = MakeButton("Play", panels[0]);
        play.AddComponent<Image>();
        play.GetComponent<Button>().onClick.AddListener(menu.NextScene);
        Effects.Come(play);

        ModeSelect(panels[1], canvas);
        GradeManager grades = GradeSelect(panels[2], canvas);
        var missions = new MissionConfig[5 * MissionsPerGrade];
        for (int grade = 0; grade < 5; grade++)
            MissionPage(panels[3 + grade], grade, menu, grades, missions);
        menu.allMissionRef = missions;

        menu.lowMoneyPrompt = Make("LowMoneyPrompt", panels[8], false);
        menu.allPlaneRef = PlaneSelect(panels[8], menu, planes, cameraAnimator, cameraRig);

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

        panels[10].AddComponent<ExitManager>().ExitAdURL = "https://example.com/exit-offer";
        Shop(panels[11]);

        GameObject settingsPanel = Make("Settings", canvas, false);
        menu.m_Settings = settingsPanel;
        menu._settingManager = Settings(settingsPanel, mainCamera);
    }

    // ---- mode and grade select ----

    static void ModeSelect(GameObject panel, GameObject canvas)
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
        MakeButton("Back", panel);
        Effects.TopBar(Make("TopBar", panel));
        modes.shortTask = DailyTasks(Make("DailyTasks", panel, false));
    }

    static GradeManager GradeSelect(GameObject panel, GameObject canvas)
    {
        panel.AddComponent<Animator>();
        GradeManager grades = panel.AddComponent<GradeManager>();
        grades.m_MainMenuManager = canvas;
        grades.m_GradeOptions = new GameObject[5];
        grades.m_GradeEffects = new GradeEffects[5];
        for (int i = 0; i < 5; i++)
        {
            grades.m_GradeOptions[i] = MakeButton("Grade" + (i + 1), panel);
            grades.m_GradeEffects[i] = Effects.Flash(grades.m_GradeOptions[i]);
        }
        return grades;
    }

    // ---- mission pages ----

    /// <summary>
    /// One grade's page: six mission buttons in a row that MissionManager centres (the screen
    /// centre is x 960), and the description of the chosen mission, shared by the six. A click on
    /// a mission chooses it; Next plays the tutorial mission or opens the plane select.
    /// </summary>
    static void MissionPage(GameObject page, int grade, MainMenuManager menu, GradeManager grades, MissionConfig[] missions)
    {
        MissionManager manager = page.AddComponent<MissionManager>();
        manager.m_GradeManager = grades.gameObject;
        manager.m_GradeImage = Add<Image>("GradeImage", page).gameObject;
        manager.m_GradeText = Add<Text>("GradeText", page).gameObject;
        manager.m_TransitionSpeed = 50;
        manager.m_PilotImage = Add<CanvasGroup>("Pilot", page).gameObject;
        manager.m_MissionSummary = Add<CanvasGroup>("MissionSummary", page).gameObject;
        GameObject summary = manager.m_MissionSummary;
        manager.nextButton = MakeButton("Next", summary);
        manager.nextButton.SetActive(false);
        Button next = manager.nextButton.GetComponent<Button>();
        next.onClick.AddListener(manager.Next);
        next.onClick.AddListener(() => menu.specificPanel(8));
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
    }

    // ---- plane select ----

    /// <summary>
    /// The plane list (one item per aeroplane, named after it, with its frame and its "not for
    /// this mission" cover as children 0 and 1), the specs, the buy panel with its Coins and Gold
    /// buttons and the camera orbit. Returns the list items.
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
            manager.m_Content[i] = MakeButton(planes.Aeroplanes[i].Name, manager.BottomPanels.gameObject);
            Make("Frame", manager.m_Content[i], false);
            Make("NotAllowed", manager.m_Content[i], false);
        }
        manager.recommendedTags = new GameObject[manager.m_Content.Length];
        manager.m_LockMode = Make("LockMode", panel, false);
        MakeButton("Coins", manager.m_LockMode);
        MakeButton("Gold", manager.m_LockMode);

        rotator.m_AeroplanesContainer = planes;
        rotator.isGarageScreen = true;
        rotator.cameraAngleYFactor = 0.2f;
        rotator.touchField = Add<FixedTouchField>("TouchField", panel);
        return manager.m_Content;
    }

    // ---- shop ----

    static void Shop(GameObject panel)
    {
        ShopManager shop = panel.AddComponent<ShopManager>();
        SetSerialized(shop, "coin_pack_amount", new[] { 1000, 2500, 6000, 15000 });
        SetSerialized(shop, "diamonds_pack_amount", new[] { 10, 25, 60, 150 });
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
    /// to its SettingsManager handler, and the two-state vibration and control scheme displays.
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
        settings.m_Vibration = new[] { Add<CanvasGroup>("VibrationOff", panel).gameObject, Add<CanvasGroup>("VibrationOn", panel).gameObject };
        settings.m_Vibration[1].GetComponent<CanvasGroup>().alpha = 0;
        settings.m_ControlScheme = new[] { Add<CanvasGroup>("Tilt", panel).gameObject, Add<CanvasGroup>("Joystick", panel).gameObject };
        return settings;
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
        tasks._claimButton = MakeButton("Claim", panel).GetComponent<Button>();
        return panel;
    }

    static GameObject MakeButton(string name, GameObject parent)
    {
        return Add<Button>(name, parent).gameObject;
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
