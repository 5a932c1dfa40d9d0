using UnityEngine;
using UnityEngine.UI;
using static Layout;

/// <summary>
/// The courses of the career missions in slots 16-29 that fly without enemy planes, each laid out
/// north (+z) of its start point and kept under its mission object: 16 the lightning strike
/// (Mission18: two airports to glide to), 17 the storm night (Mission16: an airport ahead), 18 the
/// bombing run (Mission34_copy: four base camps in its drop zone), 21 the cargo flight (Mission8:
/// gates in order, then an airport), 23 the reversed controls (Mission39: a runway with its green
/// zone), 25 the care packages (Mission36_II: missile sites before two drop zones), 26 the roll
/// course (Mission11: nine gates), 27 the speed traps (Mission21: from the home runway), 28 the
/// ejection (Mission38: a homing missile, then the ejection point) and 29 the air show
/// (Mission32_copy: green then red smoke gates before the crowd). Landings end in a StopPoint on
/// the runway; the drop zones, the ejection zone and the bombing zone are the mission object's own
/// triggers.
/// </summary>
public static partial class GameplayLayout
{
    static partial void CoursesWithDrops(GameObject[] slots)
    {
        GamePlayManager game = slots[0].GetComponentInParent<Missions>().m_GamePlayManager;
        GameObject missile = EnemyMissilePrefab();
        LightningCourse(slots[16].GetComponent<Mission18>());
        StormCourse(slots[17].GetComponent<Mission16>());
        BombingCourse(slots[18].GetComponent<Mission34_copy>(), missile);
        CargoCourse(slots[21].GetComponent<Mission8>());
        ReversedControlsCourse(slots[23].GetComponent<Mission39>());
        CarePackageCourse(slots[25].GetComponent<Mission36_II>(), game, missile);
        RollCourse(slots[26].GetComponent<Mission11>());
        SpeedTrapCourse(slots[27].GetComponent<Mission21>());
        EjectionCourse(slots[28].GetComponent<Mission38>(), game, missile);
        AirShowCourse(slots[29].GetComponent<Mission32_copy>(), game);
    }

    /// <summary>Slot 16: lightning strikes after ten seconds, five later the engine fails; glide to either airport and stop.</summary>
    static void LightningCourse(Mission18 mission)
    {
        InAir(mission, new Vector3(0, 60, 1400));
        mission.missionDescription = "Lightning! Reach the closest airport";
        mission.fullDescription = "A storm is ahead. If lightning hits the engine, glide to the airport ahead, or to the one east of it, and stop on its runway before the damage spreads.";
        mission.explosionTime = 10;
        mission.timeTOReachGround = 40;
        Airport near = Airport(mission.gameObject, "NearAirport", new Vector3(0, 0, 2400), 1000);
        Airport east = Airport(mission.gameObject, "EastAirport", new Vector3(700, 0, 2400), 1000);
        NightLook(near, east);
        mission.airport1 = StopZone(near.gameObject, "StopPoint", near.transform.position, new Vector3(60, 0, 1000));
        mission.airport2 = StopZone(east.gameObject, "StopPoint", east.transform.position, new Vector3(60, 0, 1000));
    }

    /// <summary>Slot 17: a storm night approach to the airport ahead, wings level for the passengers.</summary>
    static void StormCourse(Mission16 mission)
    {
        InAir(mission, new Vector3(0, 60, 1400));
        mission.missionDescription = "Keep the wings level and land";
        mission.fullDescription = "Fly the passengers through the storm to the airport ahead. Steep banks make them sick; land and stop on the runway.";
        mission.maxTurnAngle = 25;
        Star(mission.gameObject, "Star1", new Vector3(0, 50, 1600));
        Star(mission.gameObject, "Star2", new Vector3(0, 30, 1800));
        mission.noOfStars = 2;
        Airport airport = Airport(mission.gameObject, "StormAirport", new Vector3(0, 0, 2600), 1200);
        NightLook(airport);
        StopZone(airport.gameObject, "StopPoint", airport.transform.position, new Vector3(60, 0, 1200));
    }

    /// <summary>
    /// Slot 18: the drop zone (the mission's own trigger) over four base camps in a row; a bomb
    /// released in the zone takes out the camp it falls nearest to. Each camp fires a missile at a
    /// plane that flies low over it.
    /// </summary>
    static void BombingCourse(Mission34_copy mission, GameObject missile)
    {
        InAir(mission, new Vector3(0, 60, 200));
        mission.missionDescription = "Bomb the four base camps in the drop zone";
        mission.fullDescription = "Fly into the marked drop zone and drop a bomb over each of the four enemy base camps. You carry five bombs.";
        mission.MissionFailTextDisplay = "Pilot, you are out of bombs!";
        mission.MissionFailHeaderDisplay = "No Bombs";
        mission.noOfBomb = 5;
        mission.timeToCompleteMission = 120;
        mission.Bomb = BombPrefab();
        BoxCollider zone = mission.gameObject.AddComponent<BoxCollider>();
        zone.isTrigger = true;
        zone.center = new Vector3(0, 100, 1250);
        zone.size = new Vector3(400, 200, 1400);
        Star(mission.gameObject, "Star1", new Vector3(0, 60, 950));
        Star(mission.gameObject, "Star2", new Vector3(0, 60, 1550));
        mission.noOfGameStar = 2;
        GameObject camps = Make("BaseCamps", mission.gameObject);
        mission._colliders = new Collider[4];
        for (int i = 0; i < 4; i++)
            mission._colliders[i] = BaseCamp(camps, "BaseCamp" + (i + 1), new Vector3(0, 0, 800 + 300 * i), missile);
    }

    /// <summary>Slot 21: three gates in order, the second 40 higher, then the airport ahead.</summary>
    static void CargoCourse(Mission8 mission)
    {
        InAir(mission, new Vector3(0, 60, 1400));
        mission.missionDescription = "Fly the gates in order, wings level";
        mission.fullDescription = "Deliver the goods: pass the three gates in order, keep the wings level so the cargo stays whole, and land at the airport ahead.";
        mission.goodsHealth = 100;
        mission.maxTurnAngle = 30;
        mission.missionTimer = 120;
        mission.dangerScreenBlinkFactor = 4;
        mission.starColor = Color.yellow;
        mission.normalColor = Color.white;
        mission.dangerScreen = Add<CanvasGroup>("DangerScreen", MissionPrompts(mission)).gameObject;
        mission.dangerScreen.GetComponent<CanvasGroup>().alpha = 0;
        mission.dangerScreen.AddComponent<Image>().color = new Color(1, 0, 0, 0.3f);
        mission.checkpointScript = new[]
        {
            Gate(mission, "Gate1", new Vector3(0, 60, 1700)),
            Gate(mission, "Gate2", new Vector3(0, 100, 1950)),
            Gate(mission, "Gate3", new Vector3(0, 60, 2200))
        };
        Airport airport = Airport(mission.gameObject, "CargoAirport", new Vector3(0, 0, 3100), 1000);
        mission.airport = airport.gameObject;
        StopZone(airport.gameObject, "StopPoint", airport.transform.position, new Vector3(60, 0, 1000));
    }

    /// <summary>Slot 23: the runway ahead, its far half the green zone.</summary>
    static void ReversedControlsCourse(Mission39 mission)
    {
        InAir(mission, new Vector3(0, 60, 1400));
        mission.missionDescription = "Land in the green zone";
        mission.fullDescription = "A storm night. Land on the runway ahead and stop in its green zone, the far half.";
        Star(mission.gameObject, "Star1", new Vector3(0, 50, 1600));
        Star(mission.gameObject, "Star2", new Vector3(0, 30, 1900));
        mission.noOfStarInGame = 2;
        Airport airport = Airport(mission.gameObject, "GreenZoneAirport", new Vector3(0, 0, 2600), 1200);
        NightLook(airport);
        StopZone(airport.gameObject, "RedZone", new Vector3(0, 0, 2300), new Vector3(60, 0, 600));
        mission.greenZone = StopZone(airport.gameObject, "GreenZone", new Vector3(0, 0, 2900), new Vector3(60, 0, 600));
    }

    /// <summary>
    /// Slot 25: two missile sites, then two drop zones (the mission's own triggers) where the bay
    /// opens and releases its care packages. The sites shoot only at a plane flying low over them.
    /// </summary>
    static void CarePackageCourse(Mission36_II mission, GamePlayManager game, GameObject missile)
    {
        InAir(mission, new Vector3(0, 100, 200));
        mission.missionDescription = "Drop the care packages in the marked zones";
        mission.fullDescription = "Fly over the missile sites and drop the care packages in the two marked zones ahead. Stay high: the sites fire at low planes.";
        mission.noOFDrops = 2;
        mission.dropeTimeDifrance = 1;
        mission.FoodPackage = FoodPackagePrefab();
        Star(mission.gameObject, "Star1", new Vector3(0, 100, 1000));
        Star(mission.gameObject, "Star2", new Vector3(0, 100, 1450));
        mission.noOfInGameStar = 2;
        for (int i = 0; i < 2; i++)
        {
            BoxCollider zone = mission.gameObject.AddComponent<BoxCollider>();
            zone.isTrigger = true;
            zone.center = new Vector3(0, 150, 1200 + 500 * i);
            zone.size = new Vector3(300, 300, 200);
        }
        GameObject sites = Make("MissileSites", mission.gameObject);
        BaseCamp(sites, "MissileSite1", new Vector3(0, 0, 600), missile);
        BaseCamp(sites, "MissileSite2", new Vector3(0, 0, 900), missile);
        // The cargo planes' loading bay: ExtraTransform's first child is the view into the open bay,
        // the second the point the packages fall from.
        foreach (Aeroplane plane in game._allFlightsData.Aeroplanes)
        {
            if (!plane.isCargo) continue;
            GameObject bay = plane.GamePlayObject.transform.Find("ExtraTransform").gameObject;
            Make("BayView", bay, false);
            Make("DropPoint", bay).transform.localPosition = new Vector3(0, -2, -3);
        }
    }

    /// <summary>
    /// Slot 26: nine gates in a row against the clock, with the swipe-roll lessons; 170 apart, so the
    /// slowest plane let through (20 a second) passes them all in time, lessons included.
    /// </summary>
    static void RollCourse(Mission11 mission)
    {
        InAir(mission, new Vector3(0, 60, 200));
        mission.isSwipeable = true;
        mission.missionDescription = "Fly through every gate before the time runs out";
        mission.fullDescription = "Fly through the nine gates ahead before the clock runs out. Swipe left or right to roll.";
        mission.MissionCompletTime = 90;
        mission.leftSwipeTutorial = Prompt(MissionPrompts(mission), "LeftSwipeTutorial", "Swipe left to roll left");
        mission.rightSwipeTutorial = Prompt(MissionPrompts(mission), "RightSwipeTutorial", "Swipe right to roll right");
        // Swipes across the screen roll the plane (InputController reads this field).
        Add<FixedTouchField>("SwipeArea", MissionPrompts(mission));
        mission._racePoints = new Checkpoint[9];
        for (int i = 0; i < 9; i++)
            mission._racePoints[i] = Gate(mission, "Gate" + (i + 1), new Vector3(0, 60, 450 + 170 * i));
        Star(mission.gameObject, "Star1", new Vector3(0, 60, 950));
        Star(mission.gameObject, "Star2", new Vector3(0, 60, 1750));
        mission.noOfInGameStar = 2;
    }

    /// <summary>Slot 27: take off and fly three speed traps north of the home runway against the clock.</summary>
    static void SpeedTrapCourse(Mission21 mission)
    {
        mission.missionDescription = "Pass every speed trap fast enough";
        mission.fullDescription = "Take off and fly through the three speed traps ahead at 300 km/h or more before the time runs out.";
        mission.timeToCompleteMission = 90;
        mission.AverageSpeed = 40;
        GameObject traps = Make("SpeedTraps", mission.gameObject);
        mission.checkpointScript = new FreeModeSpeedTrapPoint[3];
        for (int i = 0; i < 3; i++)
        {
            BoxCollider box = Add<BoxCollider>("SpeedTrap" + (i + 1), traps);
            box.isTrigger = true;
            box.size = new Vector3(60, 60, 6);
            box.transform.position = new Vector3(0, 40, 1300 + 400 * i);
            FreeModeSpeedTrapPoint trap = box.gameObject.AddComponent<FreeModeSpeedTrapPoint>();
            trap.minimumSpeed = 300;
            trap._text3D = Add<TextMesh>("Sign", box.gameObject);
            Marker(mission, box.gameObject);
            mission.checkpointScript[i] = trap;
        }
    }

    /// <summary>
    /// Slot 28: a homing missile comes head on; then glide to the ejection point ahead and eject
    /// while the beacon sweeps the middle of its track. The mission's own trigger is the safe zone
    /// around the ejection point.
    /// </summary>
    static void EjectionCourse(Mission38 mission, GamePlayManager game, GameObject missile)
    {
        InAir(mission, new Vector3(0, 100, 200));
        mission.missionDescription = "Reach the ejection point and eject";
        mission.fullDescription = "Night patrol. A missile is coming: when it hits, glide to the marked safe zone and eject while the beacon is in the middle.";
        mission.MissionFailTextDisplay = "Pilot, eject when the beacon is in the middle!";
        mission.MissionFailHeaderDisplay = "Bad Ejection";
        mission.missile = missile;
        mission.noOfMissiel = 1;
        mission.startingVelocity = 20;
        mission.timeTOReachGround = 60;
        mission.spawnPoint = Make("MissileLauncher", mission.gameObject).transform;
        mission.spawnPoint.position = new Vector3(0, 100, 900);
        mission.spawnPoint.rotation = Quaternion.Euler(0, 180, 0);
        GameObject point = Make("EjectionPoint", mission.gameObject);
        point.transform.position = new Vector3(0, 85, 600);
        mission.endPoint = new[] { point };
        Star(mission.gameObject, "Star1", new Vector3(0, 95, 350));
        // The safe zone starts where the beacon starts, 100 short of the point, and runs on past it.
        BoxCollider zone = mission.gameObject.AddComponent<BoxCollider>();
        zone.isTrigger = true;
        zone.center = new Vector3(0, 85, 575);
        zone.size = new Vector3(80, 80, 150);

        // The pilot (the camera's target) thrown clear above the seat, drifting down under the canopy.
        GameObject parachute = Make("PilotWithParachute", null);
        parachute.AddComponent<Rigidbody>().drag = 2;
        BoxCollider pilot = Add<BoxCollider>("Pilot", parachute);
        pilot.transform.localPosition = new Vector3(0, 3, 0);
        pilot.size = new Vector3(1, 2, 1);
        Make("Canopy", parachute).transform.localPosition = new Vector3(0, 6, 0);
        mission.playerWithParachuteObject = Engine.MakePrefab(parachute);

        // The eject window (Mission40's too): its beacon sweeps the track and the stop zone marks the
        // middle fifth, a good ejection.
        game.perfectEject = Make("PerfectEject", game.MainHUD_UI, false);
        Add<Text>("Text", game.perfectEject).text = "Eject when the beacon is in the middle";
        mission.stopBeacon = Add<Image>("Beacon", game.perfectEject).gameObject;
        mission.stopZone = Add<Image>("StopZone", game.perfectEject, false).gameObject;
        game.specialMissions = Make("EjectionHint", game.MainHUD_UI, false);
        Add<Text>("Text", game.specialMissions).text = "Reach the safe zone ahead, then eject";
    }

    /// <summary>
    /// Slot 29: six gates in a row, the first five flown with green smoke and the last with red,
    /// then the crowd watching at the end of the line.
    /// </summary>
    static void AirShowCourse(Mission32_copy mission, GamePlayManager game)
    {
        InAir(mission, new Vector3(0, 60, 200));
        mission.missionDescription = "Fly the gates in order with the right smoke";
        mission.fullDescription = "Air show: fly through the gates in order with green smoke through the green gates and red smoke through the red one.";
        mission.MissionFailTextDisplay = "Pilot, use the smoke colour of the gate!";
        mission.MissionFailHeaderDisplay = "Wrong Smoke";
        mission.AirShowTutorialBlue = Prompt(MissionPrompts(mission), "GreenSmokeTutorial", "Press the green button for green smoke");
        mission.AirShowTutorialRed = Prompt(MissionPrompts(mission), "RedSmokeTutorial", "Press the red button for red smoke");
        mission.trailGreen = SmokePrefab("GreenSmoke");
        mission.trailRed = SmokePrefab("RedSmoke");
        mission._fade = game._cameraFollowScript._fadeEffect;
        mission.checkpointScript = new Checkpoint[6];
        for (int i = 0; i < 6; i++)
            mission.checkpointScript[i] = Gate(mission, (i < 5 ? "GreenGate" : "RedGate") + (i + 1), new Vector3(0, 60, 600 + 150 * i));
        mission.greenCheckpoints = new Checkpoint[5];
        System.Array.Copy(mission.checkpointScript, mission.greenCheckpoints, 5);
        mission.redCheckpoints = new[] { mission.checkpointScript[5] };
        mission.characterSprite = Make("Crowd", mission.gameObject, false);
        mission.characterSprite.transform.position = new Vector3(0, 0, 1600);
        mission.camera_postion = new Vector3(0, 20, 1500);
    }

    // ---- course pieces ----

    /// <summary>A gate to fly through, like the other courses' checkpoints but active from the start.</summary>
    static Checkpoint Gate(MissionSpecs mission, string name, Vector3 position)
    {
        Checkpoint gate = CoursePoint(mission, name, position);
        gate.gameObject.SetActive(true);
        return gate;
    }

    // The object's icon on the radar (named after the mission and the object unless named), shown
    // while its marker is enabled.
    static void Marker(MissionSpecs mission, GameObject target, string iconName = null)
    {
        MapCanvasController map = mission.GetComponentInParent<Missions>().m_GamePlayManager._mapCanvasController;
        Image icon = Add<Image>(iconName ?? mission.name + target.name, map.gameObject);
        icon.enabled = false;
        target.AddComponent<MapMarker>().markerImage = icon;
    }

    /// <summary>
    /// A base camp or missile site: its trigger reaches 80 up and 80 out around the camp, and a
    /// plane inside it draws a homing missile every five seconds, launched south toward the
    /// oncoming plane.
    /// </summary>
    static Collider BaseCamp(GameObject parent, string name, Vector3 position, GameObject missile)
    {
        BoxCollider area = Add<BoxCollider>(name, parent);
        area.isTrigger = true;
        area.transform.position = position;
        area.center = new Vector3(0, 40, 0);
        area.size = new Vector3(160, 80, 160);
        EnemyBaseCamp camp = area.gameObject.AddComponent<EnemyBaseCamp>();
        camp.MissileObject = missile;
        camp.timeDiffrance = 5;
        camp.missileSpawn = Make("Launcher", area.gameObject).transform;
        camp.missileSpawn.localPosition = new Vector3(0, 5, 0);
        camp.missileSpawn.rotation = Quaternion.Euler(-30, 180, 0);
        return area;
    }

    /// <summary>
    /// The homing missile: launched by enabling its EnemyMissile (the body's collider and radar icon
    /// come on); it blows up on whatever it hits, after ten seconds at the latest.
    /// </summary>
    static GameObject EnemyMissilePrefab()
    {
        GameObject missile = MissileBody("EnemyMissile");
        MapMarker marker = missile.AddComponent<MapMarker>();
        marker.markerImage = Add<Image>("MapIcon", missile);
        marker.enabled = false;
        EnemyMissile homing = missile.AddComponent<EnemyMissile>();
        homing.m_rigibody = missile.GetComponent<Rigidbody>();
        homing.speed = 60;
        homing.rotateSpeed = 5;
        homing.m_BurntMissile = Blast("MissileBlast", 3);
        homing.enabled = false;
        return Engine.MakePrefab(missile);
    }

    /// <summary>
    /// A bomb: it falls from the plane and blows up on hitting the ground. Its body hangs below its
    /// centre, clear of the hull of the plane it is released from; it is tagged PlayerMissile for
    /// the drop zone.
    /// </summary>
    static GameObject BombPrefab()
    {
        GameObject bomb = Make("Bomb", null);
        bomb.tag = "PlayerMissile";
        Rigidbody body = bomb.AddComponent<Rigidbody>();
        BoxCollider hull = Add<BoxCollider>("Body", bomb);
        hull.gameObject.tag = "PlayerMissile";
        hull.transform.localPosition = new Vector3(0, -2.5f, 0);
        hull.size = new Vector3(0.5f, 0.5f, 1.5f);
        Bomb fuse = bomb.AddComponent<Bomb>();
        fuse.m_rigibody = body;
        fuse.rotatedObject = Make("Fins", bomb).transform;
        fuse.blastPartical = Make("Blast", bomb, false);
        fuse.minmmumExplosionForce = 5;
        fuse.radius = 20;
        return Engine.MakePrefab(bomb);
    }

    /// <summary>A care package under its parachute; it sinks slowly and is gone after six seconds.</summary>
    static GameObject FoodPackagePrefab()
    {
        GameObject package = Make("FoodPackage", null);
        package.AddComponent<Rigidbody>().drag = 1;
        Make("Parachute", package);
        package.AddComponent<Destroy>().time = 6;
        return Engine.MakePrefab(package);
    }

    // A smoke trail, made behind the plane when its colour is chosen.
    static GameObject SmokePrefab(string name)
    {
        GameObject smoke = Make(name, null);
        smoke.AddComponent<ParticleSystem>();
        smoke.transform.localPosition = new Vector3(0, 0, -4);
        return Engine.MakePrefab(smoke);
    }
}
