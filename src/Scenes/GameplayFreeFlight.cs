using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Layout;

/// <summary>
/// Slot 0, free flight (MissionFreeMode), played from the menu's Free Flight: take off from the
/// home runway and fly where you like. The left bar shows the distance flown; the fuel burns in the
/// air (a full tank lasts 50 s) and fills up on the ground or in the refuelling zone 20 to 60 high
/// over each airport. After 300 flown the two airports offer their missions: stop on the home
/// runway past 350 or on the north airport's runway (1300 to 1900 north) and choose one of four:
/// fly to the other airport and stop there (76 s), fly three checkpoints in order against the
/// clock, pass two speed traps at 150 km/h or more, or collect three stars. A mission starts from
/// its airport's start point at the south end of its stop zone, facing north, and its course lies
/// straight ahead. FreeModeManager holds the free-mode prompts (the offer, each kind's accept and
/// deny, mission complete, the rewarded-ad offers of time and fuel, the time-up, fuel-out and
/// crash screens, the summary with Replay and Exit) and the pause menu's free-mode buttons.
/// </summary>
public static partial class GameplayLayout
{
    static partial void FreeFlight(MissionFreeMode freeFlight)
    {
        GameObject slot = freeFlight.gameObject;
        GamePlayManager game = freeFlight.GetComponentInParent<Missions>().m_GamePlayManager;
        freeFlight.missionDescription = "Fly free; after 300 the airports offer missions";
        freeFlight.fullDescription = "Fly free, refuel and pick missions on the airports.";
        freeFlight._fadeEffect = game._cameraFollowScript._fadeEffect;
        freeFlight.fuelConsumptiontionRate = 2;
        freeFlight.DestinationCompleteMission = "Destination reached!";
        freeFlight.checkPointCompletMission = "All checkpoints passed!";
        freeFlight.SpeedTrapeCompleteMission = "All speed traps passed!";
        freeFlight.GiftCompleteMission = "All stars collected!";

        // The home airport is the world's; the north airport's runway runs from 1300 to 1900.
        Airport(slot, "NorthAirport", new Vector3(0, 0, 1600), 600);
        string[] names = { "Home", "North" };
        // Each airport's stop zone, 600 long on its runway, and its start point near the zone's
        // south end.
        Vector3[] zones = { new Vector3(0, 1.5f, 650), new Vector3(0, 1.5f, 1600) };
        Vector3[] starts = { new Vector3(0, PlaneRestHeight, 420), new Vector3(0, PlaneRestHeight, 1350) };

        freeFlight.RefulingObjects = Make("Refuelling", slot);
        freeFlight.SelectMissionObject = Make("MissionAirports", slot, false);
        freeFlight._freeModeSelectMission = new FreeModeSelectMission[2];

        FreeModeArrivalMissionManager arrival = freeFlight._arrivalMissionManager = Add<FreeModeArrivalMissionManager>("ArrivalMissions", slot, false);
        arrival._missionFreeMode = freeFlight;
        arrival.DistanceMultiplier = 0.08f;
        arrival.destinationObject = new GameObject[2];
        FreeModeCheckPointMissionManager checkpoints = freeFlight._checkpointMIssionManager = Add<FreeModeCheckPointMissionManager>("CheckpointMissions", slot, false);
        checkpoints._missionFreeMode = freeFlight;
        checkpoints._allCheckpoint = new FreeModeCheckPointMissionManager.CheckPoints[2];
        FreeModeSpeedTrapMissionManager speedTraps = freeFlight._speedTrapMissionManager = Add<FreeModeSpeedTrapMissionManager>("SpeedTrapMissions", slot, false);
        speedTraps._missionFreeMode = freeFlight;
        speedTraps._allCheckpoint = new FreeModeSpeedTrapMissionManager.CheckPoints[2];
        FreeModeGiftPointMissionManager stars = freeFlight._GiftPointMissionManager = Add<FreeModeGiftPointMissionManager>("StarMissions", slot, false);
        stars._missionFreeMode = freeFlight;
        stars._allCheckpoint = new FreeModeGiftPointMissionManager.CheckPoints[2];

        for (int i = 0; i < 2; i++)
        {
            string name = names[i];
            Vector3 start = starts[i];
            FreeModeSelectMission select = TriggerAt(freeFlight.SelectMissionObject, name + "Stop", zones[i], new Vector3(60, 3, 600)).AddComponent<FreeModeSelectMission>();
            select.currentStartPointIndex = i;
            select._freeModeMission = freeFlight;
            select.startPoint = Make("StartPoint", select.gameObject).transform;
            select.startPoint.position = start;
            freeFlight._freeModeSelectMission[i] = select;

            GameObject destination = TriggerAt(slot, name + "Destination", zones[i], new Vector3(60, 3, 600));
            destination.SetActive(false);
            destination.AddComponent<FreeModeArrivalDestination>()._freeModeMission = freeFlight;
            arrival.destinationObject[i] = destination;

            TriggerAt(freeFlight.RefulingObjects, name + "Refuelling", zones[i] + new Vector3(0, 40, 0), new Vector3(80, 40, 80)).AddComponent<FreeModeRefuling>();

            // The courses, each point with its radar icon: three checkpoints flown in order (30 s
            // for the first, 20 more for each next), two speed traps and three stars in 50 s.
            var checkpointCourse = new FreeModeCheckPointMissionManager.CheckPoints
            {
                checkPointObject = Make(name + "Checkpoints", slot, false),
                _checkpoint = new FreeModeCheckpoint[3],
                TimeToRechCheckpoint = new[] { 30, 20, 20 },
            };
            for (int c = 0; c < 3; c++)
            {
                GameObject point = TriggerAt(checkpointCourse.checkPointObject, "Checkpoint" + (c + 1), start + new Vector3(0, 15 + 5 * c, 300 + 250 * c), new Vector3(30, 30, 30));
                point.SetActive(false);
                checkpointCourse._checkpoint[c] = point.AddComponent<FreeModeCheckpoint>();
                Marker(freeFlight, point, name + point.name);
            }
            checkpoints._allCheckpoint[i] = checkpointCourse;

            var trapCourse = new FreeModeSpeedTrapMissionManager.CheckPoints
            {
                checkPointObject = Make(name + "SpeedTraps", slot, false),
                _checkpoint = new FreeModeSpeedTrapPoint[2],
                TimeToComplete = 50,
            };
            for (int c = 0; c < 2; c++)
            {
                GameObject point = TriggerAt(trapCourse.checkPointObject, "SpeedTrap" + (c + 1), start + new Vector3(0, 20, 400 + 300 * c), new Vector3(40, 40, 20));
                point.SetActive(false);
                FreeModeSpeedTrapPoint trap = trapCourse._checkpoint[c] = point.AddComponent<FreeModeSpeedTrapPoint>();
                trap.minimumSpeed = 150;
                trap._text3D = Add<TextMesh>("Sign", point);
                Marker(freeFlight, point, name + point.name);
            }
            speedTraps._allCheckpoint[i] = trapCourse;

            var starCourse = new FreeModeGiftPointMissionManager.CheckPoints
            {
                checkPointObject = Make(name + "Stars", slot, false),
                _checkpoint = new FreeModeGiftpoint[3],
                TimeToCollectCheckpoint = 50,
            };
            for (int c = 0; c < 3; c++)
            {
                GameObject point = TriggerAt(starCourse.checkPointObject, "Star" + (c + 1), start + new Vector3(c == 1 ? 40 : 0, 15 + 5 * c, 250 + 200 * c), new Vector3(20, 20, 20));
                point.SetActive(false);
                starCourse._checkpoint[c] = point.AddComponent<FreeModeGiftpoint>();
                Marker(freeFlight, point, name + point.name);
            }
            stars._allCheckpoint[i] = starCourse;
        }

        FreeModeManager manager = Object.FindObjectOfType<FreeModeManager>();
        manager._missionFreeMode = freeFlight;
        manager.arrivalRewardAmount = 300;
        manager.checkpointRewardAmount = 200;
        manager.speedTrapeRewardAmount = 250;
        manager.GiftRawardAmount = 200;
        // 50 coins for every 1000 flown.
        manager.minmumDistanceForReward = 1000;
        manager.rewardForDistance = 50;
        FreeModePrompts(manager, freeFlight, game);
    }


    /// <summary>
    /// The free-mode prompts on the canvas, the mission info on the HUD and the pause menu's
    /// free-mode buttons. The offer leads to each kind's prompt, whose accept starts the mission and
    /// whose deny flies on; the coin balance shows over the complete screen and the summary.
    /// </summary>
    static void FreeModePrompts(FreeModeManager manager, MissionFreeMode freeFlight, GamePlayManager game)
    {
        GameObject prompts = game.prompts;
        GameObject offer = manager.FreeModemissionAcceptPrompt = Make("MissionOffer", prompts, false);
        string[] kinds = { "Arrival", "Checkpoints", "SpeedTraps", "Stars" };
        var amounts = new Text[4];
        for (int kind = 0; kind < 4; kind++)
        {
            int type = kind;
            GameObject choice = MakeButton(kinds[kind], offer, () => freeFlight.ButtonMissionAccept(type));
            amounts[kind] = Add<Text>("Reward", choice);
        }
        manager.AcceptArrivalAmountText = amounts[0];
        manager.AcceptCheckpointAmountText = amounts[1];
        manager.AcceptSpeedTrapeAmountText = amounts[2];
        manager.AcceptGiftAmountText = amounts[3];

        manager.ArrivalMissionPrompt = FreeKindPrompt(prompts, "ArrivalMission", "Fly to the airport and stop on its runway", freeFlight.ArrivalMissionAccept, () => freeFlight.ButtonMissionDeny((int)FreeModeSelectMission.FreeModeMissionType.ArrivalMission));
        manager.ArrivalMissionDistanceText = Add<Text>("Distance", manager.ArrivalMissionPrompt);
        manager.ArrivalMissionTimeText = Add<Text>("Time", manager.ArrivalMissionPrompt);
        manager.ArrivalRewardText = Add<Text>("Reward", manager.ArrivalMissionPrompt);
        manager.checkpointPromt = FreeKindPrompt(prompts, "CheckpointMission", "Fly through the checkpoints in order", freeFlight.CheckpointMissionAccept, () => freeFlight.ButtonMissionDeny((int)FreeModeSelectMission.FreeModeMissionType.CheckpointMission));
        manager.ChekpointNoText = Add<Text>("Count", manager.checkpointPromt);
        manager.CheckPointMissionTimeText = Add<Text>("Time", manager.checkpointPromt);
        manager.CheckpointRewardText = Add<Text>("Reward", manager.checkpointPromt);
        manager.speedTrapePrompt = FreeKindPrompt(prompts, "SpeedTrapMission", "Pass every speed trap at its speed", freeFlight.SpeedTrapMissionAccept, () => freeFlight.ButtonMissionDeny((int)FreeModeSelectMission.FreeModeMissionType.SpeedTrap));
        manager.SpeedTrapeNoText = Add<Text>("Count", manager.speedTrapePrompt);
        manager.SpeedTrapMissionTimeText = Add<Text>("Time", manager.speedTrapePrompt);
        manager.SpeedTrapRewardText = Add<Text>("Reward", manager.speedTrapePrompt);
        manager.giftPrompt = FreeKindPrompt(prompts, "StarMission", "Collect the stars", freeFlight.GiftPointMissionAccept, () => freeFlight.ButtonMissionDeny((int)FreeModeSelectMission.FreeModeMissionType.CollectGifts));
        manager.GiftNoText = Add<Text>("Count", manager.giftPrompt);
        manager.GiftMissionTimeText = Add<Text>("Time", manager.giftPrompt);
        manager.GiftRewardText = Add<Text>("Reward", manager.giftPrompt);

        manager.FreeModemissionCompletePrompt = Make("FreeMissionComplete", prompts, false);
        manager.FreeModeCompleteHeadingText = Add<Text>("Heading", manager.FreeModemissionCompletePrompt);
        manager.MissionCompleteAmountText = Add<Text>("Reward", manager.FreeModemissionCompletePrompt);
        MakeButton("Collect", manager.FreeModemissionCompletePrompt, manager.CloseFreeModeMission);

        manager.RewardTimeOverPrompt = Make("TimeOffer", prompts, false);
        Add<Text>("Text", manager.RewardTimeOverPrompt).text = "Time is up! Watch an ad for more time?";
        MakeButton("WatchAd", manager.RewardTimeOverPrompt, manager.showTimeAd);
        MakeButton("Close", manager.RewardTimeOverPrompt, manager.closeTimeOverPrompt);
        manager.TimeUpFaildPrompt = Make("TimeUp", prompts, false);
        Add<Text>("Text", manager.TimeUpFaildPrompt).text = "Time up! Mission failed";
        MakeButton("Close", manager.TimeUpFaildPrompt, freeFlight.CloseFreeModeMissionFaild);

        manager.RewardLowFuelPrompt = Make("FuelOffer", prompts, false);
        Add<Text>("Text", manager.RewardLowFuelPrompt).text = "Out of fuel! Watch an ad for fuel?";
        MakeButton("WatchAd", manager.RewardLowFuelPrompt, manager.showFuelAd);
        MakeButton("Close", manager.RewardLowFuelPrompt, manager.closeFuelOverPrompt);
        // Free flight ends after running out of fuel or a crash: on to the summary.
        manager.LowFuelFaildPrompt = FreeEndPrompt(prompts, "FuelOut", "Out of fuel!", manager);
        manager.crashFailePrompt = FreeEndPrompt(prompts, "Crashed", "Your plane crashed!", manager);

        manager.SummryPrompt = Make("Summary", prompts, false);
        manager.summryDistanceText = Add<Text>("Distance", manager.SummryPrompt);
        manager.summryRewardAmountText = Add<Text>("Reward", manager.SummryPrompt);
        MakeButton("Replay", manager.SummryPrompt, manager.RePlay);
        MakeButton("Exit", manager.SummryPrompt, manager.ExitFreeFlight);

        // The coin balance over the complete screen and the summary, counting up as the reward is
        // paid.
        manager.MissionCompleteCurrentAmountObject = Add<Animator>("FreeModeCoins", prompts, false).gameObject;
        manager.MissionCompleteCurrentAmountText = Add<Text>("Balance", manager.MissionCompleteCurrentAmountObject);
        manager.MissionCompleteUpdatedAmountText = Add<Text>("Added", manager.MissionCompleteCurrentAmountObject);

        manager.GamePlayInfoObject = Make("FreeMissionInfo", game.MainHUD_UI, false);
        manager.infoTypeText = Add<Text>("Kind", manager.GamePlayInfoObject);
        manager.infoText = Add<Text>("Count", manager.GamePlayInfoObject);
        manager._infoImage = Add<Image>("Icon", manager.GamePlayInfoObject);

        GameObject pause = game.FreeModePauseButtons, settings = game.pausePrompt.transform.Find("PauseSettings").gameObject;
        MakeButton("Resume", pause, game.Resume);
        MakeButton("Settings", pause, () => settings.SetActive(true));
        MakeButton("EndFlight", pause, manager.FreeModeComplete);
        // Nothing reads these.
        Engine.LeaveEmpty(manager, "FreeModeMissionAcceptTimeText", "FreeModeMissionAcceptCoinText", "FreeModeGiftCollectUI",
            "FreeModeCompleteCurrentGiftText", "FreeModeCompleteAllGiftText", "FreeModeCompleteCoinText", "FreeModeMissionButton", "FreeModeMissionCloseButton");
    }

    static GameObject FreeKindPrompt(GameObject prompts, string name, string text, UnityAction accept, UnityAction deny)
    {
        GameObject prompt = Make(name, prompts, false);
        Add<Text>("Text", prompt).text = text;
        MakeButton("Accept", prompt, accept);
        MakeButton("Deny", prompt, deny);
        return prompt;
    }

    static GameObject FreeEndPrompt(GameObject prompts, string name, string text, FreeModeManager manager)
    {
        GameObject prompt = Make(name, prompts, false);
        Add<Text>("Text", prompt).text = text;
        MakeButton("Continue", prompt, () => prompt.SetActive(false), manager.FreeModeComplete);
        return prompt;
    }
}
