using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Starts a mission as the menu's Start does: the menu is loaded (its containers come over), the
/// mission and plane are chosen, then the gameplay scene loads. Missions after the first wait
/// behind their description until Accept.
/// </summary>
public abstract class GameplayTest : EngineTest
{
    protected const float Frame = 1f / 30f;

    protected static GamePlayManager Game { get { return GamePlayManager._Instance; } }
    protected static AeroplaneCustomeController Plane { get { return GamePlayManager._Instance._aeroplane; } }

    protected static void Play(int mission, int plane, bool accept = true)
    {
        PlayerPrefsHelper.setMenuTutorialVisit(true);
        // The joystick scheme: the tests steer with the axes.
        PlayerPrefManager.setJoystickState(1);
        SceneLayouts.RegisterAll();
        Engine.LoadScene(1);
        Engine.Step(Frame);
        PlayerPrefsHelper.setCurrentMission(mission);
        PlayerPrefsHelper.setAeroplane(plane);
        Engine.LoadScene(2);
        Engine.Step(Frame);
        if (accept && mission > 1) Click("Description/Accept");
    }

    protected static void Axis(string name, float value) { CrossPlatformInputManager.SetAxis(name, value); }

    /// <summary>Runs frames until the condition holds or the time is up; true when it held.</summary>
    protected static bool Until(Func<bool> done, float seconds, Action everyFrame = null)
    {
        for (float t = 0; t < seconds; t += Frame)
        {
            if (done()) return true;
            everyFrame?.Invoke();
            Engine.Step(Frame);
        }
        return done();
    }

    /// <summary>A finger held on a button the player holds (pointer down), or lifted from it (pointer up).</summary>
    protected static void Hold(string path, bool down = true)
    {
        EventTrigger trigger = Get<EventTrigger>(path);
        if (down) trigger.OnPointerDown(new PointerEventData(null));
        else trigger.OnPointerUp(new PointerEventData(null));
    }

    protected static bool Shown(string path) { return Find(path).activeInHierarchy; }
    protected static string Text(string path) { return Get<Text>(path).text; }

    /// <summary>Full throttle down the runway, then the nose up until the plane is this high.</summary>
    protected static void TakeOff(float height = 30)
    {
        Axis("Throttle", 1);
        for (int i = 0; i < 900 && Plane && Plane.transform.position.y < height; i++)
        {
            Axis("Vertical", Plane.ForwardSpeed > Plane.TakeOffSpeed ? -0.5f : 0);
            Engine.Step(Frame);
        }
        Axis("Vertical", 0);
    }

    /// <summary>
    /// Flies the plane toward the target with the stick, as a pilot does: banks to turn toward it
    /// and points the nose at its height. Stops within the distance or after the time; true when
    /// it got there.
    /// </summary>
    protected static bool FlyTo(Vector3 target, float within = 20, float seconds = 120)
    {
        for (float t = 0; t < seconds; t += Frame)
        {
            if (!Plane) return false;
            Transform plane = Plane.transform;
            Vector3 to = target - plane.position;
            if (to.magnitude < within) return true;
            float heading = Mathf.DeltaAngle(Mathf.Atan2(plane.forward.x, plane.forward.z) * Mathf.Rad2Deg, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg);
            float wantedBank = Mathf.Clamp(-heading, -45, 45);
            float bank = Mathf.DeltaAngle(0, plane.eulerAngles.z);
            Axis("Horizontal", Mathf.Clamp((bank - wantedBank) / 20, -1, 1));
            float wantedPitch = Mathf.Clamp(Mathf.Atan2(to.y, new Vector2(to.x, to.z).magnitude) * Mathf.Rad2Deg, -20, 20);
            float pitch = -Mathf.DeltaAngle(0, plane.eulerAngles.x);
            Axis("Vertical", Mathf.Clamp((pitch - wantedPitch) / 10, -1, 1));
            Engine.Step(Frame);
        }
        return false;
    }
}
