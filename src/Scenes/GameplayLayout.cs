using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using static Layout;

/// <summary>
/// The gameplay scene (build index 2), laid out in code. Roots wake in the order they are made:
/// Events and the store first (GamePlayManager, the result screens and the planes subscribe in
/// their Awake or OnEnable), the reward tables, the sound, free mode and weather services, the
/// aeroplane list, the camera, then the canvas with GamePlayManager, and Missions last, whose Awake
/// opens the chosen mission, which spawns the chosen plane. The menu's GameManager,
/// MissionContainer, AircraftContainer and Ads_Manager come over from the menu.
/// Missions.m_AllMissionObject: index 0 free flight; index n the mission whose class reports n-1
/// to MissionCompleteManager.MISSION_COMPLETE: 1 Mission1Copy (tutorial), 2 Mission2, 3 Mission10,
/// 4 Mission12, 5 Mission3, 6 Mission4, 7 Mission9, 8 Mission43, 9 Mission15, 10 Mission5,
/// 11 Mission31, 12 Mission14, 13 Mission33, 14 Mission37, 15 Mission7, 16 Mission18, 17 Mission16,
/// 18 Mission34_copy, 19 Mission17_Copy, 20 Mission13, 21 Mission8, 22 Mission40, 23 Mission39,
/// 24 Mission35, 25 Mission36_II, 26 Mission11, 27 Mission21, 28 Mission38, 29 Mission32_copy,
/// 30 Mission35_II. Each mission object starts inactive with its start point; the courses are laid
/// out by the partial methods below, one file for each group of missions.
/// </summary>
public static partial class GameplayLayout
{
    public const int MissionCount = 30;

    // The home airport's runway runs north (+z) from the origin; a plane standing on its wheels has
    // its centre this high.
    public const float PlaneRestHeight = 1.5f;
    public static readonly Vector3 RunwayStart = new Vector3(0, PlaneRestHeight, 0);
    // The lake west of the home airport, where the amphibian missions start.
    public static readonly Vector3 LakeStart = new Vector3(-1000, PlaneRestHeight, 0);

    public static void Build()
    {
        Make("Events", null).AddComponent<Events>();
        GameObject store = Make("InAppPurchase", null);
        store.AddComponent<ObvevelCoder.InAppPurchase>();
        store.AddComponent<InAppPurchaseResult>();
        Rewards(Make("Rewards", null));
        Make("SoundManager", null).AddComponent<SoundManager>();
        Make("FreeModeManager", null).AddComponent<FreeModeManager>();
        WeatherController weather = Make("Weather", null).AddComponent<WeatherController>();
        weather.sunLight = Add<Light>("Sun", weather.gameObject);
        Make("SpeedMode", null).AddComponent<SpeedMode>();

        AeroplanesContainer planes = MenuLayout.Aeroplanes(null);
        Planes(planes);

        CameraFollow cameraFollow = CameraRig(out Camera mainCamera);

        GameObject canvas = Make("Canvas", null);
        canvas.AddComponent<Canvas>();
        GamePlayManager game = canvas.AddComponent<GamePlayManager>();
        game._allFlightsData = planes;
        game._cameraFollowScript = cameraFollow;
        // The plane the mission spawns is handed over at run time.
        Engine.LeaveEmpty(game, "_aeroplane", "_aeroplaneObject");
        Engine.LeaveEmpty(cameraFollow, "targetObj", "_inputController", "InteriorCamera", "_aeroplaneController");
        GameObject graphics = Make("GraphicsSettings", canvas, false);
        game._settingManager = graphics.AddComponent<SettingsManager>();
        game._settingManager.m_mainCamera = mainCamera;
        game._settingManager.lowQualityFarDistance = 600;
        game._settingManager.HighQualityFarDistance = 1200;
        game._settingManager.UltraHighQualityFarDistance = 2500;
        canvas.AddComponent<ShortTaskImplement>();
        Add<InstructorGamePlay>("Instructor", canvas);
        Hud(game, canvas, cameraFollow);
        Prompts(game, canvas, cameraFollow, planes);

        Missions missions = Make("Missions", null).AddComponent<Missions>();
        missions.m_GamePlayManager = game;
        game.allMission = missions;
        World(Make("World", null));
        missions.m_AllMissionObject = MissionSlots(missions.gameObject);
    }

    // ---- services ----

    /// <summary>XP and coin tables, one entry per mission config (the 30 missions and free flight).</summary>
    static void Rewards(GameObject rewards)
    {
        XPManager xp = rewards.AddComponent<XPManager>();
        xp.Levels = new int[MissionCount + 1];
        xp.baseValueA = 150;
        xp.commonDifference = 50;
        BaseRewardsManager coins = rewards.AddComponent<BaseRewardsManager>();
        coins.Levels = new int[MissionCount + 1];
        coins.m_aNull = 500;
        coins.baseValueA = 250;
        coins.commonDifference = 50;
    }

    /// <summary>
    /// The chase camera rig: CameraFollow and SwipeRotation on the rig, the shaker under it and the
    /// main camera under that (CameraTransform), with the speed lines and clouds.
    /// </summary>
    static CameraFollow CameraRig(out Camera mainCamera)
    {
        GameObject rig = Make("CameraRig", null);
        CameraFollow follow = rig.AddComponent<CameraFollow>();
        SwipeRotation swipe = rig.AddComponent<SwipeRotation>();
        swipe.enabled = false;
        CameraShaker shaker = Add<CameraShaker>("CameraShaker", rig);
        shaker.shakeSpeed = 20;
        shaker.shakeStartLerp = 1;
        shaker.Distance = new Vector2(0.1f, 0.1f);
        GameObject cameraObject = Make("MainCamera", shaker.gameObject);
        cameraObject.tag = "MainCamera";
        mainCamera = cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<AudioListener>();
        follow._motionBlur = cameraObject.AddComponent<UnityStandardAssets.ImageEffects.MotionBlur>();
        follow._motionBlur.enabled = false;
        follow.CameraTransform = cameraObject.transform;
        follow._cameraType = CameraFollow.CameraType.Normal;
        follow.smooth = 0.3f;
        follow._speedCameraEffect = Add<SpeedModeCameraEffect>("SpeedLines", cameraObject, false);
        follow._speedCameraEffect.particalSpeed = follow._speedCameraEffect.gameObject.AddComponent<ParticleSystem>();
        follow._cloudEffect = Add<CloudScript>("Clouds", cameraObject, false);
        follow._cloudEffect.cloudPartical = follow._cloudEffect.gameObject.AddComponent<ParticleSystem>();
        return follow;
    }

    // ---- the world ----

    /// <summary>
    /// Solid ground under everything (its top at height 0), the home airport at the origin and the
    /// lake to its west. The plane stands and rolls on the solid ground on its wheels; the airport's
    /// runway and fields and the lake are trigger zones over it that tell the plane what it is on.
    /// </summary>
    static void World(GameObject world)
    {
        BoxCollider ground = Add<BoxCollider>("Ground", world);
        ground.transform.position = new Vector3(0, -5, 0);
        ground.size = new Vector3(40000, 10, 40000);
        Airport(world, "HomeAirport", new Vector3(0, 0, 400), 1200);
        Water(world, "Lake", new Vector3(-1000, 0, 1000), new Vector3(800, 0, 3000));
    }

    /// <summary>
    /// An airport: a runway (trigger "RunWay") of the given length running north through center,
    /// with fields (trigger "Ground") on its four sides. Returns the Airport, whose look changes by
    /// night.
    /// </summary>
    public static Airport Airport(GameObject parent, string name, Vector3 center, float length)
    {
        const float width = 60, field = 300;
        GameObject airport = Make(name, parent);
        airport.transform.position = center;
        Zone(airport, "Runway", "RunWay", Vector3.zero, new Vector3(width, 0, length));
        Zone(airport, "FieldWest", "Ground", new Vector3(-(width + field) / 2, 0, 0), new Vector3(field, 0, length + 2 * field));
        Zone(airport, "FieldEast", "Ground", new Vector3((width + field) / 2, 0, 0), new Vector3(field, 0, length + 2 * field));
        Zone(airport, "FieldSouth", "Ground", new Vector3(0, 0, -(length + field) / 2), new Vector3(width, 0, field));
        Zone(airport, "FieldNorth", "Ground", new Vector3(0, 0, (length + field) / 2), new Vector3(width, 0, field));
        Airport look = airport.AddComponent<Airport>();
        look.NightLights = new[] { Make("NightLights", airport, false) };
        return look;
    }

    /// <summary>Open water (trigger "Water") over the ground: the amphibian floats on it, other planes sink.</summary>
    public static GameObject Water(GameObject parent, string name, Vector3 center, Vector3 size)
    {
        return Zone(parent, name, "Water", center - parent.transform.position, size);
    }

    /// <summary>A trigger box centred on a world position, under its parent.</summary>
    public static GameObject TriggerAt(GameObject parent, string name, Vector3 center, Vector3 size)
    {
        BoxCollider box = Add<BoxCollider>(name, parent);
        box.isTrigger = true;
        box.transform.position = center;
        box.size = size;
        return box.gameObject;
    }

    // A trigger zone three units deep over the ground, local to its parent.
    static GameObject Zone(GameObject parent, string name, string tag, Vector3 localCenter, Vector3 size)
    {
        BoxCollider zone = Add<BoxCollider>(name, parent);
        zone.gameObject.tag = tag;
        zone.isTrigger = true;
        zone.transform.localPosition = localCenter + new Vector3(0, 1.5f, 0);
        zone.size = new Vector3(size.x, 3, size.z);
        return zone.gameObject;
    }

    // ---- missions ----

    /// <summary>
    /// The 31 mission objects, inactive, each with its start point: on the home runway facing north,
    /// or on the lake for the amphibian missions (5, 6 and 10). The courses are laid out after.
    /// </summary>
    static GameObject[] MissionSlots(GameObject missions)
    {
        var slots = new GameObject[MissionCount + 1];
        slots[0] = Slot<MissionFreeMode>(missions, 0, "FreeFlight");
        slots[1] = Slot<Mission1Copy>(missions, 1, "Tutorial");
        slots[2] = Slot<Mission2>(missions, 2);
        slots[3] = Slot<Mission10>(missions, 3);
        slots[4] = Slot<Mission12>(missions, 4);
        slots[5] = Slot<Mission3>(missions, 5);
        slots[6] = Slot<Mission4>(missions, 6);
        slots[7] = Slot<Mission9>(missions, 7);
        slots[8] = Slot<Mission43>(missions, 8);
        slots[9] = Slot<Mission15>(missions, 9);
        slots[10] = Slot<Mission5>(missions, 10);
        slots[11] = Slot<Mission31>(missions, 11);
        slots[12] = Slot<Mission14>(missions, 12);
        slots[13] = Slot<Mission33>(missions, 13);
        slots[14] = Slot<Mission37>(missions, 14);
        slots[15] = Slot<Mission7>(missions, 15);
        slots[16] = Slot<Mission18>(missions, 16);
        slots[17] = Slot<Mission16>(missions, 17);
        slots[18] = Slot<Mission34_copy>(missions, 18);
        slots[19] = Slot<Mission17_Copy>(missions, 19);
        slots[20] = Slot<Mission13>(missions, 20);
        slots[21] = Slot<Mission8>(missions, 21);
        slots[22] = Slot<Mission40>(missions, 22);
        slots[23] = Slot<Mission39>(missions, 23);
        slots[24] = Slot<Mission35>(missions, 24);
        slots[25] = Slot<Mission36_II>(missions, 25);
        slots[26] = Slot<Mission11>(missions, 26);
        slots[27] = Slot<Mission21>(missions, 27);
        slots[28] = Slot<Mission38>(missions, 28);
        slots[29] = Slot<Mission32_copy>(missions, 29);
        slots[30] = Slot<Mission35_II>(missions, 30);

        TutorialCourse(slots[1].GetComponent<Mission1Copy>());
        CoursesWithoutEnemies(slots);
        CoursesWithDrops(slots);
        CoursesWithEnemies(slots);
        FreeFlight(slots[0].GetComponent<MissionFreeMode>());
        return slots;
    }

    // Missions 2-15 that fly without enemies (GameplayCourses.cs).
    static partial void CoursesWithoutEnemies(GameObject[] slots);
    // Missions 16-30 that fly without enemy planes (GameplayDrops.cs).
    static partial void CoursesWithDrops(GameObject[] slots);
    // The race, follow, refuelling and combat missions (GameplayCombat.cs).
    static partial void CoursesWithEnemies(GameObject[] slots);
    // Free flight's airports and missions (GameplayFreeFlight.cs).
    static partial void FreeFlight(MissionFreeMode freeFlight);

    static GameObject Slot<T>(GameObject missions, int index, string name = null) where T : MissionSpecs
    {
        GameObject slot = Make(name ?? "Mission" + index, missions, false);
        T mission = slot.AddComponent<T>();
        mission.m_WaitTime = 1;
        mission.missionDescription = "Mission " + index;
        mission.fullDescription = "Mission " + index;
        mission.startPosition = Make("StartPoint", slot).transform;
        bool onWater = index == 5 || index == 6 || index == 10;
        mission.startPosition.position = onWater ? LakeStart : RunwayStart;
        return slot;
    }
}
