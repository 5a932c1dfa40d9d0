using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using static Layout;

/// <summary>
/// The gameplay canvas: the HUD (speed, altitude, timer, info text, the health and special bars,
/// the map), the flight controls (throttle, joystick or tilt, gear and brake toggles, flip and roll,
/// the fighter's weapons, the camera views, 2x speed), and the prompts (mission description, pause
/// with its settings, mission complete with the level-up and combo offers, mission failed). Each
/// button holds the click listeners the scene gives it; the flip, roll and shoot buttons are held:
/// their EventTrigger acts on pointer down and up (the host's hold and release).
/// </summary>
public static partial class GameplayLayout
{
    static void Hud(GamePlayManager game, GameObject canvas, CameraFollow cameraFollow)
    {
        GameObject ui = Make("GameUI", canvas);
        ui.AddComponent<CanvasGroup>();
        game.m_GameUI = ui;
        game.stopClickObject = Make("StopClick", canvas, false);
        FadeEffect fade = Add<FadeEffect>("Fade", canvas);
        fade.fadeImage = fade.gameObject.AddComponent<Image>();
        fade.fadeImage.color = new Color(0, 0, 0, 0);
        cameraFollow._fadeEffect = fade;

        GameObject hud = Make("MainHUD", ui);
        game.MainHUD_UI = hud;
        game._speedMeter = Add<SpeedMeter>("SpeedMeter", hud);
        game._speedMeter.speedText = Add<Text>("Speed", game._speedMeter.gameObject);
        game.altitude = Add<Text>("Altitude", hud);
        game.missionTimerTextGamePlay = Add<Text>("Timer", hud);
        game.info = Make("Info", hud, false);
        game.infoText = Add<Text>("InfoText", game.info);
        game.infoTextAnimator = hud.AddComponent<Animator>();
        Engine.ShowWhile(game.infoTextAnimator, "infoDisplay", game.info);

        game.LoaderBarUIObject = Make("HealthBar", hud, false);
        game.healthText = Add<Text>("HealthLabel", game.LoaderBarUIObject);
        game.healthText.text = "HEALTH";
        game.HealthImageBar = Add<Image>("HealthFill", game.LoaderBarUIObject);
        game.SpecialBarUIObject = Make("SpecialBar", hud, false);
        game.GreenBarUIObject = Add<Image>("GreenBar", game.SpecialBarUIObject).gameObject;
        game.RedBarImage = Add<Image>("RedBar", game.SpecialBarUIObject).gameObject;
        game.TimerUIObject = Make("MissionTimer", hud, false);
        game.timeUIText = Add<Text>("TimeLeft", game.TimerUIObject);
        // The left bar (a label and its figure) that missions show, with the fuel meter in it.
        game.LeftBar = Make("LeftBar", hud, false);
        game.TopLeftBar = Add<Text>("TopLeftBar", game.LeftBar);
        game.TopLeftBarInfo = Add<Text>("TopLeftBarInfo", game.LeftBar);
        game.FuelUIObjectAnimator = Add<Animator>("FuelMeter", game.LeftBar);
        game.FuelNeedle = Make("FuelNeedle", game.FuelUIObjectAnimator.gameObject);
        game.FuelNeedleBig = Make("FuelNeedleBig", game.FuelUIObjectAnimator.gameObject);

        MapCanvasController map = Add<MapCanvasController>("Map", hud);
        game._mapCanvasController = map;
        Engine.LeaveEmpty(map, "playerTransform");

        game.PauseButtonUI = MakeButton("Pause", hud, game.Pause);
        game.InfoButtonUI = MakeButton("InfoButton", hud, game.infoButton);
        game.objectiveButtonUI = MakeButton("Objectives", hud, game.DescriptionOpen);
        Toggle speed2x = Add<Toggle>("Speed2x", hud);
        speed2x.onValueChanged.AddListener(on => SpeedMode._instance.set2xOn(on));
        game.speedButtonUI = speed2x.gameObject;

        // Camera views: the button opens the list, a view closes it again.
        game.cameraButtonObject = MakeButton("CameraButton", hud, game.CameraButton);
        game.CameraButtonUI = game.cameraButtonObject;
        // The list's animator plays CameraListOpen / CameraListClose; its views show while open.
        game.cameraList = Make("CameraList", hud);
        GameObject views = Make("Views", game.cameraList, false);
        Engine.ShowWhile(game.cameraList.AddComponent<Animator>(), "CameraListOpen", views, true);
        string[] viewNames = { "FreeView", "ChaseView", "CockpitView", "StaticView", "LevelView", "SwipeView" };
        for (int i = 0; i < viewNames.Length; i++)
        {
            int view = i;
            MakeButton(viewNames[i], views, () => cameraFollow.CameraButtonClick(view), game.CameraButton);
        }

        Controls(game, ui, cameraFollow);
    }

    static void Controls(GamePlayManager game, GameObject ui, CameraFollow cameraFollow)
    {
        GameObject controls = Make("Controls", ui);
        controls.AddComponent<Canvas>();
        game.ThrottleInput = Make("Throttle", controls);
        game.throttleTouchDetect = game.ThrottleInput.AddComponent<GamePlayUITouchManager>();
        game.throttleTouchDetect.isThrottle = true;
        game.throttleTouchDetect.animator = game.ThrottleInput.AddComponent<Animator>();
        // The joystick sets the Horizontal and Vertical axes while it is dragged.
        game.Joystick = Make("Joystick", controls, false);
        game.Joystick3D = Make("Joystick3D", controls, false);
        game.Fighter_Joystick = Make("FighterJoystick", controls, false);
        game.Tilt = Make("Tilt", controls, false);
        TiltInput roll = game.Tilt.AddComponent<TiltInput>();
        roll.axisName = "Horizontal";
        TiltInput pitch = game.Tilt.AddComponent<TiltInput>();
        pitch.axisName = "Vertical";
        pitch.tiltAroundAxis = TiltInput.AxisOptions.ForwardAxis;
        Calibration calibration = Add<Calibration>("Calibration", ui, false);
        calibration.tiltH = Add<TilltController>("RollIndicator", calibration.gameObject);
        calibration.tiltV = Add<TilltController>("PitchIndicator", calibration.gameObject);
        calibration.tiltV.isPitch = true;
        calibration.rTransform_H = (RectTransform)calibration.tiltH.transform;
        calibration.rTransform_V = (RectTransform)calibration.tiltV.transform;
        MakeButton("Calibrate", game.Tilt, () => calibration.gameObject.SetActive(true));
        MakeButton("Done", calibration.gameObject, calibration.ChangeCalibration);

        // Gear and brake: toggles whose value goes to GamePlayManager. The gear starts down, as
        // GamePlayManager.isGearOn does.
        game.GearUIObject = Make("Gear", controls, false);
        Toggle gear = Add<Toggle>("GearButton", game.GearUIObject);
        gear.isOn = true;
        gear.onValueChanged.AddListener(on => game.Gear(gear));
        game.GearButton = gear.gameObject;
        game.gearOnOffScript = TouchButton(gear.gameObject, true, false);
        Toggle brake = Add<Toggle>("BrakeButton", controls, false);
        brake.onValueChanged.AddListener(on => game.Break(brake));
        game.BreakUIObject = brake.gameObject;
        brake.gameObject.AddComponent<Image>();
        TouchButton(brake.gameObject, false, true);

        Hold(MakeButton("Flip", controls), game.FlipDown, game.FlipUp);
        Hold(MakeButton("Roll", controls), game.rollDown, game.rollUp);
        game.ActionButton = MakeButton("ActionButton", controls, game.ActionButtonPressed);
        game.ActionButton.AddComponent<Image>();
        game.ActionButton.SetActive(false);
        game.DropeBombObject = Make("DropBomb", controls, false);
        game.dropButtonText = Add<Text>("DropCount", game.DropeBombObject);
        game.airShowObject = Make("AirShow", controls, false);
        MakeButton("Red", game.airShowObject, game.AirShowRed);
        MakeButton("Green", game.airShowObject, game.AirShowGreen);

        game.FighterUIObject = Make("FighterControls", controls, false);
        game.ShootButton = MakeButton("Shoot", game.FighterUIObject);
        Hold(game.ShootButton, () => game.ShootBulletDown(true), () => game.ShootBulletDown(false));
        game.MissileSelect = MakeButton("Missile", game.FighterUIObject, game.ShootMissle);
        game.bulletSelect = MakeButton("Bullet", game.FighterUIObject);
        game.FighterCrossHairUIObject = Make("CrossHairs", ui);
        game.crossHairMissile = Add<Animator>("CrossHairMissile", game.FighterCrossHairUIObject).gameObject;
        game.crossHairBullet = Add<Animator>("CrossHairBullet", game.FighterCrossHairUIObject).gameObject;
        game.missileLockUI = Make("MissileLock", ui, false);
    }

    // A button the player holds: its EventTrigger's PointerDown and PointerUp entries.
    static void Hold(GameObject button, UnityAction down, UnityAction up)
    {
        EventTrigger trigger = button.AddComponent<EventTrigger>();
        foreach (var (id, action) in new[] { (EventTriggerType.PointerDown, down), (EventTriggerType.PointerUp, up) })
        {
            var entry = new EventTrigger.Entry { eventID = id };
            entry.callback.AddListener(data => action());
            trigger.triggers.Add(entry);
        }
    }

    // The touch handler beside a gear or brake toggle, with the animator it drives.
    static GamePlayUITouchManager TouchButton(GameObject button, bool isGear, bool isBrake)
    {
        GamePlayUITouchManager touch = button.AddComponent<GamePlayUITouchManager>();
        touch.isGear = isGear;
        touch.isBrake = isBrake;
        touch.animator = button.AddComponent<Animator>();
        return touch;
    }
}
