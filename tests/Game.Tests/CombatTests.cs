using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The missions flown with other planes (races, follow flights, refuelling) and the fighter
/// missions, each completed and failed by its own rules, with the fighter's guns and missiles and
/// the enemies' guns and missiles.
/// </summary>
public class CombatTests : GameplayTest
{
    static FighterAeroplane Fighter { get { return Plane.GetComponent<FighterAeroplane>(); } }
    static AeroplaneCustomAIController[] Enemies { get { return UnityEngine.Object.FindObjectsOfType<AeroplaneCustomAIController>(); } }
    static MissionsObjectConfig Saved(int mission) { return MissionContainer.instance.allMissionsConfig[mission - 1]; }

    /// <summary>Flies on, tapping Missile whenever a target is locked (once a second at most).</summary>
    static bool FireMissilesUntil(Func<bool> condition, float seconds)
    {
        float wait = 0;
        return Until(() =>
        {
            wait -= Frame;
            if (Plane && Fighter.isEnmeyFoundMissile && wait <= 0)
            {
                Click("FighterControls/Missile");
                wait = 1.5f;
            }
            return condition();
        }, seconds);
    }

    /// <summary>
    /// Keeps station at a place behind the plane ahead (flying at 14) until the condition holds,
    /// steering and throttling.
    /// </summary>
    static bool Keep(Transform ahead, Vector3 behind, Func<bool> condition, float seconds)
    {
        float cruise = 14 / (Plane.MaxEnginePower / Plane.DragCoefficient);
        return Until(() =>
        {
            Vector3 station = ahead.position - ahead.forward * behind.z + Vector3.up * behind.y;
            Axis("Throttle", Mathf.Clamp01(cruise + Vector3.Dot(station - Plane.transform.position, ahead.forward) * 0.05f));
            FlyTo(station + ahead.forward * 50, 0, Frame);
            return condition();
        }, seconds);
    }

    // Flies on towards a point (or a moving object) until the condition holds.
    static bool FlyAway(Func<Vector3> towards, Func<bool> condition, float seconds)
    {
        return Until(() => { if (Plane) FlyTo(towards(), 0, Frame); return condition(); }, seconds);
    }

    [Fact]
    public void DogfightTrainingLocksOnFiresMissilesAndGunsAndCompletes()
    {
        Play(13, 3);
        Engine.Step(Frame);
        // The nearer enemy is in the missile view: the crosshair is on it and the lesson slows time.
        Assert.True(Fighter.isEnmeyFoundMissile && Shown("CrossHairMissile"));
        Assert.True(Shown("MissileTraining") && Shown("ShootTutorial"));
        Assert.Equal(0.05f, Time.timeScale);

        Click("FighterControls/Missile");
        Assert.False(Shown("MissileTraining") || Shown("ShootTutorial"));
        Assert.Equal(1, Time.timeScale);
        Missile missile = UnityEngine.Object.FindObjectOfType<Missile>();
        Assert.Equal(Fighter.transform, missile.transform.parent.parent);
        Engine.Run(1.1f);
        Assert.True(missile.enabled && missile.transform.parent == null);
        AeroplaneCustomAIController target = missile.Target.GetComponent<AeroplaneCustomAIController>();

        // In gun range the gun lesson slows time until the guns fire: a volley from both guns,
        // locked on the same enemy, hits it; the missile brings it down.
        Assert.True(Until(() => Shown("BulletTraining"), 5));
        Hold("FighterControls/Shoot");
        Engine.Step(Frame);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Bullet>().Count(b => b.Target == target.gameObject));
        Assert.False(Shown("BulletTraining"));
        Assert.True(Until(() => target.HelthBar < 100, 1));
        Assert.True(Until(() => target == null, 6));
        Assert.Single(Enemies);
        // Let go, the guns stop: no new rounds.
        Hold("FighterControls/Shoot", false);
        Bullet[] rounds = UnityEngine.Object.FindObjectsOfType<Bullet>();
        Engine.Step(Frame);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Bullet>().Except(rounds));
        Assert.True(FireMissilesUntil(() => Shown("MissionComplete"), 20));
        Assert.True(Saved(13).isObjective1 && Saved(13).isObjective2 && Saved(13).isObjective3);
    }

    [Fact]
    public void RammingTheLastTrainingTargetIsACrashNotACompletion()
    {
        Play(13, 3);
        Engine.Step(Frame);
        Click("FighterControls/Missile");
        // The gun lesson waits for a shot.
        Func<bool> lesson = () => { Game.ShootBulletDown(Shown("BulletTraining")); return true; };
        Assert.True(Until(() => lesson() && Enemies.Length == 1, 10));
        AeroplaneCustomAIController last = Enemies[0];
        Assert.True(FlyAway(() => last.transform.position, () => lesson() && Plane == null, 30));
        Assert.True(last == null);
        Engine.Run(1);
        Assert.True(Shown("MissionFailed") && !Shown("MissionComplete"));
    }

    [Fact]
    public void HuntCompletesWhenBothEnemiesFallAndFailsWhenTheirGunsAndMissilesEmptyHealth()
    {
        Play(24, 3);
        Assert.Equal("2/2", Text("TopLeftBarInfo"));
        Assert.True(FireMissilesUntil(() => Enemies.Length == 0, 30));
        Assert.Equal("0/2", Text("TopLeftBarInfo"));
        Assert.True(Until(() => Shown("MissionComplete"), 4));
        Assert.True(Saved(24).isObjective1 && Saved(24).isObjective3);

        // Flying on without firing: the nearer enemy circles its spawn point, turns on the player
        // when he comes within reach and off again when he is too close; each round takes 5 off
        // HEALTH, a missile 50; at 0 it fails. Each missile in flight has its icon on the radar,
        // gone with the missile.
        Play(24, 3);
        AeroplaneCustomAIController nearer = Enemies.OrderBy(e => e.transform.position.z).First();
        var targets = new System.Collections.Generic.List<string>();
        var icons = new System.Collections.Generic.Dictionary<EnemyMissile, Image>();
        float health = 100;
        bool bullet = false, missile = false, onMap = true, onScreen = true;
        Assert.True(Until(() =>
        {
            foreach (EnemyMissile flying in UnityEngine.Object.FindObjectsOfType<EnemyMissile>())
            {
                Image icon = icons[flying] = flying.GetComponent<MapMarker>().markerImage;
                onMap &= icon.enabled && icon.transform.parent == Game._mapCanvasController.transform;
            }
            foreach (ObjectivePointer pointer in UnityEngine.Object.FindObjectsOfType<ObjectivePointer>())
            {
                Vector3 at = pointer.m_Image.transform.position;
                onScreen &= at.x >= 0 && at.x <= Screen.width && at.y >= 0 && at.y <= Screen.height;
            }
            if (targets.LastOrDefault() != nearer.target.name) targets.Add(nearer.target.name);
            bullet |= health - Plane.HEALTH == 5;
            missile |= health - Plane.HEALTH == 50;
            health = Plane.HEALTH;
            return Shown("MissionFailed");
        }, 40));
        Assert.Equal(new[] { "SpawnPoint1", Plane.name, "SpawnPoint1", Plane.name }, targets.Take(4));
        Assert.True(bullet && missile && Plane.HEALTH <= 0);
        // The enemies' screen pointers stay on the screen's edge when their planes pass out of view.
        Assert.True(onScreen);
        Engine.Run(0.1f);
        Assert.True(onMap);
        Assert.Contains(icons, icon => icon.Key == null);
        Assert.All(icons, icon => Assert.True(icon.Key != null || icon.Value == null));
        Assert.Equal(0, Get<Image>("HealthFill").fillAmount);
        Assert.Equal("No Health", Text("MissionFailed/Heading"));
    }

    [Fact]
    public void NightHuntSendsTheNightFightersAndCountsDown()
    {
        Play(30, 3);
        Assert.Equal(WeatherController.WeatherType.NightWeather, WeatherController._instance._wetherType);
        Assert.True(Shown("NavigationLights"));
        Assert.Equal(2, Enemies.Count(e => e.name == "NightEnemyFighter(Clone)"));
        Engine.Run(1.1f);
        Assert.Equal("3:18", Text("TimeLeft"));
        Assert.True(FireMissilesUntil(() => Shown("MissionComplete"), 30));
        Assert.True(Saved(30).isObjective1 && Saved(30).isObjective3);
    }

    [Fact]
    public void ChaseCompletesWhenTheFleeingEnemyFallsAndFailsWhenTimeRunsOut()
    {
        Play(14, 3);
        AeroplaneCustomAIController enemy = Enemies.Single();
        Engine.Step(Frame);
        // Unhurt it keeps its own speed; it speeds up once hit.
        Assert.Equal(30, enemy.speed);
        Assert.Equal("29", Text("TimeLeft"));
        Assert.True(FireMissilesUntil(() => Shown("MissionComplete"), 20));
        Assert.True(Saved(14).isObjective1 && Saved(14).isObjective3);

        // Turned away from it, the time runs out.
        Play(14, 3);
        Assert.True(FlyAway(() => new Vector3(0, 80, -3000), () => Shown("MissionFailed"), 31));
        Assert.Equal("0", Text("TimeLeft"));

        // Flown straight on, the player rams it: a crash, not a completion.
        Play(14, 3);
        Assert.True(Until(() => Shown("MissionFailed"), 31));
        Engine.Run(1);
        Assert.False(Shown("MissionComplete"));
    }

    [Fact]
    public void EjectNearTheEnemyLetsThePlaneRamItAndEnemyFireFailsIt()
    {
        Play(22, 3);
        // The weapons are off in this mission: only the bullet button's own Button is switched off.
        Assert.False(Get<Button>("FighterControls/Missile").interactable || Get<Button>("FighterControls/Bullet").interactable);
        Assert.Single(Find("FighterControls/Bullet").GetComponents<Button>());
        AeroplaneCustomAIController enemy = Enemies.Single();
        Assert.True(FlyAway(() => enemy.transform.position, () => Shown("ActionButton"), 20));
        Assert.True(Shown("PerfectEject") && Time.timeScale == 0.05f);
        RectTransform beacon = Get<RectTransform>("PerfectEject/Beacon");
        Assert.True(Until(() => Mathf.Abs(beacon.localPosition.x) < 10, 3));
        Click("ActionButton");
        Assert.True(Plane.GetComponent<AeroplaneCustomAIController>().target == enemy.transform);
        Assert.True(Until(() => enemy == null && Plane == null, 10));
        Assert.True(Until(() => Shown("MissionComplete"), 4));
        Assert.False(Shown("MissionFailed"));
        Assert.True(Saved(22).isObjective1 && Saved(22).isObjective3);

        // Slowed down and turned away, the player is run down by the enemy's guns and missiles.
        Play(22, 3);
        Axis("Throttle", 0.3f);
        Assert.True(FlyAway(() => new Vector3(0, 80, -5000), () => Shown("MissionFailed"), 30));
        Assert.Equal("No Health", Text("MissionFailed/Heading"));
    }

    [Fact]
    public void RaceThroughTheGatesWinsAndLosesWhenTheRacersFinishFirst()
    {
        Play(3, 10);
        Assert.Equal("3/3", Text("TopLeftBarInfo"));
        string printed = Printed(() =>
        {
            for (int gate = 1; gate <= 3; gate++)
                Assert.True(FlyTo(new Vector3(0, 80, 100 * gate + 10), 8, 15));
            Assert.Equal("0/3", Text("TopLeftBarInfo"));
            Assert.True(Until(() => Shown("MissionComplete"), 2));
        });
        Assert.DoesNotContain("exception", printed);
        Assert.True(Saved(3).isObjective1 && Saved(3).isObjective2);

        // Too slow, the player sees the three racers pass the last gate first.
        Play(3, 10);
        Axis("Throttle", 0.35f);
        Assert.True(FlyAway(() => new Vector3(0, 80, 1000), () => Shown("MissionFailed"), 25));
        Assert.True(Get<RaceCheckedPoint>("Gate3")._enemyTrigger.All(passed => passed));
    }

    [Fact]
    public void OlderRaceWinsAndFailsAtAGateTakenOutOfTurn()
    {
        Play(19, 10);
        for (int gate = 1; gate <= 3; gate++)
            Assert.True(FlyTo(new Vector3(0, 80, 100 * gate + 10), 8, 15));
        Assert.Equal("Checkpoints Left = 0", Text("TopLeftBarInfo"));
        Assert.True(Until(() => Shown("MissionComplete"), 4));
        Assert.True(Saved(19).isObjective1 && Saved(19).isObjective2);

        // Over the first gate and down through the second.
        Play(19, 10);
        Assert.True(FlyTo(new Vector3(0, 115, 100), 10, 15));
        Assert.True(FlyAway(() => new Vector3(0, 80, 220), () => Shown("MissionFailed"), 15));
        Assert.False(Get<EnemyRacePoints>("Gate1").isChecked);
    }

    [Fact]
    public void FollowFlightCompletesInRangeAndFailsWhenTheBudgetRunsOut()
    {
        Play(4, 0);
        Transform lead = Find("LeadPlane").transform;
        Assert.True(Keep(lead, new Vector3(0, 0, 80), () => Shown("MissionComplete"), 42));
        Assert.True(Saved(4).isObjective1 && Saved(4).isObjective2 && Saved(4).isObjective3);

        Play(4, 0);
        Assert.True(FlyAway(() => new Vector3(3000, 80, 0), () => Shown("EmergencyTimer"), 10));
        Assert.Equal("Too Far", Text("EmergencyTimer/Label"));
        Assert.True(Shown("OutOfRange"));
        Assert.True(FlyAway(() => new Vector3(3000, 80, 0), () => Shown("MissionFailed"), 31));
    }

    [Fact]
    public void FogFollowFlightCompletesOnceAsTheFogThickens()
    {
        Play(20, 0);
        Assert.Equal(WeatherController.WeatherType.FoggyWeather, WeatherController._instance._wetherType);
        Transform lead = Find("LeadPlane").transform;
        Assert.True(Keep(lead, new Vector3(0, 0, 80), () => Shown("MissionComplete"), 42));
        Assert.True(RenderSettings.fogDensity > 0.008f);
        Mission13 mission = Get<Mission13>("Mission20");
        Engine.Run(1);
        Assert.True(mission.isMissionFailed);
        Assert.Equal(1, PlayerPrefsHelper.getMissionCompleteCounter());
    }

    [Fact]
    public void RefuellingFillsTheTankBehindTheTankerAndRammingItFails()
    {
        Play(12, 3);
        Transform tanker = Find("Tanker").transform;
        Assert.Equal("140km/hr", Text("TopLeftBarInfo"));
        ReFuelingArea zone = Get<ReFuelingArea>("RefuellingZone");
        Assert.True(Keep(tanker, new Vector3(0, -5, 30), () => zone.isRefueling, 10));
        Assert.True(Keep(tanker, new Vector3(0, -5, 30), () => Shown("MissionComplete"), 12));
        Assert.True(Saved(12).isObjective1 && Saved(12).isObjective3);

        Play(12, 3);
        tanker = Find("Tanker").transform;
        Assert.True(FlyAway(() => tanker.position, () => Shown("MissionFailed"), 10));
    }
}
