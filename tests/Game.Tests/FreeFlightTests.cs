using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Free flight (gameplay slot 0): the distance and the fuel, refuelling, the airports' missions and
/// their rewards, time and fuel running out with the rewarded-ad offers, a crash and the summary.
/// </summary>
public class FreeFlightTests : GameplayTest
{
    // A fast plane with fixed gear.
    const int Stunt = 10;

    static bool UntilShown(string path, float seconds)
    {
        GameObject shown = Find(path);
        return Until(() => shown.activeInHierarchy, seconds);
    }
    // The fuel meter's needle: -100 full, +100 empty.
    static float Needle { get { return Mathf.DeltaAngle(0, Find("FuelNeedle").transform.eulerAngles.z); } }

    /// <summary>Throttle off, then the brake once slow enough for it.</summary>
    static void Stop()
    {
        Axis("Throttle", 0);
        Axis("Vertical", 0);
        Axis("Horizontal", 0);
        Assert.True(Until(() => Plane.ForwardSpeed < 5, 30));
        Get<Toggle>("BrakeButton").isOn = true;
    }

    /// <summary>
    /// Free flight in the stunt plane: it rolls down the home runway until the airports open (300
    /// flown), then stops on it, and the home airport offers its missions.
    /// </summary>
    static void OfferAtHome()
    {
        Play(0, Stunt);
        Axis("Throttle", 1);
        Assert.True(UntilShown("MissionAirports", 30));
        Stop();
        Assert.True(UntilShown("MissionOffer", 10));
    }

    /// <summary>Chooses the kind on the offer and accepts it; the fade puts the plane on the start point.</summary>
    static void Accept(string kind, string prompt)
    {
        Click("MissionOffer/" + kind);
        Click(prompt + "/Accept");
        Engine.Run(1.5f);
    }

    /// <summary>Flies to each point until it is passed (it hides itself then).</summary>
    static void FlyThrough(params string[] points)
    {
        foreach (string path in points)
        {
            GameObject point = Find(path);
            for (float t = 0; point.activeSelf && t < 30; t += Frame)
                FlyTo(point.transform.position, 0, Frame);
            Assert.False(point.activeSelf, path);
        }
    }

    /// <summary>Flies to the approach point, then glides toward the touchdown point and stops.</summary>
    static void Land(Vector3 approach, Vector3 touchdown)
    {
        Assert.True(FlyTo(approach, 20, 60));
        Axis("Throttle", 0);
        for (float t = 0; Plane.isInAir && t < 30; t += Frame)
            FlyTo(touchdown, 0, Frame);
        Stop();
    }

    /// <summary>Collects a completed mission's reward and waits until it is paid and play goes on.</summary>
    static void Collect(string heading, int reward)
    {
        Assert.True(UntilShown("FreeMissionComplete", 5));
        Assert.Equal((heading, reward.ToString()), (Text("FreeMissionComplete/Heading"), Text("FreeMissionComplete/Reward")));
        int coins = PlayerPrefsHelper.GetCoins();
        Click("Collect");
        Engine.Run(2.5f);
        Assert.Equal(coins + reward, PlayerPrefsHelper.GetCoins());
        Assert.Equal((coins + reward).ToString(), Text("FreeModeCoins/Balance"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FreeFlightFromTheMenuCountsTheDistanceBurnsAndRefuelsAndOffersOneRefillBeforeItsSummary()
    {
        PlayerPrefsHelper.setMenuTutorialVisit(true);
        PlayerPrefManager.setJoystickState(1);
        SceneLayouts.RegisterAll();
        Engine.LoadScene(1);
        Engine.Run(1.1f);
        Click("Play");
        Engine.Run(0.7f);
        Click("Free Flight");
        Engine.Run(0.7f);
        Assert.True(Shown("PlaneSelect") && !Shown("ModeSelect") && !Shown("GradeSelect"));
        Click("PlaneSelect/Back");
        Assert.True(Shown("ModeSelect") && !Shown("PlaneSelect"));
        Click("Free Flight");
        Engine.Run(0.7f);
        Click("Start");
        Engine.Run(0.5f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("FreeFlight") && !Shown("Description"));
        Assert.Equal("Distance", Text("LeftBar/TopLeftBar"));

        // The distance counts up and the fuel burns in the air until the zone over the runway
        // fills the tank.
        TakeOff(20);
        int distance = int.Parse(Text("LeftBar/TopLeftBarInfo"));
        GameObject refuelled = Find("RefuelDone");
        for (float t = 0; !refuelled.activeSelf && t < 60; t += Frame)
            FlyTo(new Vector3(0, 41.5f, 650), 0, Frame);
        Assert.True(refuelled.activeSelf);
        Assert.True(int.Parse(Text("LeftBar/TopLeftBarInfo")) > distance + 300 && Shown("MissionAirports"));
        Assert.True(Needle > -90);
        Engine.Run(1.5f);
        Assert.InRange(Needle, -100, -93);

        // Flying on until the tank is empty: one refill for a rewarded ad, then the flight ends.
        GameObject fuelOffer = Find("FuelOffer");
        for (float t = 0; !fuelOffer.activeSelf && t < 60; t += Frame)
            FlyTo(new Vector3(400, 40, 5000), 0, Frame);
        Assert.True(Shown("FuelOffer"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("ad shown", Printed(() => Click("FuelOffer/WatchAd")));
        Assert.Equal(1, Time.timeScale);
        Engine.Run(1.5f);
        Assert.InRange(Needle, 40, 50);
        Assert.True(UntilShown("FuelOut", 17));
        Assert.False(Shown("FuelOffer"));

        Click("FuelOut/Continue");
        distance = int.Parse(Text("LeftBar/TopLeftBarInfo"));
        int coins = PlayerPrefsHelper.GetCoins();
        Assert.Equal((distance + "KM", (distance * 50 / 1000).ToString()), (Text("Summary/Distance"), Text("Summary/Reward")));
        Click("Replay");
        Engine.Run(2.5f);
        Assert.Equal(coins + distance * 50 / 1000, PlayerPrefsHelper.GetCoins());
        Assert.True(Shown("FreeFlight") && Plane.transform.position == GameplayLayout.RunwayStart);
    }

    [Fact]
    public void AnAirportOffersItsMissionsAndAFlightToTheOtherPaysOnArrival()
    {
        OfferAtHome();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "300", "200", "250", "200" }, new[] { "Arrival", "Checkpoints", "SpeedTraps", "Stars" }.Select(kind => Text("MissionOffer/" + kind + "/Reward")));
        Click("MissionOffer/Arrival");
        Assert.Equal(("950", "1:16"), (Text("ArrivalMission/Distance"), Text("ArrivalMission/Time")));
        Click("ArrivalMission/Accept");
        Engine.Run(1.5f);
        Assert.Equal(new Vector3(0, 1.5f, 420), Plane.transform.position);
        Assert.True(Shown("MissionTimer") && Shown("NorthDestination") && !Shown("MissionAirports"));

        TakeOff(15);
        Land(new Vector3(0, 8, 1300), new Vector3(0, 1.5f, 1600));
        Collect("Destination reached!", 300);
        // Back in free flight; the airport just reached offers nothing until another mission.
        Assert.True(Shown("LeftBar") && Shown("HomeStop") && !Shown("NorthStop"));

        Click("Pause");
        Click("FreeModePauseButtons/EndFlight");
        int distance = int.Parse(Text("LeftBar/TopLeftBarInfo")), coins = PlayerPrefsHelper.GetCoins();
        Assert.True(Shown("Summary") && !Shown("Prompts/Pause"));
        Assert.Equal((distance + "KM", (distance * 50 / 1000).ToString()), (Text("Summary/Distance"), Text("Summary/Reward")));
        Click("Exit");
        Engine.Run(2.5f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(coins + distance * 50 / 1000, PlayerPrefsHelper.GetCoins());
    }

    [Fact]
    public void CheckpointsFlownInOrderAgainstTheClockPayAndCanBeFlownAgain()
    {
        OfferAtHome();
        Accept("Checkpoints", "CheckpointMission");
        Assert.Equal(("Checkpoint Left", "0/3"), (Text("FreeMissionInfo/Kind"), Text("FreeMissionInfo/Count")));
        Assert.True(Shown("HomeCheckpoints/Checkpoint1") && !Find("HomeCheckpoints/Checkpoint2").activeSelf);
        // The radar shows the checkpoint to fly to, straight ahead.
        Assert.True(Get<Image>("Map/HomeCheckpoint1").enabled && !Get<Image>("Map/HomeCheckpoint2").enabled);
        Assert.True(Get<Image>("Map/HomeCheckpoint1").transform.localPosition.y > 0);
        TakeOff(15);
        FlyThrough("HomeCheckpoints/Checkpoint1", "HomeCheckpoints/Checkpoint2", "HomeCheckpoints/Checkpoint3");
        Collect("All checkpoints passed!", 200);
        // The fuel burns on from where the mission stopped it.
        Engine.Run(1.5f);
        Assert.InRange(Needle, -100, -90);

        // Back to the home airport for the same course again.
        Assert.True(FlyTo(new Vector3(0, 25, 1400), 30, 20));
        Land(new Vector3(0, 8, 1000), new Vector3(0, 1.5f, 650));
        Assert.True(UntilShown("MissionOffer", 5));
        Accept("Checkpoints", "CheckpointMission");
        TakeOff(15);
        FlyThrough("HomeCheckpoints/Checkpoint1", "HomeCheckpoints/Checkpoint2", "HomeCheckpoints/Checkpoint3");
        Collect("All checkpoints passed!", 200);
    }

    [Fact]
    public void SpeedTrapsPassedFastEnoughAndStarsCollectedPayTheirRewards()
    {
        OfferAtHome();
        Accept("SpeedTraps", "SpeedTrapMission");
        Assert.Equal("150 KM/H", Get<TextMesh>("SpeedTrap1/Sign").text);
        TakeOff(15);
        FlyThrough("HomeSpeedTraps/SpeedTrap1", "HomeSpeedTraps/SpeedTrap2");
        Collect("All speed traps passed!", 250);

        // On to the north airport, whose stars start from its own runway.
        Land(new Vector3(0, 8, 1300), new Vector3(0, 1.5f, 1600));
        Assert.True(UntilShown("MissionOffer", 5));
        Accept("Stars", "StarMission");
        Assert.Equal(new Vector3(0, 1.5f, 1350), Plane.transform.position);
        Assert.Equal(("Stars Left", "0/3"), (Text("FreeMissionInfo/Kind"), Text("FreeMissionInfo/Count")));
        TakeOff(15);
        FlyThrough("NorthStars/Star1", "NorthStars/Star2", "NorthStars/Star3");
        Collect("All stars collected!", 200);
    }

    [Fact]
    public void TimeRunningOutOffersOneAdExtensionThenFailsAndClearsTheCourse()
    {
        OfferAtHome();
        Accept("Arrival", "ArrivalMission");
        Assert.True(UntilShown("TimeOffer", 80));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("ad shown", Printed(() => Click("TimeOffer/WatchAd")));
        Assert.Equal(1, Time.timeScale);
        Engine.Step(Frame);
        Assert.Equal("0:20", Text("TimeLeft"));
        Assert.True(UntilShown("TimeUp", 21));
        Assert.False(Shown("TimeOffer") || Shown("NorthDestination"));
        Click("TimeUp/Close");

        // The plane still stands on the home airport, which offers again.
        Assert.True(UntilShown("MissionOffer", 3));
        Accept("Stars", "StarMission");
        Assert.True(UntilShown("TimeOffer", 52));
        Click("TimeOffer/Close");
        Assert.True(Shown("TimeUp") && !Shown("HomeStars"));
        Click("TimeUp/Close");
        Assert.True(UntilShown("MissionOffer", 3));
        Click("MissionOffer/Checkpoints");
        Click("CheckpointMission/Deny");
        Assert.False(Shown("CheckpointMission") || Shown("MissionOffer") || Shown("HomeCheckpoints"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ACrashEndsTheFlightWithItsSummary()
    {
        Play(0, Stunt);
        Axis("Throttle", 1);
        Assert.True(Until(() => Plane.ForwardSpeed > 8, 10));
        // Braking that fast on the runway wrecks the plane.
        Get<Toggle>("BrakeButton").isOn = true;
        Assert.True(UntilShown("Crashed", 1));
        Click("Crashed/Continue");
        Assert.True(Shown("Summary") && !Shown("Crashed"));
    }
}
