using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The gameplay scene's jobs: flying, the tutorial, pause and the result screens.</summary>
public class GameplayTests : GameplayTest
{
    /// <summary>Runs frames until the condition holds; false if the time runs out first.</summary>
    static bool Until(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds && !condition(); t += Frame) Engine.Step(Frame);
        return condition();
    }

    static bool Shown(string path) { return Find(path).activeInHierarchy; }
    static string Text(string path) { return Get<Text>(path).text; }
    static int Hud(string name) { return int.Parse(Text("MainHUD/" + name)); }

    [Fact]
    public void TheTutorialFromTheFirstStartIsFlownToItsResultScreenAndPaysOnce()
    {
        PlayerPrefManager.setJoystickState(1);
        SceneLayouts.RegisterAll();
        Engine.LoadScene(1);
        Engine.Step(Frame);
        Click("StartTutorial");
        Engine.Run(0.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("TutorialPrompts/ThrottleUp"));

        Axis("Throttle", 1);
        Assert.True(Until(() => Shown("TutorialPrompts/TakeOffJoystick"), 20));
        Axis("Vertical", -0.6f);
        Assert.True(Until(() => Plane.transform.position.y > 20, 20));
        Axis("Vertical", 0);
        Assert.True(Until(() => Shown("TutorialPrompts/GearUp"), 30));
        Get<Toggle>("GearButton").isOn = false;
        Assert.True(Until(() => Shown("TutorialPrompts/TiltLeftJoystick"), 30));
        Axis("Horizontal", -1);
        Assert.True(Until(() => Shown("TutorialPrompts/TiltRightJoystick"), 5));
        Axis("Horizontal", 1);
        Assert.True(Until(() => Shown("TutorialPrompts/GoodJob"), 5));
        Axis("Horizontal", 0);
        Assert.True(Until(() => Shown("TutorialPrompts/Speed2xOn"), 10));
        Get<Toggle>("Speed2x").isOn = true;
        Assert.True(FlyTo(new Vector3(0, 60, 3800), 50, 300));
        Assert.Equal("Now fly to the airport, lower the gear and land on the runway", Text("InfoText"));

        Get<Toggle>("Speed2x").isOn = false;
        Get<Toggle>("GearButton").isOn = true;
        Assert.True(FlyTo(new Vector3(0, 8, 4500), 30, 120));
        Axis("Throttle", 0);
        Assert.True(Until(() => !Plane.isInAir && Plane.ForwardSpeed < Plane.minimumSpeedForBreak, 30));
        Get<Toggle>("BrakeButton").isOn = true;
        Assert.True(Until(() => Shown("MissionComplete"), 5));
        Assert.Equal("Excellent landing! Training complete", Text("InfoText"));

        // Paid once: the first mission's base reward (500) and the three objectives of grade 1 (3 x 500).
        Engine.Run(8, Frame);
        Assert.Equal(2500, PlayerPrefsHelper.GetCoins());
        Assert.Equal(100, PlayerPrefsHelper.getXPLevel());
        Assert.Equal("2000", Text("MissionComplete/TotalRewards"));
        Assert.True(MissionContainer.instance.allMissionsConfig[1].isUnlocked);

        Click("MissionComplete/Home");
        Engine.Run(0.5f);
        Assert.True(Shown("MainMenu"));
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
        Assert.True(wheels.localPosition.y > 4);
        Get<Toggle>("GearButton").isOn = true;
        Engine.Run(3);
        Assert.True(wheels.localPosition.y < -0.5f);

        // The joystick banks the plane right and it turns right.
        float heading = Plane.transform.eulerAngles.y;
        Axis("Horizontal", 1);
        Engine.Run(0.2f);
        Axis("Horizontal", 0);
        Engine.Run(2);
        Assert.InRange(Mathf.DeltaAngle(heading, Plane.transform.eulerAngles.y), 20, 120);

        // The pause settings switch to tilt; tipping the device left banks left and turns left.
        Click("Pause");
        Click("PauseButtons/Settings");
        Click("PauseSettings/Tilt");
        Click("PauseSettings/Back");
        Click("Resume");
        Assert.True(Shown("Controls/Tilt") && !Shown("Controls/Joystick"));
        Assert.Equal(0, PlayerPrefManager.getJoystickState());
        Engine.SetAcceleration(new Vector3(-0.5f, 0, -0.87f));
        Engine.Run(0.5f);
        Engine.SetAcceleration(new Vector3(0, 0, -1));
        heading = Plane.transform.eulerAngles.y;
        Engine.Run(2);
        Assert.True(Mathf.DeltaAngle(heading, Plane.transform.eulerAngles.y) < -20);

        // The calibration panel shows the tilt and hides a second after Done.
        Click("Calibrate");
        Engine.Step(Frame);
        Engine.SetAcceleration(new Vector3(0.26f, 0, -0.97f));
        Engine.Step(Frame);
        Assert.True(Get<TilltController>("RollIndicator").angleC > 10);
        Click("Calibration/Done");
        Engine.Run(1.1f);
        Assert.False(Shown("Calibration"));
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
        Assert.True(Until(() => Plane.m_Rigidbody.velocity.magnitude < 0.1f, 3));
        Assert.False(Shown("MissionFailed"));

        // Brakes at speed: a crash, failed with its reason (a seaplane's reads Braking Error).
        Play(5, 9);
        Axis("Throttle", 1);
        Assert.True(Until(() => Plane.ForwardSpeed > 8, 10));
        Get<Toggle>("BrakeButton").isOn = true;
        Engine.Run(0.5f);
        Assert.True(Shown("MissionFailed"));
        Assert.Equal("Braking Error", Text("MissionFailed/Heading"));

        // The gear raised on the ground.
        Play(2, 4);
        Get<Toggle>("GearButton").isOn = false;
        Engine.Run(0.5f);
        Assert.True(Shown("MissionFailed"));

        // A land plane flown into the lake.
        Play(2, 4);
        TakeOff(10);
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
        Assert.False(Shown("CameraList/Views"));
        Click("CameraButton");
        Click("CameraList/Views/ChaseView");
        Engine.Step(Frame);
        Assert.False(Plane.InteriorCamera.activeSelf);
        Assert.Equal("MainCamera", MyCamera.current.name);

        Axis("Throttle", 1);
        TakeOff(30);
        Engine.Run(20);
        int speed = Hud("SpeedMeter/Speed");
        Get<Toggle>("Speed2x").isOn = true;
        Engine.Run(20);
        Assert.True(Hud("SpeedMeter/Speed") > speed * 1.8f);
        Get<Toggle>("Speed2x").isOn = false;
        Engine.Run(20);
        Assert.InRange(Hud("SpeedMeter/Speed"), speed * 0.9f, speed * 1.1f);
    }

    [Fact]
    public void TheDescriptionPausesTheMissionUntilAcceptedAndPauseResumesAndRestarts()
    {
        Play(2, 0, accept: false);
        Assert.True(Shown("Description") && Time.timeScale < 0.01f);
        Click("Description/Accept");
        Assert.Equal(1, Time.timeScale);
        Axis("Throttle", 1);
        Engine.Run(2);
        Click("Pause");
        float z = Plane.transform.position.z;
        Engine.Run(1);
        Assert.Equal(z, Plane.transform.position.z);
        Click("Resume");
        Engine.Run(1);
        Assert.True(Plane.transform.position.z > z);

        Click("Pause");
        Click("PauseButtons/Restart");
        Engine.Run(0.1f);
        Assert.Equal(2, PlayerPrefsHelper.getCurrentMission());
        Assert.True(Shown("Description"));
        Assert.Equal(0, Plane.transform.position.z, 1);
        Click("Description/Accept");
        Click("Pause");
        Click("PauseButtons/Home");
        Engine.Run(0.1f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
