using UnityEngine;
using UnityEngine.UI;
using static Layout;

/// <summary>
/// The career missions of slots 2-15 that fly without enemies, each course laid out north (+z) of
/// its start point under its mission object: checkpoints (Checkpoint tells the mission two levels
/// up, so they sit in the mission's "Checkpoints"), stars (StarPoint), stop zones (StopPoint, which
/// tell the mission when the plane stops in them), the airports to land at, the carrier and the
/// yacht, and the mission's own prompts on its canvas ("Prompts"). Mission2, Mission3 and
/// Mission31, whose timers run only once the camera's start sweep sets GamePlayManager.startTimer
/// (an air start skips it), start on the runway or the lake; the landing and emergency missions
/// start in the air. The night missions (Mission5, Mission31) give the home airport and the
/// carrier their night look.
/// </summary>
public static partial class GameplayLayout
{
    static partial void CoursesWithoutEnemies(GameObject[] slots)
    {
        CheckpointRun(slots[2].GetComponent<Mission2>());
        LakeStars(slots[5].GetComponent<Mission3>());
        EmergencyLanding(slots[6].GetComponent<Mission4>());
        LandingSpot(slots[7].GetComponent<Mission9>());
        LightningStrike(slots[8].GetComponent<Mission43>());
        WingWalker(slots[9].GetComponent<Mission15>());
        YachtRescue(slots[10].GetComponent<Mission5>());
        CarrierLanding(slots[11].GetComponent<Mission31>());
        GreenZone(slots[15].GetComponent<Mission7>());
        // The home airport (the only one awake while the missions are laid out).
        NightLook(Object.FindObjectOfType<Airport>());
    }

    /// <summary>
    /// Slot 2: three checkpoints and two stars on a line east of the runway's (clear of a plane flown
    /// straight on from it), then a stop on the airport beyond.
    /// </summary>
    static void CheckpointRun(Mission2 mission)
    {
        GameObject course = mission.gameObject;
        GamePlayManager game = mission.GetComponentInParent<Missions>().m_GamePlayManager;
        mission.missionDescription = "Fly through the checkpoints, then land and stop on the marked runway";
        mission.fullDescription = "Take off, fly through the three checkpoints and take the stars on the way, then land at the airport beyond them and stop in the marked stretch of its runway.";
        mission.checkpointScript = new[]
        {
            CoursePoint(mission, "Checkpoint1", new Vector3(60, 30, 350)),
            CoursePoint(mission, "Checkpoint2", new Vector3(60, 30, 650)),
            CoursePoint(mission, "Checkpoint3", new Vector3(60, 20, 950))
        };
        Star(course, "Star1", new Vector3(60, 30, 500));
        Star(course, "Star2", new Vector3(60, 25, 800));
        mission.noOfStars = 2;
        mission.safeTimer = 90;
        mission.safeZoneTimer = Color.green;
        mission.dangerTimer = Color.red;
        Airport airport = Airport(course, "Airport", new Vector3(60, 0, 1700), 800);
        mission.stopPoint = StopZone(airport.gameObject, "StopPoint", new Vector3(60, 0, 1550), new Vector3(60, 0, 400)).gameObject;
        mission.stopPoint.SetActive(false);

        // After the first checkpoint the map is lifted onto the tutorial until Done.
        GameObject tutorial = Prompt(MissionPrompts(mission), "MinimapTutorial", "The map shows the next checkpoint: fly to it");
        mission.miniMapTutorialObject = tutorial;
        mission.minimap_TutorialObj = Make("MapFrame", tutorial);
        mission.minMapTutorialObject = game._mapCanvasController.gameObject;
        mission.initialMinimapTutorial = game._mapCanvasController.transform.parent.gameObject;
        MakeButton("Done", tutorial, mission.MinMapTutorialDone);
    }

    /// <summary>Slot 5: three stars over the lake in the time, then a stop on the water ahead.</summary>
    static void LakeStars(Mission3 mission)
    {
        GameObject course = mission.gameObject;
        mission.missionDescription = "Take the three stars over the lake, then land and stop on the marked water";
        mission.fullDescription = "Take off from the lake, fly through the three stars ahead in time, then land on the lake beyond them and stop in the marked water.";
        Star(course, "Star1", new Vector3(-1000, 25, 350));
        Star(course, "Star2", new Vector3(-1000, 30, 650));
        Star(course, "Star3", new Vector3(-1000, 25, 950));
        mission.noOfStars = 3;
        mission.timeToCompleteMission = 120;
        mission.lowTime = Color.green;
        mission.normalColor = Color.red;
        StopZone(course, "StopPoint", new Vector3(-1000, 0, 1500), new Vector3(100, 0, 500));
    }

    /// <summary>Slot 6: in the air over the lake with a star ahead; 20 s on the engine fails and the lake is the runway.</summary>
    static void EmergencyLanding(Mission4 mission)
    {
        GameObject course = mission.gameObject;
        mission.missionDescription = "Fly on over the lake and take the star";
        mission.fullDescription = "Fly the amphibian over the lake. If anything goes wrong, land on the water and stop before the time runs out.";
        InAir(mission, new Vector3(-1000, 40, 0));
        Star(course, "Star1", new Vector3(-1000, 40, 250));
        mission.noOfStars = 1;
        mission.timerToReachGround = 30;
        mission.ThrotelUpEmergencyTutorial = Prompt(MissionPrompts(mission), "ThrottleUpTutorial", "Engine damaged! Use the throttle to hold the glide, then land on the lake and stop");
    }

    /// <summary>Slot 7: in the air with the gear up, two stars, then a stop at the end point of the airport ahead.</summary>
    static void LandingSpot(Mission9 mission)
    {
        GameObject course = mission.gameObject;
        mission.missionDescription = "Lower the gear, land at the airport ahead and stop at the marked spot";
        mission.fullDescription = "Take the stars on the way, lower the landing gear and land at the airport ahead. Stop near its end point, on the marked spot.";
        InAir(mission, new Vector3(0, 50, 0));
        Star(course, "Star1", new Vector3(0, 50, 500));
        Star(course, "Star2", new Vector3(0, 40, 1000));
        mission.noOfStars = 2;
        Airport airport = Airport(course, "Airport", new Vector3(0, 0, 2400), 1200);
        mission.endPoint = Make("EndPoint", airport.gameObject);
        mission.endPoint.transform.position = new Vector3(0, 0, 2100);
        StopZone(mission.endPoint, "LandingSpot", new Vector3(0, 0, 2100), new Vector3(60, 0, 300));
        mission.gearTutorial = Prompt(MissionPrompts(mission), "GearTutorial", "Lower the landing gear before you land", true);
    }

    /// <summary>Slot 8: in the air; the lightning strikes and the nearer airport or the farther one must be reached in time.</summary>
    static void LightningStrike(Mission43 mission)
    {
        GameObject course = mission.gameObject;
        mission.missionDescription = "Fly on north";
        mission.fullDescription = "Fly the airliner north. If lightning strikes, land at the nearest airport and stop before the health runs out.";
        // North of the home airport, so the two airports ahead are the only ones near.
        InAir(mission, new Vector3(0, 60, 1500));
        mission.explosionTime = 8;
        mission.timeTOReachGround = 90;
        Airport near = Airport(course, "Airport1", new Vector3(0, 0, 3300), 1000);
        Airport far = Airport(course, "Airport2", new Vector3(0, 0, 4700), 1000);
        mission.endPoint1 = StopZone(near.gameObject, "EndPoint1", new Vector3(0, 0, 3100), new Vector3(60, 0, 300)).gameObject;
        mission.endPoint2 = StopZone(far.gameObject, "EndPoint2", new Vector3(0, 0, 4500), new Vector3(60, 0, 300)).gameObject;
    }

    /// <summary>Slot 9: in the air with the wing walker, three checkpoints and a star straight ahead, then a stop on the airport.</summary>
    static void WingWalker(Mission15 mission)
    {
        GameObject course = mission.gameObject;
        mission.missionDescription = "Keep the wings level for the wing walker and fly through the checkpoints";
        mission.fullDescription = "A wing walker is on your wing: keep the bank low, fly through the checkpoints, swipe to roll, then land at the airport ahead and stop in the marked stretch.";
        mission.MissionFailTextDisplay = "Pilot keep the wings level, the wing walker could not hold on!";
        mission.MissionFailHeaderDisplay = "Wing Walker Fell";
        InAir(mission, new Vector3(0, 40, 0));
        mission.Checkpoints = new[]
        {
            CoursePoint(mission, "Checkpoint1", new Vector3(0, 40, 400)),
            CoursePoint(mission, "Checkpoint2", new Vector3(0, 40, 800)),
            CoursePoint(mission, "Checkpoint3", new Vector3(0, 35, 1200))
        };
        Star(course, "Star1", new Vector3(0, 40, 500));
        Airport airport = Airport(course, "Airport", new Vector3(0, 0, 2300), 1000);
        mission.stopPoint = StopZone(airport.gameObject, "StopPoint", new Vector3(0, 0, 2000), new Vector3(60, 0, 400)).gameObject;
        mission.stopPoint.SetActive(false);

        mission.WingWalker = Make("WingWalker", course);
        mission.m_AnimatorController = mission.WingWalker.AddComponent<Animator>();
        // The walker's animation controller enters its "Default" state.
        mission.m_AnimatorController.Play("Default");
        GameObject prompts = MissionPrompts(mission);
        mission.m_BalancePointer = Make("BalancePointer", prompts);
        // Swipes across the screen roll the plane (InputController reads this field).
        Add<FixedTouchField>("SwipeArea", prompts);
    }

    /// <summary>Slot 10: at night on the lake; the sinking yacht is ahead, with the stop zone beside it.</summary>
    static void YachtRescue(Mission5 mission)
    {
        GameObject course = mission.gameObject;
        GamePlayManager game = mission.GetComponentInParent<Missions>().m_GamePlayManager;
        mission.missionDescription = "Reach the sinking yacht and stop beside it";
        mission.fullDescription = "A yacht is sinking on the lake tonight. Cross the lake, land beside it and stop before it goes down.";
        mission._boat = Make("Yacht", course).AddComponent<BoatDrowning>();
        mission._boat.transform.position = new Vector3(-1000, 0, 500);
        mission._boat.DrownPostion = mission._boat.transform.localPosition + new Vector3(0, -8, 0);
        mission._boat.drownTime = 60;
        Star(course, "Star1", new Vector3(-1000, 8, 250));
        StopZone(course, "RescueZone", new Vector3(-1000, 0, 500), new Vector3(120, 0, 200));

        // The inset view of the yacht with how much of it is still afloat.
        Camera inset = Add<Camera>("YachtCamera", course, false);
        inset.transform.position = new Vector3(-1030, 10, 470);
        inset.transform.LookAt(mission._boat.transform);
        game.InsetCamera = inset.gameObject;
        game.InsetCameraCanvasDisplay = Make("YachtView", game.MainHUD_UI, false);
        mission.Health = Add<Text>("YachtAfloat", game.InsetCameraCanvasDisplay);
        mission.m_FillBar = Add<Image>("YachtBar", game.InsetCameraCanvasDisplay);
    }

    /// <summary>Slot 11: off the home runway at night into the storm; a star, then the carrier at sea ahead.</summary>
    static void CarrierLanding(Mission31 mission)
    {
        GameObject course = mission.gameObject;
        mission.missionDescription = "Take off and land on the carrier ahead";
        mission.fullDescription = "Take off into the thunder night, take the star and land on the carrier at sea to the north. Stop on its deck.";
        Star(course, "Star1", new Vector3(0, 40, 800));
        mission.noOfStars = 1;
        mission.missionTimeforStar = 90;
        mission.safeColor = Color.green;
        mission.dangerColor = Color.red;

        // The carrier's deck (a runway 60 wide and 600 long) with open sea all round it, from 500 short of it.
        GameObject carrier = Make("Carrier", course);
        carrier.transform.position = new Vector3(0, 0, 2200);
        Zone(carrier, "Deck", "RunWay", Vector3.zero, new Vector3(60, 0, 600));
        Water(carrier, "SeaWest", new Vector3(-230, 0, 2050), new Vector3(400, 0, 1300));
        Water(carrier, "SeaEast", new Vector3(230, 0, 2050), new Vector3(400, 0, 1300));
        Water(carrier, "SeaSouth", new Vector3(0, 0, 1650), new Vector3(60, 0, 500));
        Water(carrier, "SeaNorth", new Vector3(0, 0, 2600), new Vector3(60, 0, 200));
        Airport look = carrier.AddComponent<Airport>();
        look.NightLights = new[] { Make("DeckLights", carrier, false) };
        NightLook(look);
        mission.endpoint = carrier;
        StopZone(carrier, "LandingZone", new Vector3(0, 0, 2200), new Vector3(60, 0, 600));
    }

    /// <summary>Slot 15: in the air, two stars, then the airport ahead whose runway has a green stop zone between two red ones.</summary>
    static void GreenZone(Mission7 mission)
    {
        GameObject course = mission.gameObject;
        mission.missionDescription = "Take the stars, then land and stop in the green zone";
        mission.fullDescription = "Take both stars, lower the gear and land at the airport ahead. Stop in the green zone of its runway, not in a red one.";
        InAir(mission, new Vector3(0, 60, 0));
        Star(course, "Star1", new Vector3(0, 60, 500));
        Star(course, "Star2", new Vector3(0, 50, 1000));
        mission.noOfStarInGame = 2;
        Airport airport = Airport(course, "Airport", new Vector3(0, 0, 2400), 1200);
        mission.redZone = new[]
        {
            StopZone(airport.gameObject, "RedZone1", new Vector3(0, 0, 1900), new Vector3(60, 0, 200)),
            StopZone(airport.gameObject, "RedZone2", new Vector3(0, 0, 2600), new Vector3(60, 0, 400))
        };
        mission.greenZone = StopZone(airport.gameObject, "GreenZone", new Vector3(0, 0, 2200), new Vector3(60, 0, 400));
    }

    // ---- course pieces ----

    // Starts the mission in the air at that point, heading north.
    static void InAir(MissionSpecs mission, Vector3 position)
    {
        mission.isInAir = true;
        mission.startPosition.position = position;
    }

    /// <summary>
    /// A checkpoint gate (40 x 40, 10 deep) in the mission's "Checkpoints", with its radar icon;
    /// only the first of a course starts active, the mission shows the next.
    /// </summary>
    static Checkpoint CoursePoint(MissionSpecs mission, string name, Vector3 position)
    {
        Transform points = mission.transform.Find("Checkpoints") ?? Make("Checkpoints", mission.gameObject).transform;
        bool first = points.childCount == 0;
        GameObject gate = TriggerAt(points.gameObject, name, position, new Vector3(40, 40, 10));
        gate.SetActive(first);
        Checkpoint checkpoint = gate.AddComponent<Checkpoint>();
        SetSerialized(checkpoint, "currentPartical", Make("Ring", gate));
        SetSerialized(checkpoint, "checkedPartical", Make("RingPassed", gate, false));
        Marker(mission, gate);
        return checkpoint;
    }

    /// <summary>A star to take (a trigger 24 across).</summary>
    public static StarPoint Star(GameObject parent, string name, Vector3 position)
    {
        return TriggerAt(parent, name, position, new Vector3(24, 24, 24)).AddComponent<StarPoint>();
    }

    /// <summary>A stop zone on the ground or water (size x by z, 6 high over it) under its mission.</summary>
    public static StopPoint StopZone(GameObject parent, string name, Vector3 center, Vector3 size)
    {
        return TriggerAt(parent, name, center + new Vector3(0, 3, 0), new Vector3(size.x, 6, size.z)).AddComponent<StopPoint>();
    }

    // The mission's own canvas for its prompts, there only while the mission plays.
    static GameObject MissionPrompts(MissionSpecs mission)
    {
        if (mission.prompts == null)
        {
            mission.prompts = Make("Prompts", mission.gameObject);
            mission.prompts.AddComponent<Canvas>();
        }
        return mission.prompts;
    }

    /// <summary>Registers airports with the weather, which gives them their night look on night missions.</summary>
    public static void NightLook(params Airport[] airports)
    {
        WeatherController weather = Object.FindObjectOfType<WeatherController>();
        var all = new System.Collections.Generic.List<Airport>(weather.airports ?? new Airport[0]);
        all.AddRange(airports);
        weather.airports = all.ToArray();
    }
}
