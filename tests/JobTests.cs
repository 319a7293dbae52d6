/*
 * Drives Host through command strings and checks its printed state line: which way the wrench
 * turns, its snapping and jumping onto screws, and the sensor's handling of balls. Each test
 * builds its own Host. Engine state is static and shared, so the tests run one at a time.
 */
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

// Input, PlayerPrefs and the scene loaded are static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // runs the start's commands; returns what the last one printed
    static string Play(Host host, params string[] commands) => commands.Aggregate("", (_, command) => host.Run(command));

    [Fact]
    public void WrenchTurnsClockwiseOnTheRightAndCounterClockwiseOnTheLeft()
    {
        Host host = new Host(null);
        // 900 is right of the middle of the 1080-wide screen, and 100 is left of it.
        Assert.StartsWith("wrench 335 ", Play(host, "press 900", "frames 10"));
        Assert.True(host.wrench.downSnapMode);
        Assert.StartsWith("wrench 75 ", Play(host, "press 100", "frames 40"));
        Assert.True(host.wrench.rightSnapMode);
    }

    [Fact]
    public void ReleasedOverAScrewTheWrenchSnapsJumpsOntoItAndBack()
    {
        Host host = new Host(null);
        // After release over the screw at (0, 8) and 60 frames, the wrench ends up on the screw
        // with its pivot down.
        Assert.StartsWith("wrench 360 snap 360 screw no pivot down at (0, 8, 0) holder (0, 4, 0) ",
            Play(host, "press 900", "frames 10", "enter screws 0 8", "release", "frames 60"));
        Assert.StartsWith("wrench 90 snap 90 screw no pivot up at (0, 0, 0) holder (0, 0, 0) ",
            Play(host, "enter screws 0 0", "press 100", "frames 20", "release", "frames 60"));
    }

    [Fact]
    public void WithNoScrewToJumpOntoTheWrenchStaysWhereItIs()
    {
        // a screw left, then one at the wrench's own position
        Assert.StartsWith("wrench 335 snap 335 screw no pivot up at (0, 0, 0) holder (0, 0, 0) ",
            Play(new Host(null), "enter screws 0 8", "exit screws 0 8", "enter screws 0 0", "press 900", "frames 10", "release", "frames 60"));
    }

    [Fact]
    public void OverAScrewTheWrenchSnapsToTheQuarterTurnOfItsQuarter()
    {
        Host host = new Host(null);
        host.Run("enter screws 0 8");
        // Each pair is a starting angle and the quarter-turn it must snap to after one pressed
        // frame and one released frame: 340 gives 360, and 20 gives 0.
        foreach ((float angle, int snap) in new[] { (100f, 90), (200f, 180), (300f, 270), (340f, 360), (20f, 0) })
        {
            host.wrench.targetRotation.z = angle;
            Assert.Contains($" snap {snap} ", Play(host, "press 540", "frames 1", "release", "frames 1"));
        }
    }

    [Fact]
    public void ASpareBallFailsTheSavedLevelAndAnyOtherTagIsIgnored()
    {
        // The loaded scene is static, so an earlier test's value is cleared first.
        SceneManager.loadedScene = null;
        Host host = new Host(7);
        Assert.EndsWith(" ball no scene none", host.Run("enter screws 0 0"));
        // All three ball tags must log level_failed with the saved level 7 and load scene 7.
        foreach (string ball in new[] { "ball1", "ball2", "ball3" })
        {
            string printed = host.Run($"enter {ball} 0 0");
            Assert.StartsWith("facebook event level_failed [level, 7]\n", printed);
            Assert.EndsWith(" ball caught scene 7", printed);
        }
    }
}
