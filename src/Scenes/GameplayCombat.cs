using UnityEngine;
using UnityEngine.UI;
using static Layout;

/// <summary>
/// The missions flown with other planes, and the weapons: the races (slots 3 and 19: three gates
/// north of the start, three AI racers beside the player), the follow flights (4 and 20: a lead
/// plane flying north ahead of the player), the air-to-air refuelling (12: a tanker with its
/// refuelling zone behind it), and the fighter missions (13 training, 14 chase, 22 eject, 24 and 30
/// hunts) with enemies spawned ahead of the player by the slot's Enemys spawner. All of them start
/// in the air over the home airport, heading north, and most have a star on the course. The enemy
/// fighter prefab carries its guns, its homing missile and its triggers (each 100 deep or less, so
/// that they stay clear of the ground): chase the player within 300, break off within 30, fire the
/// guns at him within 200 ahead and a missile 300 to 600 ahead. The player's lock-on views lie in
/// front of the main camera (they are no part of the plane's body, so the runway and water zones
/// never reach the plane through them). The fighters' guns and missile rail are made by
/// FighterWeapons (called from GameplayPlanes).
/// </summary>
public static partial class GameplayLayout
{
    // The height the missions with other planes start at and fly at.
    const float CourseHeight = 80;

    static partial void CoursesWithEnemies(GameObject[] slots)
    {
        GamePlayManager game = slots[0].GetComponentInParent<Missions>().m_GamePlayManager;
        CombatHud(game);
        LockOnViews(game._cameraFollowScript.CameraTransform.gameObject);

        GameObject wreck = Blast("EnemyWreck", 5);
        GameObject enemy = Engine.MakePrefab(EnemyPlane("EnemyFighter", null, wreck, true));
        GameObject nightEnemy = Engine.MakePrefab(EnemyPlane("NightEnemyFighter", null, wreck, true));
        var enemies = new[] { enemy, enemy, nightEnemy };
        GameObject pointer = PointerPrefab();

        Race(slots[3].GetComponent<Mission10>(), game, 15);
        Race(slots[19].GetComponent<Mission17_Copy>(), game, 17);
        Follow(slots[4].GetComponent<Mission12>(), game, pointer);
        Follow(slots[20].GetComponent<Mission13>(), game, pointer);
        Refuelling(slots[12].GetComponent<Mission14>(), wreck);
        Training(slots[13].GetComponent<Mission33>());
        Spawner(slots[13], game, enemies, pointer, 2);
        Chase(slots[14].GetComponent<Mission37>(), wreck);
        Spawner(slots[14], game, enemies, pointer);
        Eject(slots[22].GetComponent<Mission40>(), game);
        Spawner(slots[22], game, enemies, pointer, 1, 180);
        Hunt(slots[24].GetComponent<Mission35>());
        Spawner(slots[24], game, enemies, pointer, 2);
        Hunt(slots[30].GetComponent<Mission35_II>());
        Spawner(slots[30], game, enemies, pointer, 2);
    }

    // ---- the HUD parts these missions use ----

    /// <summary>
    /// The race countdown, the follow flights' emergency timer, the layer the enemy pointers lie on,
    /// and the images the eject mission switches off on the fighter's shoot and bullet buttons (the
    /// eject window with its beacon comes with the ejection course, GameplayDrops.cs).
    /// </summary>
    static void CombatHud(GamePlayManager game)
    {
        GameObject hud = game.MainHUD_UI;
        game.RaceCountDown = Add<Text>("RaceCountDown", hud, false);
        game.emergencyTimerObject = Make("EmergencyTimer", hud, false);
        game.emergencyTimerText = Add<Text>("Label", game.emergencyTimerObject);
        game.emergencyTimer = Add<Text>("Seconds", game.emergencyTimerObject);
        Make("Pointers", game.m_GameUI);
        game.ShootButton.AddComponent<Image>();
        game.bulletSelect.AddComponent<Image>();
    }

    /// <summary>
    /// The fighter's lock-on views: trigger boxes ahead of the main camera that report enemies to
    /// FighterAeroplane, the gun view out to 230 and the missile view out to 550.
    /// </summary>
    static void LockOnViews(GameObject camera)
    {
        TriggerBox<CameraViewPortForBullet>("BulletView", camera, new Vector3(0, 0, 130), Vector3.one * 200);
        TriggerBox<CameraViewPortForMissile>("MissileView", camera, new Vector3(0, 0, 300), Vector3.one * 500);
    }

    // ---- weapons ----

    /// <summary>
    /// A fighter's weapons: two guns at the wing roots with their muzzle flashes, and the missile
    /// rail under the hull, clear of it, which launches copies of the missile prefab.
    /// </summary>
    static void FighterWeapons(FighterAeroplane fighter)
    {
        GameObject plane = fighter.gameObject;
        fighter.bulletPrefab = BulletPrefab("Bullet", 5);
        fighter.bulletSpwanPoints = new[] { PointAt("GunLeft", plane, new Vector3(-2.5f, 0, 4.5f)), PointAt("GunRight", plane, new Vector3(2.5f, 0, 4.5f)) };
        fighter.bulletSpwanPartical = new[] { Make("MuzzleFlash", fighter.bulletSpwanPoints[0].gameObject, false), Make("MuzzleFlash", fighter.bulletSpwanPoints[1].gameObject, false) };
        fighter.MissileSpwanPoint = PointAt("MissileRail", plane, new Vector3(0, -3, 0));
        GameObject missile = MissileBody("Missile");
        Missile homing = missile.AddComponent<Missile>();
        Engine.LeaveEmpty(homing, "Target");
        homing.enabled = false;
        homing.m_rigibody = missile.GetComponent<Rigidbody>();
        homing.m_BurntMissile = Blast("MissileBlast", 2);
        homing.speed = 80;
        homing.rotateSpeed = 5;
        fighter.MissileObjects = new[] { Engine.MakePrefab(missile) };
    }

    static GameObject BulletPrefab(string name, int damage)
    {
        Bullet bullet = Add<Bullet>(name, null);
        Engine.LeaveEmpty(bullet, "Target");
        bullet.damage = damage;
        return Engine.MakePrefab(bullet.gameObject);
    }

    /// <summary>
    /// A missile as it hangs on its rail: a kinematic body without gravity, its collider ("Body")
    /// and its smoke trail ("Trail") off until launch.
    /// </summary>
    static GameObject MissileBody(string name)
    {
        GameObject missile = Make(name, null);
        Rigidbody body = missile.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.isKinematic = true;
        CapsuleCollider hull = Add<CapsuleCollider>("Body", missile);
        hull.direction = 2;
        hull.radius = 0.25f;
        hull.enabled = false;
        Make("Trail", missile, false);
        return missile;
    }

    // An explosion or wreck left behind for a while.
    static GameObject Blast(string name, float seconds)
    {
        Destroy blast = Add<Destroy>(name, null);
        blast.time = seconds;
        return Engine.MakePrefab(blast.gameObject);
    }

    // ---- planes ----

    /// <summary>
    /// An enemy plane, tagged "Enemy" (the player's sights lock on to it): a body without gravity,
    /// its hull (a capsule along the nose: the player's missiles home on it, and touching the
    /// player's hull is a crash for both) and the AI that flies it. An armed one has its guns, its
    /// missile and its triggers.
    /// </summary>
    static GameObject EnemyPlane(string name, GameObject parent, GameObject wreck, bool armed)
    {
        GameObject plane = Make(name, parent);
        plane.tag = "Enemy";
        plane.AddComponent<Rigidbody>().useGravity = false;
        CapsuleCollider hull = plane.AddComponent<CapsuleCollider>();
        hull.direction = 2;
        hull.radius = 2;
        hull.height = 8;
        AeroplaneCustomAIController ai = plane.AddComponent<AeroplaneCustomAIController>();
        Engine.LeaveEmpty(ai, "target", "pointerHelthBar");
        ai.m_BurntAeroplane = wreck;
        // One missile brings a plane down.
        ai.missileDamage = 100;
        if (!armed)
        {
            ai.isBulletShoot = ai.isMissileShoot = false;
            return plane;
        }
        ai.bulletPrefab = BulletPrefab("EnemyBullet", 5);
        ai.bulletSpwanPoints = new[] { PointAt("GunLeft", plane, new Vector3(-2.5f, 0, 5)), PointAt("GunRight", plane, new Vector3(2.5f, 0, 5)) };
        ai.timeDiffranceInBullet = 1;
        GameObject missile = MissileBody("EnemyMissile");
        EnemyMissile homing = missile.AddComponent<EnemyMissile>();
        Engine.LeaveEmpty(homing, "Target");
        homing.enabled = false;
        homing.m_rigibody = missile.GetComponent<Rigidbody>();
        homing.m_BurntMissile = Blast("EnemyMissileBlast", 2);
        homing.speed = 60;
        homing.rotateSpeed = 2;
        MapMarker marker = missile.AddComponent<MapMarker>();
        marker.enabled = false;
        marker.markerImage = Add<Image>("Marker", missile);
        ai.MissileObject = Engine.MakePrefab(missile);
        ai.missileSpawn = PointAt("MissileRail", plane, new Vector3(0, 0, 8));
        ai.timeDiffranceInMissile = 8;
        TriggerBox<EnemyTriggerForEnterPlayer>("ChaseZone", plane, Vector3.zero, new Vector3(600, 100, 600))._AI = ai;
        TriggerBox<EnemyTriggerForTooClosePlayer>("BreakOffZone", plane, Vector3.zero, Vector3.one * 60)._AI = ai;
        TriggerBox<EnemyViewPortForBullet>("GunSight", plane, new Vector3(0, 0, 100), new Vector3(200, 60, 200))._AI = ai;
        TriggerBox<EnemyViewPortForMissile>("MissileSight", plane, new Vector3(0, 0, 450), new Vector3(300, 100, 300))._AI = ai;
        return plane;
    }

    // A plane the player flies with (lead, tanker or racer): the same body and hull.
    static GameObject Companion(string name, GameObject parent, Vector3 position, string tag)
    {
        GameObject plane = Make(name, parent);
        plane.tag = tag;
        plane.transform.position = position;
        plane.AddComponent<Rigidbody>().useGravity = false;
        plane.AddComponent<BoxCollider>().size = new Vector3(4, 1, 8);
        return plane;
    }

    // An AI plane that flies straight north at a speed and never shoots.
    static AeroplaneCustomAIController Leader(string name, GameObject parent, Vector3 position, float speed, GameObject wreck)
    {
        AeroplaneCustomAIController ai = Companion(name, parent, position, "Untagged").AddComponent<AeroplaneCustomAIController>();
        Engine.LeaveEmpty(ai, "target", "pointerHelthBar");
        ai.speed = speed;
        ai.isBulletShoot = ai.isMissileShoot = false;
        ai.m_BurntAeroplane = wreck;
        return ai;
    }

    /// <summary>
    /// The slot's enemy spawner and the pointer it puts on each enemy. Its spawn points lie from 350
    /// ahead of the start on, each 250 further and 120 to the side of the one before (so that they
    /// come into the sights one by one), facing the given way (north, as the player, by default).
    /// </summary>
    static void Spawner(GameObject slot, GamePlayManager game, GameObject[] enemies, GameObject pointer, int points = 0, float heading = 0)
    {
        Enemys spawner = Add<Enemys>("Enemys", slot);
        spawner.enemyPrefabs = enemies;
        spawner.pointerPrefab = pointer;
        spawner.pointerParent = game.m_GameUI.transform.Find("Pointers");
        spawner.spawnPoints = new Transform[points];
        for (int i = 0; i < points; i++)
        {
            spawner.spawnPoints[i] = PointAt("SpawnPoint" + (i + 1), spawner.gameObject, new Vector3((i - (points - 1) / 2f) * 120, CourseHeight, 350 + 250 * i));
            spawner.spawnPoints[i].rotation = Quaternion.Euler(0, heading, 0);
        }
    }

    /// <summary>The screen pointer on a target: its marker, health bar and health text.</summary>
    static GameObject PointerPrefab()
    {
        ObjectivePointer pointer = Add<ObjectivePointer>("ObjectivePointer", null);
        pointer.gameObject.AddComponent<Image>();
        pointer.m_Image = Make("Marker", pointer.gameObject);
        pointer.helthBar = Add<Image>("HealthBar", pointer.gameObject);
        pointer.health = Add<Text>("Health", pointer.gameObject);
        Engine.LeaveEmpty(pointer, "target");
        return Engine.MakePrefab(pointer.gameObject);
    }

    // ---- the missions ----

    // The mission starts in the air over the home airport, heading north.
    static void AirStart(MissionSpecs mission)
    {
        InAir(mission, new Vector3(0, CourseHeight, 0));
    }

    /// <summary>
    /// A race: three gates 100 apart north of the start (mission/Gates/GateN for Mission10,
    /// mission/Course/Gates/GateN for Mission17_Copy), each passed after the one before, and three
    /// racers flying them at the given speed, each in its own lane through the gates beside the
    /// player's (the middle). The last gate counts the racers in.
    /// </summary>
    static void Race(MissionSpecs mission, GamePlayManager game, float racerSpeed)
    {
        AirStart(mission);
        mission.missionDescription = "Race the three planes through the gates";
        mission.fullDescription = "Fly through the gates in order and finish before the other planes.";
        float[] lanes = { -20, 20, 30 };
        bool older = mission is Mission17_Copy;
        GameObject gates = Make("Gates", older ? Make("Course", mission.gameObject) : mission.gameObject);
        var checkedPoints = new RaceCheckedPoint[3];
        var racePoints = new EnemyRacePoints[3];
        var lanePoints = new Transform[3, 3];
        for (int i = 0; i < 3; i++)
        {
            BoxCollider gate = Add<BoxCollider>("Gate" + (i + 1), gates);
            gate.isTrigger = true;
            gate.size = new Vector3(80, 40, 4);
            gate.transform.position = new Vector3(0, CourseHeight, 100 * (i + 1));
            for (int lane = 0; lane < 3; lane++)
                lanePoints[lane, i] = PointAt("Lane" + (lane + 1), gate.gameObject, new Vector3(lanes[lane], 0, 0));
            if (older)
            {
                racePoints[i] = gate.gameObject.AddComponent<EnemyRacePoints>();
                // The first gate has none before it.
                racePoints[i].preRacePoint = i > 0 ? racePoints[i - 1] : null;
                Engine.LeaveEmpty(racePoints[i], "preRacePoint");
                racePoints[i].NoOfEnemy = 3;
                racePoints[i].currentPartical = Make("Glow", gate.gameObject);
                racePoints[i].changePartical = Make("Passed", gate.gameObject, false);
                continue;
            }
            checkedPoints[i] = gate.gameObject.AddComponent<RaceCheckedPoint>();
            // The first gate has none before it.
            checkedPoints[i].preRacePoint = i > 0 ? checkedPoints[i - 1] : null;
            Engine.LeaveEmpty(checkedPoints[i], "preRacePoint");
            checkedPoints[i].NoOfEnemy = 3;
            checkedPoints[i].greenColor = Color.green;
            checkedPoints[i].blueColor = Color.blue;
            checkedPoints[i].redColor = Color.red;
            gate.gameObject.AddComponent<SpriteRenderer>();
            MapMarker marker = gate.gameObject.AddComponent<MapMarker>();
            marker.enabled = false;
            marker.markerImage = Add<Image>(mission.name + "Gate" + (i + 1), game._mapCanvasController.gameObject);
            marker.markerImage.enabled = false;
        }
        var racers = new GameObject[3];
        for (int lane = 0; lane < 3; lane++)
        {
            racers[lane] = Companion("Racer" + (lane + 1), mission.gameObject, new Vector3(lanes[lane], CourseHeight, -10), "NormalEnemy");
            AeroplaneRaceAIController racer = racers[lane].AddComponent<AeroplaneRaceAIController>();
            racer.EnmeyIndex = lane;
            racer.racePoints = new[] { lanePoints[lane, 0], lanePoints[lane, 1], lanePoints[lane, 2] };
            racer.speed = racerSpeed;
        }
        if (mission is Mission10 race)
        {
            Star(mission.gameObject, "Star", new Vector3(0, CourseHeight, 150));
            race.m_Checkpoints = checkedPoints;
            race.lastPoint = checkedPoints[2];
            race.AllRacePoint = 3;
            race.m_Enemys = racers;
            return;
        }
        var race17 = (Mission17_Copy)mission;
        race17.checkpoints = racePoints;
        race17.lastPoint = racePoints[2];
        race17.AllRacePoint = 3;
    }

    /// <summary>
    /// A follow flight: the lead plane flies north at 14 (the speed the player starts at) 80 ahead
    /// of him; he keeps between 30 and 150 behind it for 40 seconds (out of that band for 30 seconds
    /// in all, he has lost it).
    /// </summary>
    static void Follow(MissionSpecs mission, GamePlayManager game, GameObject pointer)
    {
        AirStart(mission);
        mission.missionDescription = "Follow the plane ahead";
        mission.fullDescription = "Keep between 30 and 150 behind the plane ahead until the time is up.";
        mission.MissionFailTextDisplay = "Pilot! You lost the plane you were following";
        mission.MissionFailHeaderDisplay = "Too Far";
        GameObject lead = Leader("LeadPlane", mission.gameObject, new Vector3(0, CourseHeight, 80), 14, null).gameObject;
        Star(mission.gameObject, "Star", new Vector3(0, CourseHeight, 300));
        Spawner(mission.gameObject, game, new GameObject[0], pointer);
        GameObject warning = Make("OutOfRange", mission.gameObject, false);
        Add<Text>("Text", warning).text = "Keep the plane in range!";
        Animator animator = warning.AddComponent<Animator>();
        if (mission is Mission12 follow)
        {
            follow.target = lead;
            follow.minDistance = 30;
            follow.maxDistance = 150;
            follow.timeToFollow = 40;
            follow.normal = Color.white;
            follow.danger = Color.red;
            follow.outOfRangeText = warning;
            follow._animatorController = animator;
            return;
        }
        var fog = (Mission13)mission;
        // The scene's light haze (its lighting setting), which the mission thickens up to 0.009.
        RenderSettings.fogDensity = 0.002f;
        fog.target = lead;
        fog.minDistance = 30;
        fog.maxDistance = 150;
        fog.timeToFollow = 40;
        fog.normal = Color.white;
        fog.danger = Color.red;
        fog.outOfRange = warning;
        fog._animatorController = animator;
    }

    /// <summary>
    /// Air-to-air refuelling: the tanker flies north at 14, 45 ahead of the player and 5 above him;
    /// its refuelling zone, a 20 cube, hangs 30 behind and 5 below it, just ahead of the player.
    /// Holding station in it fills the tank from 30 to 100 in about nine seconds.
    /// </summary>
    static void Refuelling(Mission14 mission, GameObject wreck)
    {
        AirStart(mission);
        mission.missionDescription = "Refuel from the tanker ahead";
        mission.fullDescription = "Hold station in the refuelling zone behind the tanker until the tank is full.";
        AeroplaneCustomAIController tanker = Leader("Tanker", mission.gameObject, new Vector3(0, CourseHeight + 5, 45), 14, wreck);
        mission.refuellingPlane = tanker.gameObject;
        Star(mission.gameObject, "Star", new Vector3(0, CourseHeight, 100));
        mission._reFuelingArea = TriggerBox<ReFuelingArea>("RefuellingZone", tanker.gameObject, new Vector3(0, -5, -30), Vector3.one * 20);
        mission.refuellingFactor = 0.5f;
        mission.timer = 60;
        mission.inTimeColor = Color.white;
        mission.overTimeColor = Color.red;
        mission.bigRefuelMeter = Make("RefuelMeter", mission.gameObject, false);
        Add<Text>("Text", mission.bigRefuelMeter).text = "REFUELLING";
    }

    /// <summary>
    /// Dogfight training: two unarmed enemies ahead; the missile and gun lessons slow time when an
    /// enemy comes into the sights, and the shoot lesson shows until the first missile.
    /// </summary>
    static void Training(Mission33 mission)
    {
        AirStart(mission);
        mission.missionDescription = "Shoot down the two training targets";
        mission.fullDescription = "Lock on to the enemy planes ahead and destroy them with missiles and guns.";
        mission.noOfEnemy = 2;
        mission.missionTimeforStar = 90;
        mission.safeColor = Color.white;
        mission.dangerColor = Color.red;
        GameObject prompts = Make("Prompts", mission.gameObject);
        mission.shootTutorial = Prompt(prompts, "ShootTutorial", "Tap MISSILE to fire a missile", true);
        mission.missileTraningTutorial = Prompt(prompts, "MissileTraining", "Enemy locked on: tap MISSILE");
        mission.missileAnimator = mission.missileTraningTutorial.AddComponent<Animator>();
        mission.bulletTraningTutorial = Prompt(prompts, "BulletTraining", "Enemy in gun range: hold SHOOT");
        mission.bulletAnimator = mission.bulletTraningTutorial.AddComponent<Animator>();
    }

    /// <summary>
    /// The chase: one unarmed enemy 300 ahead flees north (at its own 30, faster as it is damaged)
    /// towards a point 3 km away, which it then circles; 30 seconds to bring it down.
    /// </summary>
    static void Chase(Mission37 mission, GameObject wreck)
    {
        AirStart(mission);
        mission.missionDescription = "Chase down the fleeing enemy";
        mission.fullDescription = "Catch the enemy plane and shoot it down before the time runs out.";
        mission.missionEndTimer = 30;
        Star(mission.gameObject, "Star", new Vector3(0, CourseHeight, 150));
        mission.safeColor = Color.white;
        mission.dangerColor = Color.red;
        mission.enemy = EnemyPlane("FleeingEnemy", mission.gameObject, wreck, false);
        mission.enemy.transform.position = new Vector3(0, CourseHeight, 300);
        mission.enemy.GetComponent<AeroplaneCustomAIController>().target = PointAt("EscapePoint", mission.gameObject, new Vector3(0, CourseHeight, 3000));
    }

    /// <summary>
    /// The eject: one enemy 350 ahead, coming head-on; within 100 of it, with it in the missile
    /// view, the eject window opens (time slows and the beacon sweeps) and the action button ejects
    /// the pilot.
    /// </summary>
    static void Eject(Mission40 mission, GamePlayManager game)
    {
        AirStart(mission);
        mission.missionDescription = "Eject near the enemy and let your plane ram it";
        mission.fullDescription = "Fly close to the enemy and eject when the beacon is in the middle: your plane flies on into the enemy.";
        mission.MissionCompletTime = 60;
        mission.minimumDistance = 100;
        mission.fighterControl = game.FighterUIObject;
        mission.beaconRectTransform = (RectTransform)game.perfectEject.transform.Find("Beacon");
        mission.playerWithParachuteObject = Engine.MakePrefab(Make("PilotWithParachute", null));
    }

    /// <summary>The hunt (by day or, for Mission35_II, by night): two armed enemies ahead.</summary>
    static void Hunt(MissionSpecs mission)
    {
        AirStart(mission);
        mission.missionDescription = "Destroy the two enemy planes";
        mission.fullDescription = "Shoot down both enemy fighters before they shoot you down.";
        if (mission is Mission35 day)
            day.noOfEnemy = 2;
        else
            ((Mission35_II)mission).noOfEnemy = 2;
    }

    // ---- helpers ----

    static Transform PointAt(string name, GameObject parent, Vector3 localPosition)
    {
        Transform point = Make(name, parent).transform;
        point.localPosition = localPosition;
        return point;
    }

    // A trigger box of the given size at a local position, with its component.
    static T TriggerBox<T>(string name, GameObject parent, Vector3 localPosition, Vector3 size) where T : Component
    {
        BoxCollider box = Add<BoxCollider>(name, parent);
        box.isTrigger = true;
        box.size = size;
        box.transform.localPosition = localPosition;
        return box.gameObject.AddComponent<T>();
    }
}
