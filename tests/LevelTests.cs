/*
 * Plays levels through typed commands and checks each status line: the chosen level and bus, which
 * crashes fail, the delayed finish and unlock, retry and next level, pause holding game time,
 * steering and free mode.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Player;

public class LevelTests
{
    /// <summary>As InMenu, once level 2 is up with bus 1: [0] is that level's start.</summary>
    static List<string[]> InLevel(params string[] lines)
    {
        var steps = InMenu(new[] { "Play", "btnCareerMode", "nextBus", "btnBusSelected", "levelSelection 2" }.Concat(lines).ToArray());
        // InMenu's [0] is the menu and [1] to [5] these set-up clicks, so dropping five puts the
        // levelSelection step, where level 2 starts, at [0].
        steps.RemoveRange(0, 5);
        return steps;
    }

    [Fact]
    public void LevelStartsWithTheChosenBusAndLevelAndSoundOn()
    {
        var s = InMenu("Sound", "nextBus", "btnBusSelected", "levelSelection 2");
        Assert.Contains("map follows Bus1", s[4]);
        Assert.Contains("AdMob banner hidden", s[4]);
        Assert.Equal("Skyline | Hud | volume 1 | time 1 | map on | Level2 | Bus1 accelerometer False wheel False frozen False", s[4][^1]);
    }

    [Fact]
    public void OnlyATrafficCarOrGameOverCrashFailsTheLevel()
    {
        var s = InLevel("crash Tree", "crash GameOver");
        // A Tree crash leaves its step with only the level's unchanged status line.
        Assert.Equal(new[] { s[0][^1] }, s[1]);
        Assert.Equal(new[] { "AdMob banner shown", "AdMob interstitial shown",
            "Skyline | Failed,Fade | volume 0 | time 1 | map off | Level2 | Bus1 accelerometer False wheel False frozen True" }, s[2]);
    }

    [Fact]
    public void FinishCompletesTheLevelASecondLaterAndUnlocksTheNext()
    {
        // Frames last 0.02 s: finish and its ten frames reach 0.2 s, frames 30 makes 0.8 s, still
        // Hud at s[2], and frames 20 makes 1.2 s, past one second, so s[3] shows Complete.
        var s = InLevel("finish", "frames 30", "frames 20", "gotoHome");
        Assert.Equal("Animation plays on Bus1", s[1][0]);
        Assert.StartsWith("Skyline | Hud | volume 0 | time 1 | map on | Level2 | Bus1 accelerometer False wheel False frozen True", s[2][^1]);
        Assert.Equal("level Saved", s[3][0]);
        Assert.StartsWith("Skyline | Complete,Fade | volume 0 | time 1 | map off", s[3][^1]);
        // Back in the menu, only the locks over levels 4 and 5 remain.
        Assert.Equal("4,5", s[4].Get("locked"));
    }

    [Fact]
    public void NextLevelAndRetryReloadAndOnlyTheNewSceneAnswers()
    {
        var s = InLevel("pause", "Retry", "NextLevel", "crash TrafficCar", "NextLevel", "NextLevel", "NextLevel");
        Assert.StartsWith("Skyline | Hud | volume 1 | time 1 | map on | Level2 |", s[2][^1]);
        Assert.StartsWith("Skyline | Hud | volume 1 | time 1 | map on | Level3 |", s[3][^1]);
        Assert.Equal(new[] { "AdMob banner shown", "AdMob interstitial shown" }, s[4][..^1]);
        // Part 5 of the status line is the active level: next level from 5 wraps to 1.
        Assert.Equal(new[] { "Level4", "Level5", "Level1" }, s.Skip(5).Select(step => step.Get(5)));
    }

    [Fact]
    public void PauseStopsTheFinishsSecondUntilResume()
    {
        // At time scale 0 no game time passes, so 100 frames do not finish the level; after resume
        // its ten frames and 50 more pass a second, so s[5] shows Complete.
        var s = InLevel("pause", "finish", "frames 100", "resume", "frames 50");
        Assert.StartsWith("Skyline | Pause,Fade | volume 0 | time 0 | map off", s[1][^1]);
        Assert.StartsWith("Skyline | Pause,Fade | volume 0 | time 0 | map off", s[3][^1]);
        Assert.StartsWith("Skyline | Hud | volume 1 | time 1 | map on", s[4][^1]);
        Assert.StartsWith("Skyline | Complete,Fade |", s[5][^1]);
    }

    [Fact]
    public void ChangeControllerSetsTheSteeringOfTheActiveBus()
    {
        // 7 leaves the previous steering; the part read is cut at " frozen", for example "True
        // wheel False".
        var s = InLevel("changeController 2", "changeController 3", "changeController 7", "changeController 1");
        Assert.Equal(new[] { "True wheel False", "False wheel True", "False wheel True", "False wheel False" },
            s.Skip(1).Select(step => step.Get("Bus1 accelerometer").Split(" frozen")[0]));
    }

    [Fact]
    public void GotoHomeFromPauseRunsTimeAgain()
    {
        var s = InLevel("pause", "gotoHome");
        Assert.StartsWith("mainScene | Start,btnSound,btnAds | volume 1 | time 1", s[2][^1]);
    }

    [Fact]
    public void FreeModeStartsWithBusZeroAndPlays()
    {
        var s = InMenu("btnFreeMode", "pause", "resume", "crash TrafficCar", "gotoHome");
        Assert.Equal("freeMode | Hud | volume 1 | time 1 | map on | Bus0 accelerometer False wheel False frozen False", s[1][^1]);
        Assert.StartsWith("freeMode | Pause,Fade | volume 0 | time 0 | map off", s[2][^1]);
        Assert.StartsWith("freeMode | Hud | volume 1 | time 1 | map on", s[3][^1]);
        Assert.StartsWith("freeMode | Failed,Fade | volume 0 | time 1 | map off", s[4][^1]);
        Assert.StartsWith("mainScene | Start,", s[5][^1]);
    }
}
