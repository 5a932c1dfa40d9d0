using UnityEngine;
using static Layout;

/// <summary>
/// The planes flown in gameplay: one prefab for each entry of the aeroplane list (the same 17 as
/// the menu's, in the same order), built by its category. Each is tagged "Player" and has a
/// Rigidbody, its hull (a solid box: touching anything with it is a crash), three wheels under it
/// that carry it on the ground (on a sliding mount the gear retracts into the hull), the flight
/// controller and the pilot's input, the explosion, gear, lights and air brake, and the children the
/// missions find by name (WingWalker, ExtraTransform). Land planes have GroundAeroplane, the
/// amphibians WaterAeroplane; passenger, cargo and fighter planes have retractable gear; fighters
/// have their guns and missiles (FighterAeroplane, FighterWeapons in GameplayCombat.cs).
/// </summary>
public static partial class GameplayLayout
{
    static void Planes(AeroplanesContainer planes)
    {
        GameObject wreck = Engine.MakePrefab(Make("BurntAeroplane", null));
        foreach (Aeroplane plane in planes.Aeroplanes)
        {
            // Forward speed 10 shows as 100 km/h.
            plane.speedMultiplier = 10;
            plane.GamePlayCameraDistance = 15;
            plane.GamePlayCameraHeight = 3;
            plane.GamePlayCameraAngle = 10;
            plane.minCameraDistance = 5;
            plane.GamePlayObject = PlanePrefab(plane, wreck);
        }
    }

    static GameObject PlanePrefab(Aeroplane entry, GameObject wreck)
    {
        GameObject plane = Make(entry.Name, null);
        plane.tag = "Player";
        Rigidbody body = plane.AddComponent<Rigidbody>();
        body.angularDrag = 0;
        BoxCollider hull = plane.AddComponent<BoxCollider>();
        hull.size = new Vector3(4, 1, 8);

        GameObject wheels = Make("Wheels", plane);
        wheels.transform.localPosition = new Vector3(0, -1, 0);
        Animator gearAnimator = wheels.AddComponent<Animator>();
        var wheelColliders = new[]
        {
            Add<WheelCollider>("FrontWheel", wheels), Add<WheelCollider>("LeftWheel", wheels), Add<WheelCollider>("RightWheel", wheels)
        };
        wheelColliders[0].transform.localPosition = new Vector3(0, 0, 3);
        wheelColliders[1].transform.localPosition = new Vector3(-1.5f, 0, -1);
        wheelColliders[2].transform.localPosition = new Vector3(1.5f, 0, -1);

        InputController input = plane.AddComponent<InputController>();
        input.isGear = entry.isPassenger || entry.isCargo || entry.isFighter;
        input.isFighting = entry.isFighter;

        AeroplaneCustomeController controller = plane.AddComponent<AeroplaneCustomeController>();
        // Engine power 40 gives a top speed of 20 (200 km/h), 80 gives 40.
        controller.MaxEnginePower = entry.EnginePower / 8f;
        controller.RollRate = entry.Handling * 2;
        controller.PitchRate = entry.Handling * 0.75f;
        controller.YawRate = entry.Handling * 0.4f;
        controller.BrakeDeceleration = entry.Braking / 10f;
        controller.m_WheelColliders = wheelColliders;
        controller.InteriorCamera = Add<Camera>("InteriorCamera", plane, false).gameObject;

        AeroplaneExplossion explosion = plane.AddComponent<AeroplaneExplossion>();
        explosion.m_BurntAeroplane = wreck;
        explosion.damagePartical = Make("DamageSmoke", plane, false);

        GearController gear = plane.AddComponent<GearController>();
        gear.m_gearAnimator = gearAnimator;
        SetSerialized(gear, "wheeColliders", wheelColliders);
        SetSerialized(gear, "WheelColliderObject", wheels.transform);

        if (entry.isSWL)
        {
            WaterAeroplane water = plane.AddComponent<WaterAeroplane>();
            water.waterTagName = "Water";
            water.waterSplash = Make("WaterSplash", plane, false);
            water.backWheel = new[] { wheelColliders[1].transform, wheelColliders[2].transform };
            Make("WaterEffectPoint", plane);
        }
        else
        {
            plane.AddComponent<GroundAeroplane>().waterTagName = "Water";
        }
        plane.AddComponent<Flaps_Script>().airplanerb = body;
        plane.AddComponent<AeroPlaneLights>().NightLights = new[] { Make("NavigationLights", plane, false) };
        if (entry.isFighter)
            FighterWeapons(plane.AddComponent<FighterAeroplane>());

        Make("WingWalker", plane).transform.localPosition = new Vector3(0, 0.6f, 0);
        Make("ExtraTransform", plane).transform.localPosition = new Vector3(0, -1, 0);
        return Engine.MakePrefab(plane);
    }
}
