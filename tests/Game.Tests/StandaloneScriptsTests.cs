/*
 * Runs single components on bare game objects and advances engine time to check what each does
 * over frames: reward tables built on the first frame, a rotator's turn rate, and a timed
 * self-destroy.
 */
using UnityEngine;
using Xunit;

/// <summary>Scripts that run on the engine stand-in alone.</summary>
public class StandaloneScriptsTests : EngineTest
{
    /// <summary>
    /// Adding the component to an inactive object lets the test set its fields before the component
    /// wakes.
    /// </summary>
    static T Add<T>(GameObject inactive) where T : Component { return inactive.AddComponent<T>(); }

    [Fact]
    public void RewardTablesAreBuiltInStart()
    {
        var go = new GameObject("Managers");
        go.SetActive(false);
        var xp = Add<XPManager>(go);
        xp.Levels = new int[4]; xp.baseValueA = 150; xp.commonDifference = 50;
        var rewards = Add<BaseRewardsManager>(go);
        rewards.Levels = new int[3]; rewards.m_aNull = 40; rewards.baseValueA = 20; rewards.commonDifference = 10;
        go.SetActive(true);
        Assert.Same(xp, XPManager.instance);
        // Activation already sets instance, but the table stays zero until a frame has run.
        Assert.Equal(0, xp.Levels[3]);

        Engine.Step(1f / 30f);

        // The XP gaps of 150, 200 and 250 start at baseValueA and grow by commonDifference.
        // Rewards start at m_aNull, 40, then add 20 and 30.
        Assert.Equal(new[] { 100, 250, 450, 700 }, xp.Levels);
        Assert.Equal(new[] { 40, 60, 90 }, rewards.Levels);
    }

    [Fact]
    public void AxisRotatorTurnsByAxisTimesSmoothPerSecond()
    {
        var rotator = new GameObject("Propeller").AddComponent<AxisRotator>();
        rotator.Axis = new Vector3(0f, 45f, 0f);
        rotator.smooth = 2f;

        Engine.Run(0.5f);

        // 45 × 2 × 0.5 s gives 45 degrees about y, with a degree of slack for frame stepping.
        Assert.InRange(rotator.transform.eulerAngles.y, 44f, 46f);
    }

    [Fact]
    public void DestroyRemovesItsObjectAfterItsTime()
    {
        var go = new GameObject("Smoke");
        go.AddComponent<Destroy>().time = 1f;

        // The object still exists at 0.9 s and is gone by 1.1 s; Unity's overloaded null
        // comparison detects the destroyed object.
        Engine.Run(0.9f);
        Assert.True(go != null);
        Engine.Run(0.2f);
        Assert.True(go == null);
    }
}
