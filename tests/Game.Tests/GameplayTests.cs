/*
 * Drives the gameplay scene through whole flights as a player would. Each test loads the menu and
 * then the gameplay scene, either with the base class's Play or step by step through Engine. It
 * then steers by setting input axes, flipping UI toggles and clicking buttons, advances time frame
 * by frame, and asserts on HUD texts, the plane's transform and saved values. Several tests call
 * Play more than once. Each call reloads the scenes, but coins, XP and counters saved through the
 * PlayerPrefs helpers carry over. The base class gives every test a fresh data folder and an
 * Engine reset, so that state starts anew for each test.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The gameplay scene's jobs: flying, the tutorial, pause and the result screens.</summary>
public class GameplayTests : GameplayTest
{
    /// <summary>
    /// Parses the label under MainHUD as a plain integer; int.Parse throws a FormatException on
    /// text with a unit or any other non-digit characters.
    /// </summary>
    static int Hud(string name) { return int.Parse(Text("MainHUD/" + name)); }

    [Fact]
    public void TheTutorialFromTheFirstStartIsFlownToItsResultScreenAndPaysOnce()
    {
        // Unlike Play, this leaves the menu tutorial flag unset, so the menu starts as on a first
        // launch and offers StartTutorial.
        PlayerPrefManager.setJoystickState(1);
        SceneLayouts.RegisterAll();
        Engine.LoadScene(1);
        // One frame lets the menu scene start up before its button is clicked.
        Engine.Step(Frame);
        Click("StartTutorial");
        Engine.Run(0.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("TutorialPrompts/ThrottleUp"));

        // A crash after the first bank restarts the take-off phase with all its lessons.
        for (int attempt = 0; attempt < 2; attempt++)
        {
            // On the second pass the stick is pushed fully forward with level wings. Vertical 1
            // drives the nose down, the opposite of TakeOff's negative climb value, so the plane
            // flies into the ground. Until(() => !Plane) relies on a destroyed Unity object
            // converting to false. Until(() => Plane) then waits for the respawned plane.
            if (attempt == 1)
            {
                Axis("Horizontal", 0);
                Axis("Vertical", 1);
                Assert.True(Until(() => !Plane, 30));
                Axis("Vertical", 0);
                Assert.True(Until(() => Plane, 5));
            }
            Axis("Throttle", 1);
            Assert.True(Until(() => Shown("TutorialPrompts/TakeOffJoystick"), 20));
            // A negative Vertical value lifts the nose, as in TakeOff.
            Axis("Vertical", -0.6f);
            Assert.True(Until(() => Plane.transform.position.y > 20, 20));
            Axis("Vertical", 0);
            Assert.True(Until(() => Shown("TutorialPrompts/GearUp"), 30));
            // Switching the gear toggle off raises the gear.
            Get<Toggle>("GearButton").isOn = false;
            Assert.True(Until(() => Shown("TutorialPrompts/TiltLeftJoystick"), 30));
            Axis("Horizontal", -1);
            Assert.True(Until(() => Shown("TutorialPrompts/TiltRightJoystick"), 5));
        }
        Axis("Horizontal", 1);
        Assert.True(Until(() => Shown("TutorialPrompts/GoodJob"), 5));
        Axis("Horizontal", 0);
        Assert.True(Until(() => Shown("TutorialPrompts/Speed2xOn"), 10));
        Get<Toggle>("Speed2x").isOn = true;
        Assert.True(FlyTo(new Vector3(0, 60, 3800), 50, 300));
        Assert.Equal("Now fly to the airport, lower the gear and land on the runway", Text("InfoText"));

        // Twice the speed is switched off before the approach. The gear goes down because a
        // landing with it raised fails with "Gears OFF".
        Get<Toggle>("Speed2x").isOn = false;
        Get<Toggle>("GearButton").isOn = true;
        Assert.True(FlyTo(new Vector3(0, 8, 4550), 30, 120));
        Axis("Throttle", 0);
        // The glide aims at a point 250 past the approach point, and its result is not asserted:
        // the plane may touch down before it comes within 30.
        FlyTo(new Vector3(0, 0, 4800), 30, 15);
        // The brake waits for ground contact and a speed below minimumSpeedForBreak, since braking
        // faster ends in a Braking Error.
        Assert.True(Until(() => !Plane.isInAir && Plane.ForwardSpeed < Plane.minimumSpeedForBreak, 30));
        Get<Toggle>("BrakeButton").isOn = true;
        Assert.True(Until(() => Shown("MissionComplete"), 5));
        Assert.Equal("Excellent landing! Training complete", Text("InfoText"));

        // Paid once: the first mission's base reward (500) and the three objectives of grade 1 (3 x 500).
        Engine.Run(8, Frame);
        // A fresh player starts with 500 coins (see the failed-mission test), so 500 + 500 + 1500
        // = 2500. TotalRewards shows only the 2000 earned.
        Assert.Equal(2500, PlayerPrefsHelper.GetCoins());
        Assert.Equal(100, PlayerPrefsHelper.getXPLevel());
        Assert.Equal("2000", Text("MissionComplete/TotalRewards"));
        // Index 1 is the second mission, because configs are stored at mission number minus one.
        Assert.True(MissionContainer.instance.allMissionsConfig[1].isUnlocked);

        Click("MissionComplete/Home");
        Engine.Run(0.5f);
        Assert.True(Shown("MainMenu"));
        // Returning home leaves the balance at 2500, so the reward is not paid a second time.
        Assert.Equal(2500, PlayerPrefsHelper.GetCoins());
    }

    [Fact]
    public void ThePlaneTakesOffRaisesItsGearAndTurnsOnTheJoystickAndOnTilt()
    {
        Play(2, 4);
        Axis("Throttle", 1);
        Engine.Run(3);
        Assert.True(Hud("SpeedMeter/Speed") > 50);
        TakeOff(30);
        Assert.True(Hud("Altitude") > 250);
        Transform wheels = Plane.transform.Find("Wheels");
        Get<Toggle>("GearButton").isOn = false;
        Engine.Run(3);
        // A raised gear sits above 4 in the plane's local space, and a lowered gear below -0.5.
        Assert.True(wheels.localPosition.y > 4);
        Get<Toggle>("GearButton").isOn = true;
        Engine.Run(3);
        Assert.True(wheels.localPosition.y < -0.5f);

        // The joystick banks the plane right and it turns right.
        float heading = Plane.transform.eulerAngles.y;
        Axis("Horizontal", 1);
        Engine.Run(1);
        Axis("Horizontal", 0);
        Engine.Run(1);
        // A positive change of the yaw angle is a turn to the right, since Unity's y rotation is
        // clockwise seen from above.
        Assert.InRange(Mathf.DeltaAngle(heading, Plane.transform.eulerAngles.y), 20, 120);

        // The pause settings switch to tilt; tipping the device left banks left and turns left.
        Click("Pause");
        Click("PauseButtons/Settings");
        Click("PauseSettings/Tilt");
        Click("PauseSettings/Back");
        Click("Resume");
        Assert.True(Shown("Controls/Tilt") && !Shown("Controls/Joystick"));
        Assert.Equal(0, PlayerPrefManager.getJoystickState());
        heading = Plane.transform.eulerAngles.y;
        // (-0.5, 0, -0.87) is a unit vector tipped about 30 degrees to the left (sin 30 = 0.5, cos
        // 30 ≈ 0.87). The flat reading that follows levels the wings again, so only the turn made
        // during the tilt is measured.
        Engine.SetAcceleration(new Vector3(-0.5f, 0, -0.87f));
        Engine.Run(1);
        Engine.SetAcceleration(new Vector3(0, 0, -1));
        Engine.Run(1);
        Assert.True(Mathf.DeltaAngle(heading, Plane.transform.eulerAngles.y) < -20);

        // The calibration panel shows the tilt and hides a second after Done.
        Click("Calibrate");
        Engine.Step(Frame);
        // (0.26, 0, -0.97) is a tilt of about 15 degrees to the right, which is why the
        // indicator's angle must exceed 10.
        Engine.SetAcceleration(new Vector3(0.26f, 0, -0.97f));
        Engine.Step(Frame);
        Assert.True(Get<TilltController>("RollIndicator").angleC > 10);
        Click("Calibration/Done");
        Engine.Run(1.1f);
        Assert.False(Shown("Calibration"));
    }

    [Fact]
    public void HeldRollRollsThePlaneAndHeldFlipLoopsItAndCountsForTheDailyTask()
    {
        Play(2, 4);
        TakeOff(60);
        // Held, Roll turns the plane round its nose until it is let go.
        Hold("Controls/Roll");
        // With level pitch, up.y is the cosine of the roll, so up.y < -0.5 means the plane has
        // rolled past 120 degrees. The later check, up.y > 0.9, means it has come back within
        // about 26 degrees of upright once released.
        Assert.True(Until(() => Plane.transform.up.y < -0.5f, 5));
        Hold("Controls/Roll", false);
        Assert.True(Until(() => Plane.transform.up.y > 0.9f, 10));

        // Held, Flip pulls the nose up and over: on top of the loop the plane flies back upside down.
        Hold("Controls/Flip");
        // The course runs along +z, so forward.z < 0 while upside down means the loop has carried
        // the plane over the top and back.
        Assert.True(Until(() => Plane.transform.up.y < -0.5f && Plane.transform.forward.z < 0, 10));
        Hold("Controls/Flip", false);
        Click("Pause");
        Click("PauseButtons/Home");
        Engine.Run(1);
        Click("Play");
        Engine.Run(1);
        Click("Daily Mission");
        Engine.Run(1);
        // The flip is counted even though the flight was left through Pause and Home; the daily
        // panel shows one of five.
        Assert.Equal("(1/5 FLIP)", Text("Objective13/Panel/Progress"));
    }

    [Fact]
    public void BrakingSlowStopsThePlaneWhileBrakingFastGearUpOnTheGroundOrWaterExplodeIt()
    {
        // A slow plane on the runway stops on its brakes.
        Play(2, 4);
        Axis("Throttle", 0.3f);
        Assert.True(Until(() => Plane.ForwardSpeed > 3, 10));
        Axis("Throttle", 0);
        Get<Toggle>("BrakeButton").isOn = true;
        // A plane slow enough stops within 3 seconds, and no failure follows.
        Assert.True(Until(() => Plane.m_Rigidbody.velocity.magnitude < 0.1f, 3));
        Assert.False(Shown("MissionFailed"));

        // Brakes at speed.
        Axis("Throttle", 1);
        Assert.True(Until(() => Plane.ForwardSpeed > 8, 10));
        // Setting a Unity Toggle to the value it already holds raises no change event. The brake
        // is switched off first so that switching it on acts again.
        Get<Toggle>("BrakeButton").isOn = false;
        Get<Toggle>("BrakeButton").isOn = true;
        Engine.Run(0.5f);
        Assert.True(Shown("MissionFailed"));
        Assert.Equal("Braking Error", Text("MissionFailed/Heading"));

        // The same with a plane whose gear stays down.
        Play(2, 0);
        Axis("Throttle", 1);
        Assert.True(Until(() => Plane.ForwardSpeed > 8, 10));
        Get<Toggle>("BrakeButton").isOn = true;
        Engine.Run(0.5f);
        Assert.Equal("Braking Error", Text("MissionFailed/Heading"));

        // The gear raised on the ground.
        Play(2, 4);
        Get<Toggle>("GearButton").isOn = false;
        Engine.Run(0.5f);
        Assert.True(Shown("MissionFailed"));

        // A land plane flown into the lake.
        Play(2, 4);
        TakeOff(10);
        // FlyTo returns false once the plane is destroyed, so a crash before the target also
        // passes.
        Assert.True(FlyTo(new Vector3(-1000, 0, 300), 10, 120) || !Plane);
        Engine.Run(0.5f);
        Assert.True(Shown("MissionFailed"));
        Assert.Equal("Crashed!", Text("MissionFailed/Heading"));
    }

    [Fact]
    public void ABellyLandingOnTheRunwayFailsWithGearsOff()
    {
        Play(2, 4);
        TakeOff(20);
        Get<Toggle>("GearButton").isOn = false;
        Axis("Throttle", 0);
        // With the gear raised and no throttle the plane sinks until it is destroyed; the failure
        // heading names the raised gear.
        Assert.True(Until(() => !Plane, 60));
        Engine.Run(0.5f);
        Assert.Equal("Gears OFF", Text("MissionFailed/Heading"));
    }

    [Fact]
    public void TheCameraViewsAndTwiceTheSpeed()
    {
        Play(2, 4);
        Click("CameraButton");
        Click("CameraList/Views/CockpitView");
        Engine.Step(Frame);
        Assert.True(Plane.InteriorCamera.activeSelf && MyCamera.current == Plane.InteriorCamera.GetComponent<Camera>());
        // Choosing a view hides the list, which is why CameraButton is clicked again before each
        // choice.
        Assert.False(Shown("CameraList/Views"));
        Click("CameraButton");
        Click("CameraList/Views/ChaseView");
        Engine.Step(Frame);
        Assert.False(Plane.InteriorCamera.activeSelf);
        Assert.Equal("MainCamera", MyCamera.current.name);
        // The level view also leaves the cockpit for the chase camera.
        Click("CameraButton");
        Click("CameraList/Views/CockpitView");
        Click("CameraButton");
        Click("CameraList/Views/LevelView");
        Engine.Step(Frame);
        Assert.False(Plane.InteriorCamera.activeSelf);
        Assert.Equal("MainCamera", MyCamera.current.name);

        Axis("Throttle", 1);
        TakeOff(30);
        // Twenty seconds at full throttle let the speed settle before it is taken as the
        // reference.
        Engine.Run(20);
        int speed = Hud("SpeedMeter/Speed");
        Get<Toggle>("Speed2x").isOn = true;
        Engine.Run(20);
        // Twice the speed is accepted at 1.8 times the reference or more, and the later check
        // allows 10 percent either way.
        Assert.True(Hud("SpeedMeter/Speed") > speed * 1.8f);
        Get<Toggle>("Speed2x").isOn = false;
        Engine.Run(20);
        Assert.InRange(Hud("SpeedMeter/Speed"), speed * 0.9f, speed * 1.1f);
    }

    [Fact]
    public void TheDescriptionPausesTheMissionUntilAcceptedAndPauseResumesAndRestarts()
    {
        Play(2, 0, accept: false);
        // Time scale near zero confirms the description freezes the mission.
        Assert.True(Shown("Description") && Time.timeScale < 0.01f);
        Click("Description/Accept");
        Assert.Equal(1, Time.timeScale);
        Axis("Throttle", 1);
        Engine.Run(2);
        Click("Pause");
        float z = Plane.transform.position.z;
        Engine.Run(1);
        // The position is compared exactly: while paused, one second of steps does not move the
        // plane at all.
        Assert.Equal(z, Plane.transform.position.z);
        Click("Resume");
        Engine.Run(1);
        Assert.True(Plane.transform.position.z > z);

        Click("Pause");
        Click("PauseButtons/Restart");
        Engine.Run(0.1f);
        Assert.Equal(2, PlayerPrefsHelper.getCurrentMission());
        Assert.True(Shown("Description"));
        // Restart puts the plane back near z = 0, checked to one decimal place.
        Assert.Equal(0, Plane.transform.position.z, 1);
        Click("Description/Accept");
        Click("Pause");
        Click("PauseButtons/Home");
        Engine.Run(0.1f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, AudioListener.volume);
    }

    // Mission 2 reports itself complete, as its stop point's message makes it.
    static void CompleteMission2() { Find("Missions/Mission2").SendMessage("TakeOffPointTriger"); }

    [Fact]
    public void TheResultScreenPaysOnceUnlocksTheNextMissionClaimsTheLevelUpAndGoesOnToTheMenu()
    {
        // Starting at 300 XP gives the second level's base reward. The 250 gained then brings up
        // the LevelUp panel.
        PlayerPrefsHelper.setXPLevel(300);
        Play(2, 0);
        CompleteMission2();
        Engine.Step(Frame);
        // The result screen stops time.
        Assert.True(Shown("MissionComplete") && Time.timeScale == 0);
        Engine.Run(10);
        // Base reward 750 (the second level of the table) and two objectives of grade 1 (500 each):
        // the stop, and within the course's time (its timer had not started).
        Assert.Equal(500 + 750 + 2 * 500, PlayerPrefsHelper.GetCoins());
        Assert.Equal(300 + 250, PlayerPrefsHelper.getXPLevel());
        Assert.True(MissionContainer.instance.allMissionsConfig[2].isUnlocked);
        Assert.True(Shown("MissionComplete/LevelUp"));
        // Claim is clicked twice, but coins grow only once, by 5000, to 7250.
        Click("LevelUp/Claim");
        Click("LevelUp/Claim");
        Assert.Equal(new[] { 2250 + 5000, 2 }, new[] { PlayerPrefsHelper.GetCoins(), PlayerPrefsHelper.GetGold() });
        Click("LevelUp/Continue");
        Assert.False(Shown("MissionComplete/LevelUp"));

        string printed = Printed(() => { Click("MissionComplete/Next"); Engine.Run(1); });
        Assert.Contains("ad shown: interstitial", printed);
        Assert.True(Shown("Grade1Missions"));

        // A replay pays a quarter of the base reward and no XP; the fourth completion offers a
        // combo pack instead of the menu, which the store refuses.
        PlayerPrefsHelper.setMissionCompleteCounter(3);
        Play(2, 0);
        CompleteMission2();
        Engine.Run(10);
        // The replay adds 750 / 4 = 187 by integer division, making 7437, and the XP stays at 550.
        Assert.Equal(7250 + 750 / 4, PlayerPrefsHelper.GetCoins());
        Assert.Equal(550, PlayerPrefsHelper.getXPLevel());
        Click("MissionComplete/Next");
        Assert.True(Shown("PlatinumPack") || Shown("GoldPack"));
        // Either pack may be offered, so the same check works with whichever is shown.
        Assert.Contains("purchase not made", Printed(() => Click(Shown("PlatinumPack") ? "PlatinumPack/Buy" : "GoldPack/Buy")));
        Click(Shown("PlatinumPack") ? "PlatinumPack/Close" : "GoldPack/Close");
        Engine.Run(1);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ACrashShowsTheFailedScreenWithItsReasonAndAPlaneOfferThenRetriesTheSameMission()
    {
        // An amphibian braking at speed on the lake.
        Play(5, 7);
        Axis("Throttle", 1);
        Assert.True(Until(() => Plane.ForwardSpeed > 8, 10));
        Get<Toggle>("BrakeButton").isOn = true;
        Engine.Run(0.5f);
        Assert.True(Shown("MissionFailed"));
        Assert.Equal("Braking Error", Text("MissionFailed/Heading"));
        // BuyPlane asks the store for the amphibian product, and the purchase fails.
        Assert.Contains("purchase not made: plane_amphibian", Printed(() => Click("MissionFailed/BuyPlane")));
        Engine.Run(10);
        Assert.Equal(0, Time.timeScale);
        // Ten more seconds leave time frozen and the coins at the starting 500, so a failure pays
        // nothing.
        Assert.Equal(500, PlayerPrefsHelper.GetCoins());

        Click("MissionFailed/Retry");
        Engine.Run(0.1f);
        // Retry keeps mission 5 as the current mission and shows its description again.
        Assert.Equal(5, PlayerPrefsHelper.getCurrentMission());
        Assert.False(Shown("MissionFailed"));
        Assert.True(Shown("Description"));
        Click("Description/Accept");
        Axis("Throttle", 1);
        Assert.True(Until(() => Plane.ForwardSpeed > 8, 10));
        Get<Toggle>("BrakeButton").isOn = true;
        Engine.Run(0.5f);
        Click("MissionFailed/Home");
        Engine.Run(0.5f);
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void TheDailyTasksCountTheDistanceFlownTheHeightAndTheCrashes()
    {
        // On the lake, a thousand units from the origin: standing still adds nothing.
        Play(5, 9);
        Engine.Run(3);
        Assert.InRange(PlayerPrefManager.getMaxFlyDistance(), 0, 5);
        Play(2, 4);
        TakeOff(20);
        Assert.True(FlyTo(new Vector3(0, 40, 600), 20, 60));
        // The flown distance is taken as the plane's distance from the world origin, with 60 of
        // slack below and 5 above.
        float flown = Plane.transform.position.magnitude;
        Assert.InRange(PlayerPrefManager.getMaxFlyDistance(), flown - 60, flown + 5);
        // The target height is 40 and FlyTo stops within 20 of the point, so the highest recorded
        // value lies between 30 and 50.
        Assert.InRange(PlayerPrefManager.getMaxFlyHeight(), 30, 50);
        Play(2, 4);
        Get<Toggle>("GearButton").isOn = false;
        Engine.Step(Frame);
        // Raising the gear on the ground wrecks the plane at once. It is the only crash in this
        // test, so the count is 1.
        Assert.Equal(1, PlayerPrefManager.getMaxCrash());
    }

    [Fact]
    public void EveryKindOfPlaneTakesOff()
    {
        // Single piston, stunt, passenger, cargo and fighter from the runway; the amphibian from the lake.
        foreach (int plane in new[] { 0, 10, 4, 12, 3, 7 })
        {
            // Plane 7 starts mission 5, whose start is on the lake; every other plane starts
            // mission 2 on the runway.
            Play(plane == 7 ? 5 : 2, plane);
            TakeOff(20);
            // The plane number in the message tells which plane failed to climb.
            Assert.True(Plane && Plane.isInAir && Plane.transform.position.y >= 20, "plane " + plane);
        }
    }
}
