using UnityEngine;
using static Layout;

/// <summary>
/// The main menu scene (build index 1), laid out in code. Roots wake in the order they are made,
/// so the services the menu reaches through static instances (GameManager, MissionContainer,
/// AircraftContainer, Ads_Manager, the store, Events) come before the canvas with MainMenuManager,
/// and on each panel GaragePlaneManagement comes before PlaneManager and ObjectRotator. The scene
/// fill gives every field left unset here a blank placeholder.
/// Panels (MainMenuManager.m_Panels): 0 main menu, 1 mode select, 2 grade select, 3 to 7 the
/// mission pages of grades 1 to 5 (also m_Grades), 8 plane select, 9 garage, 10 exit prompt,
/// 11 shop. The settings and info panels lie over them.
/// </summary>
public static partial class MenuLayout
{
    public const int PlaneCount = 17;

    public static void Build()
    {
        GameObject gameManagerObject = Make("GameManager", null);
        GameManager gameManager = gameManagerObject.AddComponent<GameManager>();
        // Kept across loads with the GameManager, which drives it while a scene loads.
        gameManager.LodingScreen = Make("LodingScreen", gameManagerObject, false);
        gameManager._lodingEffect = gameManager.LodingScreen.AddComponent<LodingEffect>();

        Make("MissionContainer", null).AddComponent<MissionContainer>();
        Make("AircraftContainer", null).AddComponent<AircraftContainer>().m_NumberOfAircrafts = PlaneCount;
        Ads_Manager ads = Make("Ads_Manager", null).AddComponent<Ads_Manager>();
        ads.allInterstitialAds = new[] { new Ads_Manager.InterstitialAds { adName = "Interstitial" } };
        ads.allRewardedAds = new[] { new Ads_Manager.RewardedAds { adName = "Rewarded" } };
        GameObject store = Make("InAppPurchase", null);
        store.AddComponent<ObvevelCoder.InAppPurchase>();
        store.AddComponent<InAppPurchaseResult>();
        Make("Events", null).AddComponent<Events>();

        GameObject cameraRig = Make("CameraRig", null);
        GameObject cameraObject = Make("Main Camera", cameraRig);
        cameraObject.tag = "MainCamera";
        Camera mainCamera = cameraObject.AddComponent<Camera>();
        Animator cameraAnimator = cameraObject.AddComponent<Animator>();
        cameraObject.AddComponent<AudioListener>();

        GameObject environment = Make("Environment", null);
        GameObject menuAeroplanes = Make("MenuAeroplanes", null);
        GameObject flyer = Make("MenuPlane", menuAeroplanes);
        WayPointTracker tracker = flyer.AddComponent<WayPointTracker>();
        tracker.wayPoints = new Transform[4];
        for (int i = 0; i < tracker.wayPoints.Length; i++)
        {
            tracker.wayPoints[i] = Make("WayPoint" + (i + 1), menuAeroplanes).transform;
            tracker.wayPoints[i].position = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 30, 150);
        }
        PropellerRotator propeller = flyer.AddComponent<PropellerRotator>();
        propeller.propeller = Make("Propeller", flyer).transform;

        AeroplanesContainer planes = Aeroplanes(Make("Hangar", null));

        GameObject audio = Make("MenuAudio", null);
        audio.AddComponent<MainMenuAudioManager>();
        audio.AddComponent<UISoundManager>();

        GameObject canvas = Make("Canvas", null);
        canvas.AddComponent<Canvas>();
        MainMenuManager menu = canvas.AddComponent<MainMenuManager>();
        MenuManager home = canvas.AddComponent<MenuManager>();
        menu.cam = cameraRig.transform;
        menu.m_Environment = environment;
        menu.m_Aeroplanes = menuAeroplanes;
        menu.wayPointTracker = tracker;
        menu.propellerRotator = propeller;
        menu.m_AeroplanesContainer = planes;
        home.m_AeroplanesContainer = planes;
        home.MoreGameURL = "https://example.com/more-games";
        home.privacyPollicyURL = "https://example.com/privacy-policy";

        Panels(menu, home, canvas, planes, mainCamera, cameraAnimator, cameraRig);
    }

    // ---- aeroplanes ----

    // Each aeroplane's categories by index. The indexes the game names keep their roles
    // (PlaneTypes, MissionFailedManager): 4 passenger, 9 amphibian, 11 stunt, 15 cargo, 16 fighter.
    // 13 is the big cargo plane of the daily tasks (PlaneManager knows it by name).
    // Every category has three planes, so each mission type lets at least three through the garage.
    static readonly string[] Roles =
    {
        "SPL", "SPL", "SPL Stunt", "Fighter", "Passenger", "Passenger", "Passenger", "SWL", "SWL",
        "SWL", "Stunt", "Stunt", "Cargo", "Cargo", "Fighter", "Cargo", "Fighter"
    };

    // Named after their store products (and the big cargo plane after its task); the others as
    // AircraftContainer's defaults name them.
    static string PlaneName(int index)
    {
        switch (index)
        {
            case 4: return "Plane_Corona";
            case 9: return "Plane_Amphibian";
            case 11: return "Plane_Airrage";
            case 13: return "Plane_Beluga";
            case 15: return "Plane_Grand_Falcon";
            case 16: return "Plane_Flying_Fury";
            default: return "Aircraft " + (index + 1);
        }
    }

    /// <summary>
    /// The scene's aeroplane list, with a model for each in the hangar; the gameplay scene keeps the
    /// same list without the hangar.
    /// </summary>
    internal static AeroplanesContainer Aeroplanes(GameObject hangar)
    {
        AeroplanesContainer container = Make("AeroplanesContainer", null).AddComponent<AeroplanesContainer>();
        container.Aeroplanes = new Aeroplane[PlaneCount];
        for (int i = 0; i < PlaneCount; i++)
        {
            string roles = Roles[i];
            var plane = new Aeroplane
            {
                Name = PlaneName(i),
                Coins = 1000,
                Gold = 10,
                isSPL = roles.Contains("SPL"),
                isSWL = roles.Contains("SWL"),
                isStunt = roles.Contains("Stunt"),
                isPassenger = roles.Contains("Passenger"),
                isCargo = roles.Contains("Cargo"),
                isFighter = roles.Contains("Fighter"),
            };
            // Type, EnginePower, Speed, Handling, Braking, Seats, Weight (Kg), Fuel (Gal).
            if (plane.isFighter) Specs(plane, "Fighter", 95, 100, 85, 75, 1, 12000, 1500);
            else if (plane.isCargo) Specs(plane, "Cargo", 90, 60, 30, 40, 4, 60000, 8000);
            else if (plane.isPassenger) Specs(plane, "Passenger", 80, 75, 40, 45, 150, 40000, 5000);
            else if (plane.isSWL) Specs(plane, "Amphibian", 45, 40, 65, 50, 4, 1200, 60);
            else if (plane.isSPL) Specs(plane, "Single Piston", 40, 45, 80, 70, 2, 750, 40);
            else Specs(plane, "Stunt", 70, 70, 95, 80, 1, 600, 30);
            plane.EnginePower += i % 3;
            plane.Speed += i % 4;
            if (hangar != null)
            {
                plane.UIObject = Make(plane.Name + " Model", hangar);
                plane.UIObject.transform.position = new Vector3(10 * i, 0, 0);
                plane.m_CameraPosition = plane.UIObject.transform.position + new Vector3(0, 1.5f, -6);
            }
            container.Aeroplanes[i] = plane;
        }
        return container;
    }

    static void Specs(Aeroplane plane, string type, int enginePower, int speed, int handling, int braking, int seats, int weight, int fuel)
    {
        plane.Type = type;
        plane.EnginePower = enginePower;
        plane.Speed = speed;
        plane.Handling = handling;
        plane.Braking = braking;
        plane.Seats = seats;
        plane.Weight = weight;
        plane.Fuel = fuel;
    }
}
