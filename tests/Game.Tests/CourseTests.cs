using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The career missions without enemies (slots 2-15), each flown over its course to its result
/// screen, and failed by its own rule: out of time, the yacht sunk, the bank held too long.
/// </summary>
public class CourseTests : GameplayTest
{

    /// <summary>The coins each objective earned, as the result screen shows them.</summary>
    static string[] Rewards() { return new[] { 1, 2, 3 }.Select(i => Text("MissionComplete/Objective" + i + "Reward")).ToArray(); }

    static void FlyThrough(params Vector3[] points)
    {
        foreach (Vector3 point in points) Assert.True(FlyTo(point, 8), "to " + point);
    }

    /// <summary>Down to the approach point, throttle closed, brakes once slow, to the result screen.</summary>
    static void Land(Vector3 approach)
    {
        Assert.True(FlyTo(approach, 20, 90));
        Axis("Throttle", 0);
        Axis("Horizontal", 0);
        Axis("Vertical", 0);
        Assert.True(Until(() => !Plane.isInAir && Plane.ForwardSpeed < Plane.minimumSpeedForBreak, 40));
        // On water there is no brake button: the amphibian coasts to a stop.
        if (Shown("BrakeButton")) Get<Toggle>("BrakeButton").isOn = true;
        Assert.True(Until(() => Shown("MissionComplete"), 15));
        Engine.Run(8);
    }

    /// <summary>A finger dragged across the screen, as far as dx.</summary>
    static void Swipe(float dx)
    {
        FixedTouchField field = Get<FixedTouchField>("SwipeArea");
        field.OnPointerDown(new PointerEventData(null) { position = new Vector2(900, 500) });
        Engine.Step(Frame);
        field.OnDrag(new PointerEventData(null) { position = new Vector2(900 + dx, 500) });
        Engine.Run(0.1f);
        field.OnPointerUp(new PointerEventData(null));
    }

    [Fact]
    public void CheckpointRunIsTimedFromTheStartSweepShowsTheMapLessonAndEndsAtTheStop()
    {
        Play(2, 0);
        TakeOff(25);
        Assert.Equal("0:00", Text("MissionTimer/TimeLeft"));
        Assert.True(FlyTo(new Vector3(60, 30, 350), 8));
        Axis("Horizontal", 0);
        Axis("Vertical", 0);
        // Two seconds after the first gate the map is lifted onto the lesson and play waits for Done.
        Assert.True(Until(() => Shown("MinimapTutorial"), 3));
        Assert.True(Time.timeScale < 0.01f && Shown("MinimapTutorial/MapFrame/Map"));
        Assert.Equal("1/3", Text("TopLeftBarInfo"));
        Assert.NotEqual("0:00", Text("MissionTimer/TimeLeft"));
        // The map shows the next checkpoint's icon (not yet the one after) where it lies from the
        // plane, and moves it as the plane flies on.
        Image icon = Get<Image>("Map/Mission2Checkpoint2");
        Assert.True(icon.enabled && !Get<Image>("Map/Mission2Checkpoint3").enabled);
        Vector3 place = icon.transform.localPosition;
        Assert.True(place.y > 0);
        Click("MinimapTutorial/Done");
        Assert.True(Time.timeScale == 1 && Shown("MainHUD/Map"));
        Assert.False(Shown("Mission2/Airport/StopPoint"));
        FlyThrough(new Vector3(60, 30, 500), new Vector3(60, 30, 650), new Vector3(60, 25, 800), new Vector3(60, 20, 950));
        Assert.True(Shown("Mission2/Airport/StopPoint"));
        Assert.NotEqual(place, icon.transform.localPosition);

        Land(new Vector3(60, 6, 1350));
        // Both stars, and the stop inside the 90 s; grade 1 pays 500 an objective, once.
        Assert.Equal(new[] { "500", "500", "500" }, Rewards());
        Assert.True(Shown("MissionComplete/Star1") && Shown("MissionComplete/Star2") && Shown("MissionComplete/Star3"));
        Assert.Equal(1, PlayerPrefsHelper.getMissionCompleteCounter());
    }

    [Fact]
    public void LakeStarsAreTakenInTimeAndTheAmphibianStopsOnTheMarkedWater()
    {
        Play(5, 9);
        TakeOff(20);
        FlyThrough(new Vector3(-1000, 25, 350), new Vector3(-1000, 30, 650), new Vector3(-1000, 25, 950));
        Assert.NotEqual("0:00", Text("MissionTimer/TimeLeft"));
        Land(new Vector3(-1000, 6, 1250));
        Assert.Equal(new[] { "500", "500", "500" }, Rewards());
    }

    [Fact]
    public void EmergencyLandingOnTheLakeCompletesAndFlyingOnPastTheTimeFails()
    {
        // Twenty seconds on, the engine is hit; the amphibian glides down onto the lake and stops.
        Play(6, 9);
        Assert.True(Until(() => Shown("ThrottleUpTutorial"), 21));
        Assert.Equal(20, Plane.HEALTH);
        Assert.Equal("You have to land this aeroplane in Given time", Text("InfoText"));
        Assert.True(Until(() => Shown("MissionComplete"), 20));
        Engine.Run(8);
        Assert.Equal(new[] { "500", "500", "500" }, Rewards());

        // A pilot who keeps the throttle up and stays in the air runs out of time.
        Play(6, 9);
        Assert.True(Until(() => Shown("ThrottleUpTutorial"), 21));
        for (float t = 0; t < 31 && !Shown("MissionFailed"); t += Frame)
        {
            Axis("Throttle", 1);
            Engine.Step(Frame);
        }
        Assert.True(Plane.isInAir && Shown("MissionFailed"));
        Assert.Equal("No Health", Text("MissionFailed/Heading"));

        // Down on the lake and stopped before anything goes wrong, it completes only at the damage.
        Play(6, 9);
        Axis("Throttle", 0);
        Assert.True(Until(() => Shown("MissionComplete"), 25));
        Assert.Equal(20, Plane.HEALTH);
    }

    [Fact]
    public void LandingSpotNeedsTheGearDownAndAStopNearTheEndPoint()
    {
        Play(7, 4);
        Assert.True(Shown("GearTutorial"));
        FlyThrough(new Vector3(0, 50, 500), new Vector3(0, 40, 1000));
        Get<Toggle>("GearButton").isOn = true;
        Assert.False(Shown("GearTutorial"));
        Axis("Throttle", 0.5f);
        Land(new Vector3(0, 6, 2000));
        Assert.Equal(new[] { "1000", "1000", "1000" }, Rewards());
    }

    [Fact]
    public void AfterTheLightningTheNearerAirportInTimeCompletesAndALandingShortOfItFails()
    {
        Play(8, 4);
        Get<Toggle>("GearButton").isOn = true;
        Assert.True(Until(() => Plane.HEALTH < 100, 9));
        Assert.True(Until(() => Text("InfoText") == "Reach the Closest Airport", 6));
        // The failing engine eases the throttle back; the pilot keeps pushing it up to the airport.
        bool there = false;
        for (float t = 0; t < 60 && !there; t += Frame)
        {
            Axis("Throttle", 1);
            there = FlyTo(new Vector3(0, 6, 2900), 20, Frame);
        }
        Assert.True(there);
        Land(new Vector3(0, 6, 2900));
        Assert.Equal(new[] { "1000", "1000", "" }, Rewards());

        // Gliding down in the fields short of the airports: the health runs out with the time.
        Play(8, 4);
        Get<Toggle>("GearButton").isOn = true;
        Assert.True(Until(() => Shown("MissionFailed"), 100));
        Assert.Equal("No Health", Text("MissionFailed/Heading"));
    }

    [Fact]
    public void WingWalkerRollsOnSwipesAndFallsWhenTheBankIsHeldTooLong()
    {
        Play(9, 0);
        Assert.Equal("WingWalker", Get<Mission15>("Mission9").WingWalker.transform.parent.name);
        FlyThrough(new Vector3(0, 40, 400), new Vector3(0, 40, 500));
        // Every third swipe one way is a roll, the third objective.
        for (int i = 0; i < 3; i++)
        {
            Swipe(200);
            Engine.Run(2.5f);
        }
        FlyThrough(new Vector3(0, 40, 800), new Vector3(0, 35, 1200));
        Assert.Equal("3/3", Text("TopLeftBarInfo"));
        Land(new Vector3(0, 6, 1820));
        Assert.Equal(new[] { "1000", "1000", "1000" }, Rewards());

        // The stick held a quarter right holds a 40 degree bank.
        Play(9, 0);
        Axis("Horizontal", 0.25f);
        Assert.True(Until(() => Shown("MissionFailed"), 13));
        Assert.Equal("Wing Walker Fell", Text("MissionFailed/Heading"));
    }

    [Fact]
    public void YachtRescueAtNightStopsBesideTheYachtOrFailsWhenItSinks()
    {
        Play(10, 7);
        Axis("Throttle", 1);
        Assert.True(Until(() => Plane.transform.position.z > 330, 30));
        Assert.True(Find("HomeAirport/NightLights").activeSelf);
        Axis("Throttle", 0);
        Assert.True(Until(() => Shown("MissionComplete"), 25));
        Assert.Equal("46%", Text("YachtView/YachtAfloat"));
        Engine.Run(8);
        Assert.Equal(new[] { "1000", "1000", "1000" }, Rewards());

        Play(10, 7);
        Assert.True(Until(() => Shown("MissionFailed"), 62));
        Assert.Equal("Too Late", Text("MissionFailed/Heading"));
    }

    [Fact]
    public void CarrierLandingAtNightCompletesOnTheDeckAndTheSeaShortOfItIsACrash()
    {
        Play(11, 16);
        TakeOff(30);
        FlyThrough(new Vector3(0, 40, 800));
        Axis("Throttle", 0.4f);
        Assert.True(FlyTo(new Vector3(0, 20, 1750), 20));
        Assert.Equal("Land the Airplane on Carier", Text("InfoText"));
        Assert.True(Find("Carrier/DeckLights").activeSelf);
        Land(new Vector3(0, 6, 1950));
        Assert.Equal(new[] { "1000", "1000", "1000" }, Rewards());

        Play(11, 16);
        TakeOff(30);
        Assert.False(FlyTo(new Vector3(0, 0, 1800), 5));
        Engine.Run(0.5f);
        Assert.Equal("Crashed!", Text("MissionFailed/Heading"));
    }

    [Fact]
    public void AStopInARedZoneMissesTheThirdObjectiveWhichTheGreenZoneGives()
    {
        Play(15, 12);
        FlyThrough(new Vector3(0, 60, 500), new Vector3(0, 50, 1000));
        Get<Toggle>("GearButton").isOn = true;
        Axis("Throttle", 0.5f);
        Land(new Vector3(0, 6, 1740));
        Assert.True(Get<StopPoint>("RedZone1").isChecked);
        Assert.Equal(new[] { "1500", "1500", "" }, Rewards());

        Play(15, 12);
        FlyThrough(new Vector3(0, 50, 1000));
        Get<Toggle>("GearButton").isOn = true;
        Axis("Throttle", 0.5f);
        Land(new Vector3(0, 6, 2000));
        Assert.True(Get<StopPoint>("GreenZone").isChecked && !Get<StopPoint>("RedZone1").isChecked);
        Assert.Equal(new[] { "", "", "1500" }, Rewards());
    }
}
