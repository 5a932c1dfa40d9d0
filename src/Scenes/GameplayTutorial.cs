/*
 * Wires the tutorial mission to the scene. It reaches GamePlayManager through the tutorial's
 * Missions parent, places the training airport and the approach point the instructor restarts
 * from, borrows the brake, gear and fade objects from the gameplay UI, and builds every instructor
 * prompt under one hidden parent. GamePlayManager and its children must already be built before
 * this runs.
 */
using UnityEngine;
using UnityEngine.UI;
using static Layout;

/// <summary>
/// Slot 1, the tutorial (Mission1Copy with the instructor): take off from the home runway, learn
/// the gear, the banks and 2x speed, then fly on north to the training airport 5 km ahead and land
/// there. A failed landing restarts in the air on the approach (the instructor's landing point).
/// The instructor's prompts lie on the canvas, each with its text.
/// </summary>
public static partial class GameplayLayout
{
    static void TutorialCourse(Mission1Copy tutorial)
    {
        // The tutorial must sit under an object with Missions whose m_GamePlayManager is already
        // set, or every line below fails.
        GamePlayManager game = tutorial.GetComponentInParent<Missions>().m_GamePlayManager;
        tutorial.missionDescription = "Push the throttle up to roll down the runway";
        tutorial.fullDescription = "Learn to take off, handle the aircraft and land it.";
        tutorial.airport = Airport(tutorial.gameObject, "TrainingAirport", new Vector3(0, 0, 5000), 1200).transform;
        Transform landing = Make("LandingApproach", tutorial.gameObject).transform;
        // The approach point is 60 up at z 3600, which is 1400 short of the airport's z 5000 on
        // the same x 0 line. A restart there faces straight at the runway.
        landing.position = new Vector3(0, 60, 3600);
        // The first InstructorGamePlay found under the manager receives the approach point, so one
        // must exist there.
        game.GetComponentInChildren<InstructorGamePlay>().landingTransform = landing;

        // Both brake fields read from one object, so BreakUIObject must carry both
        // GamePlayUITouchManager and Image.
        tutorial.breakButton = game.BreakUIObject.GetComponent<GamePlayUITouchManager>();
        tutorial.gearButton = game.gearOnOffScript;
        tutorial.breakUIImage = game.BreakUIObject.GetComponent<Image>();
        // The fade comes from the camera follow script, so that script and its fade effect must be
        // set first.
        tutorial._fadeEffect = game._cameraFollowScript._fadeEffect;

        // Shown by the tutorial when it starts.
        GameObject prompts = Make("TutorialPrompts", game.m_GameUI, false);
        tutorial._instruction = prompts;
        // Only ThrottleUp starts active, so it is the prompt shown when the parent appears. The
        // tutorial turns the rest on step by step.
        tutorial.ThrottelUp = Prompt(prompts, "ThrottleUp", "Push the throttle up to speed down the runway", true);
        tutorial.takeOffTutorial = Prompt(prompts, "TakeOff", "Tilt the device towards you to lift the nose and take off");
        // Steps that involve the controls come in tilt and joystick pairs with their own wording.
        // Land and LandJoystick share the same text.
        tutorial.takeOffTutorialJoystick = Prompt(prompts, "TakeOffJoystick", "Pull the joystick down to lift the nose and take off");
        tutorial.gearUp = Prompt(prompts, "GearUp", "Raise the landing gear");
        tutorial.tiltLeft = Prompt(prompts, "TiltLeft", "Tilt the device left to bank left");
        tutorial.tiltLeftJoystick = Prompt(prompts, "TiltLeftJoystick", "Push the joystick left to bank left");
        tutorial.tiltRight = Prompt(prompts, "TiltRight", "Now tilt the device right to bank right");
        tutorial.tiltRightJoystick = Prompt(prompts, "TiltRightJoystick", "Now push the joystick right to bank right");
        tutorial.goodJobObject = Prompt(prompts, "GoodJob", "Good job!");
        tutorial.speed2XOn = Prompt(prompts, "Speed2xOn", "Press 2x to fly faster");
        tutorial.gearDown = Prompt(prompts, "GearDown", "Lower the landing gear");
        tutorial.followPathTutorial = Prompt(prompts, "FollowPath", "Line up with the runway");
        tutorial.speedTutorial = Prompt(prompts, "Speed", "Slow down and touch down on the runway");
        tutorial.throttleDown = Prompt(prompts, "ThrottleDown", "Throttle down");
        tutorial.breakOn = Prompt(prompts, "BrakeOn", "Brake to stop");
        tutorial.BrakesTutorial = Prompt(prompts, "Brakes", "Brake only below take-off speed");
        tutorial.infoTutorial = Prompt(prompts, "InfoTutorial", "Tap i to read the instructions again");
        tutorial.minimapTutorial1 = Prompt(prompts, "Minimap1", "The map shows where to fly");
        tutorial.minimapTutorial2 = Prompt(prompts, "Minimap2", "The airport is ahead on the map");
        tutorial.LandTutorial = Prompt(prompts, "Land", "Land on the runway");
        tutorial.LandJoystick = Prompt(prompts, "LandJoystick", "Land on the runway");
    }

    /// <summary>
    /// Makes a prompt as an object holding one Text child named "Text". It is hidden unless active
    /// is passed as true.
    /// </summary>
    static GameObject Prompt(GameObject parent, string name, string text, bool active = false)
    {
        GameObject prompt = Make(name, parent, active);
        Add<Text>("Text", prompt).text = text;
        return prompt;
    }
}
