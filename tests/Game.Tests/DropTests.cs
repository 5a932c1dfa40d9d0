using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The courses of slots 16-29 that fly without enemy planes, each flown to its completion and to
/// its own failure as a player flies them.
/// </summary>
public class DropTests : GameplayTest
{
    static bool Completed { get { return Game.MissionCompletePrompt.activeSelf; } }
    static bool Failed { get { return Game.MissionFailedPrompt.activeSelf; } }
    static string Reason { get { return Get<Text>("MissionFailed/Reason").text; } }
    static MissionsObjectConfig Saved(int mission) { return MissionContainer.instance.allMissionsConfig[mission - 1]; }

    static void Toggle(string path, bool on) { Get<Toggle>(path).isOn = on; }

    /// <summary>
    /// Gear down, a low approach to the runway's threshold, touch down on it, roll out with the
    /// engine idle, brake below the braking speed and stop.
    /// </summary>
    static void Land(Vector3 threshold, bool gear = true)
    {
        Toggle("GearButton", gear);
        FlyTo(threshold + new Vector3(0, 12, -150), 15);
        Axis("Throttle", 0.2f);
        Until(() => !Plane || !Plane.isInAir, 60, () => FlyTo(threshold + new Vector3(0, 0, 150), 1, Frame));
        Axis("Throttle", 0);
        Axis("Vertical", 0);
        Until(() => !Plane || Plane.ForwardSpeed < 5, 30);
        Toggle("BrakeButton", true);
        Until(() => Completed || Failed, 5);
    }

    /// <summary>Holds the plane in a bank (left positive) at the height of 60.</summary>
    static void Bank(float wanted)
    {
        Transform plane = Plane.transform;
        Axis("Horizontal", Mathf.Clamp((Mathf.DeltaAngle(0, plane.eulerAngles.z) - wanted) / 20, -1, 1));
        float wantedPitch = Mathf.Clamp(60 - plane.position.y, -10, 10);
        Axis("Vertical", Mathf.Clamp((-Mathf.DeltaAngle(0, plane.eulerAngles.x) - wantedPitch) / 10, -1, 1));
    }

    [Fact]
    public void LightningStrikeGlideToTheNearAirportOrRunOutOfTime()
    {
        Play(16, 12);
        Land(new Vector3(0, 0, 1900));
        Assert.True(Completed);
        Assert.True(Saved(16).isObjective2);

        // Holding the throttle against the dying engine keeps the plane up until the time is out.
        Play(16, 12);
        Until(() => Failed, 60, () => { Axis("Throttle", 1); FlyTo(new Vector3(0, 60, 5000), 1, Frame); });
        Assert.Equal("Pilot keep a check health bar! ", Reason);
    }

    [Fact]
    public void StormNightLandingOrThePassengersFaint()
    {
        Play(17, 4);
        Land(new Vector3(0, 0, 2000));
        Assert.True(Completed);
        Assert.True(Saved(17).isObjective3);

        // A long steep turn: the comfort drains on every frame past the grace period.
        Play(17, 4);
        Until(() => Failed, 150, () => Bank(45));
        Assert.Equal("Pilot! The Passengers fainted due to Discomfort", Reason);
    }

    [Fact]
    public void BombsOnTheFourBaseCampsOrAllBombsWasted()
    {
        // The second time the first bomb falls short of the zone, so the last bomb takes out the
        // last camp.
        foreach (bool shortFirst in new[] { false, true })
        {
            Play(18, 3);
            if (shortFirst) Click("ActionButton");
            for (int camp = 0; camp < 4; camp++)
            {
                FlyTo(new Vector3(0, 60, 800 + 300 * camp), 25);
                Assert.True(Until(() => Game.ActionButton.activeSelf, 10));
                Click("ActionButton");
            }
            Assert.True(Until(() => Completed, 15));
            Assert.False(Failed);
            Assert.Equal(4, Find("Mission18").GetComponent<Mission34_copy>().shootBaseCampCounter);
        }

        // Five bombs dropped circling short of the drop zone.
        Play(18, 3);
        Until(() => false, 5, () => Bank(45));
        for (int bomb = 0; bomb < 5; bomb++)
        {
            Assert.True(Until(() => Game.ActionButton.activeSelf, 10, () => Bank(45)));
            Click("ActionButton");
        }
        // Once the last bomb has landed.
        Assert.False(Until(() => Failed, 1));
        Assert.True(Until(() => Failed, 5));
        Assert.Equal("Pilot, you are out of bombs!", Reason);
    }

    [Fact]
    public void CargoGatesInOrderThenLandOrSkipTheSecondGate()
    {
        Play(21, 12);
        foreach (Vector3 gate in new[] { new Vector3(0, 60, 1700), new Vector3(0, 100, 1950), new Vector3(0, 60, 2200) })
            Assert.True(FlyTo(gate, 10, 30));
        Land(new Vector3(0, 0, 2600));
        Assert.True(Completed);

        Play(21, 12);
        FlyTo(new Vector3(0, 60, 1700), 10);
        Assert.True(Until(() => Failed, 15, () => FlyTo(new Vector3(0, 60, 2300), 1, Frame)));
        Assert.True(Find("Gate1").GetComponent<Checkpoint>().isChecked && !Find("Gate2").GetComponent<Checkpoint>().isChecked);
    }

    [Fact]
    public void ReversedControlsLandingInTheGreenZoneOrGearUp()
    {
        Play(23, 4);
        Land(new Vector3(0, 0, 2600));
        Assert.True(Completed);
        Assert.Equal(-1, Plane.GetComponent<InputController>().rollMultipier);
        Assert.True(Saved(23).isObjective3);

        Play(23, 4);
        Land(new Vector3(0, 0, 2600), false);
        Assert.True(Failed);
        Assert.Equal("Pilot you forgot to turn on the Gears!", Reason);
    }

    [Fact]
    public void CarePackagesDroppedInBothZonesOrShotDownOverTheMissileSites()
    {
        Play(25, 12);
        for (int zone = 0; zone < 2; zone++)
        {
            Assert.True(Until(() => Game.ActionButton.activeSelf, 30, () => FlyTo(new Vector3(0, 100, 1200 + 500 * zone), 1, Frame)));
            Click("ActionButton");
            Assert.True(Until(() => Find("DropPoint").transform.childCount > 0, 5));
        }
        Assert.True(Until(() => Completed, 10));
        Assert.True(Saved(25).isObjective3);

        // Low over the missile sites: each sends a missile.
        Play(25, 12);
        FlyTo(new Vector3(0, 40, 500), 20);
        Assert.True(Until(() => Failed, 30, () => FlyTo(new Vector3(0, 40, 1500), 1, Frame)));
        Assert.Equal("Pilot keep a check health bar! ", Reason);
    }

    /// <summary>A finger dragged across the screen, as far as dx.</summary>
    static void Swipe(float dx)
    {
        FixedTouchField field = Get<FixedTouchField>("SwipeArea");
        field.OnPointerDown(new PointerEventData(null) { position = new Vector2(900, 500) });
        Engine.Step(Frame);
        field.OnDrag(new PointerEventData(null) { position = new Vector2(900 + dx, 500) });
        Engine.Step(Frame);
        field.OnPointerUp(new PointerEventData(null));
    }

    [Fact]
    public void RollCourseWithItsSwipeLessonsOnceOrOutOfTime()
    {
        // The slowest plane the garage lets through, at full throttle, with the lessons.
        Play(26, 0);
        Axis("Throttle", 1);
        Func<bool> gateLine = () => FlyTo(new Vector3(0, 60, 2500), 1, Frame);
        // The lessons slow the game after the first and the second gate until the roll is swiped.
        Assert.True(Until(() => Find("LeftSwipeTutorial").activeSelf, 15, () => gateLine()));
        Assert.Equal(0.2f, Time.timeScale);
        Swipe(-300);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Until(() => Find("RightSwipeTutorial").activeSelf, 15, () => gateLine()));
        Swipe(300);
        Assert.True(Until(() => Completed, 90, () => gateLine()));
        Assert.True(PlayerPrefsHelper.getIsSwipeTurorialVisit());

        // Seen once, the lessons stay away on the replay.
        Play(26, 3);
        Assert.True(FlyTo(new Vector3(0, 60, 1250), 10));
        Assert.False(Find("LeftSwipeTutorial").activeSelf || Find("RightSwipeTutorial").activeSelf);
        Assert.True(Until(() => Failed, 90, () => Bank(45)));
        Assert.Equal("Pilot keep a check Timer to complete the mission! ", Reason);
    }

    [Fact]
    public void SpeedTrapsFromTheRunwayOrTheClockRunsOut()
    {
        Play(27, 3);
        TakeOff(30);
        for (int trap = 0; trap < 3; trap++)
            Assert.True(FlyTo(new Vector3(0, 40, 1300 + 400 * trap), 10, 40));
        Assert.True(Until(() => Completed, 2));

        Play(27, 3);
        Assert.True(Until(() => Failed, 100));
        Assert.Equal("Pilot keep a check Timer to complete the mission! ", Reason);
    }

    [Fact]
    public void EjectionWithTheBeaconInTheMiddleOrAtTheEnd()
    {
        Play(28, 3);
        Transform beacon = Find("PerfectEject/Beacon").transform;
        Assert.True(Until(() => Find("PerfectEject/StopZone").activeSelf && Mathf.Abs(beacon.localPosition.x) < 10, 40, () => FlyTo(new Vector3(0, 85, 600), 1, Frame)));
        Click("ActionButton");
        Assert.True(Until(() => Completed, 12));

        Play(28, 3);
        beacon = Find("PerfectEject/Beacon").transform;
        Assert.True(Until(() => Find("PerfectEject/StopZone").activeSelf && beacon.localPosition.x > 120, 40, () => FlyTo(new Vector3(0, 85, 600), 1, Frame)));
        Click("ActionButton");
        Assert.True(Until(() => Failed, 1));
        Assert.Equal("Pilot, eject when the beacon is in the middle!", Reason);
    }

    [Fact]
    public void AirShowGreenThenRedSmokeOrRedThroughAGreenGate()
    {
        // The second time the smoke is switched back to green for the red gate: failed, not completed.
        foreach (bool greenLast in new[] { false, true })
        {
            Play(29, 10);
            Assert.True(Until(() => Find("GreenSmokeTutorial").activeSelf, 12, () => FlyTo(new Vector3(0, 60, 600), 1, Frame)));
            Click("AirShow/Green");
            for (int gate = 0; gate < 6; gate++)
            {
                if (gate == 5)
                {
                    Assert.True(Until(() => Find("RedSmokeTutorial").activeSelf, 5, () => FlyTo(new Vector3(0, 60, 1350), 1, Frame)));
                    Click("AirShow/Red");
                    if (greenLast) Click("AirShow/Green");
                }
                Assert.True(FlyTo(new Vector3(0, 60, 600 + 150 * gate), 10, 20));
            }
            Assert.Equal(!greenLast, Until(() => Completed, 8));
            Assert.Equal(greenLast, Failed);
        }

        Play(29, 10);
        Assert.True(Until(() => Find("GreenSmokeTutorial").activeSelf, 12, () => FlyTo(new Vector3(0, 60, 600), 1, Frame)));
        Click("AirShow/Green");
        Click("AirShow/Red");
        Assert.True(Until(() => Failed, 10, () => FlyTo(new Vector3(0, 60, 700), 1, Frame)));
        Assert.Equal("Pilot, use the smoke colour of the gate!", Reason);
    }
}
