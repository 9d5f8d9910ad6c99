/*
 * Checks the menu through typed commands: boot behind the loading screen, panels and back, bus
 * choice with the camera easing between three points, sound across a reload, the exit question and
 * the ad, link and free-mode buttons. GameManagerTests calls GameManager directly, without the
 * game loop.
 */
using System.Linq;
using Xunit;
using static Player;

public class MenuTests
{
    [Fact]
    public void BootLoadsTheMenuBehindTheLoadingScreenAndIgnoresASwitchToIt()
    {
        // Play, not InMenu, so s[0] is what Main prints before any frame; frames 2 and 1 show
        // loading, then the menu. s[4] keeps the Mode panel from Play: switching to the scene
        // already shown changes nothing.
        var s = Play("frames 2", "frames 1", "Play", "Switch MainScene");
        Assert.Equal(new[] { "AdMob banner shown", "Boot | volume 1 | time 1" }, s[0]);
        Assert.Equal("loading", s[1].Get(1));
        Assert.Equal(new[] { "AdMob interstitial shown", "AdMob banner shown", "Unity Ads video shown" }, s[2][..^1]);
        Assert.StartsWith("MainScene | Start,btnSound,btnAds | volume 1 | time 1 | camera 0.00", s[2][^1]);
        Assert.Equal(new[] { "Mode,btnSound,btnAds" }, new[] { s[4].Get(1) });
    }

    [Fact]
    public void BackReturnsToTheStartPanelFromEachPanel()
    {
        var s = InMenu("Play", "btnBack", "Play", "btnCareerMode", "btnBack", "Play", "btnCareerMode", "btnBusSelected", "btnBack");
        Assert.Equal(new[] { "Mode", "Start", "Mode", "Bus", "Start", "Mode", "Bus", "Level", "Start" },
            s.Skip(1).Select(step => step.Get(1).Split(',')[0]));
    }

    [Fact]
    public void BusChoiceWrapsBothWaysAndTheCameraEasesToItsPoint()
    {
        var s = InMenu("Play", "btnCareerMode", "nextBus", "nextBus", "frames 1000", "nextBus", "frames 1000",
            "previousBus", "frames 1000", "previousBus", "frames 1000", "btnBusSelected");
        // One nextBus and ten frames leave the camera partway to x 10; the second nextBus reaches
        // 20, the third wraps to 0, and previousBus wraps back to 20, then 10.
        Assert.InRange(float.Parse(s[3].Get("camera")), 0.1f, 9.9f);
        Assert.Equal(new[] { "20.00", "0.00", "20.00", "10.00" }, new[] { 5, 7, 9, 11 }.Select(i => s[i].Get("camera")));
        Assert.StartsWith("Level,", s[12].Get(1));
    }

    [Fact]
    public void LevelSelectionShowsTheInterstitialAndSwitchesToSkyline()
    {
        var s = InMenu("levelSelection 2");
        Assert.Equal("AdMob interstitial shown", s[1][0]);
        Assert.StartsWith("Skyline |", s[1][^1]);
    }

    [Fact]
    public void SoundFlipsAndTheMenuStartsWithTheStoredSetting()
    {
        var s = InMenu("Sound", "Switch mainScene", "Sound");
        // Pairs are volume and sound sprite per step: Sound turns both off, the reload keeps them,
        // Sound again turns them on.
        Assert.Equal(new[] { "0", "off", "0", "off", "1", "on" }, s.Skip(1).SelectMany(step => new[] { step.Get("volume"), step.Get("sound") }));
        Assert.StartsWith("mainScene |", s[2][^1]);
    }

    [Fact]
    public void EscapeAsksToExitAndYesQuits()
    {
        // yes quits the process, so its step holds only "Quit", the last Play never runs, and
        // there are five steps.
        var s = InMenu("Play", "key Escape", "No", "yes", "Play");
        Assert.Equal(new[] { "ExitPnl,btnSound,btnAds", "Start,btnSound,btnAds" }, new[] { s[2].Get(1), s[3].Get(1) });
        Assert.Equal(new[] { "Quit" }, s[4]);
        Assert.Equal(5, s.Count);
    }

    [Fact]
    public void AdsUrlAndFreeModeButtons()
    {
        // nothing matches no method, so it prints without a status line and its output joins the
        // btnFreeMode step, s[3].
        var s = InMenu("btnShowAds", "OpenUrl https://example.org", "nothing", "btnFreeMode");
        Assert.Equal(new[] { "AdMob interstitial shown", "Start,btnSound" }, new[] { s[1][0], s[1].Get(1) });
        Assert.Equal("OpenURL https://example.org", s[2][0]);
        Assert.Equal("No button calls nothing", s[3][0]);
        Assert.StartsWith("freeMode |", s[3][^1]);
    }
}

public class GameManagerTests
{
    readonly GameManager gm = GameManager.instance;

    [Fact]
    public void EachCallStoresItsValue()
    {
        gm.setFreeModeON();
        gm.SoundDisable();
        gm.selectedLevel(4);
        gm.setEnvoirnment(GameManager.envoirnomentState.night);
        Assert.Equal(new[] { 1, 4, 1 }, new[] { gm.getFreeModeON(), gm.getSelectedLevel(), gm.getEnvoidnment() });
        Assert.False(gm.soundState());
        gm.SoundEnable();
        Assert.True(gm.soundState());
    }

    [Fact]
    public void OnlyTheHighestCompletedLevelIsKept()
    {
        // Saving 2 after 3 keeps 3.
        gm.setCompleteLevel(3);
        gm.setCompleteLevel(2);
        Assert.Equal(3, gm.getLevelComplete());
    }

    [Fact]
    public void UnlockedAndSelectedBusAreKeptApartAndOnlyBusesBelowThreeUnlock()
    {
        gm.unlockBus(2);
        gm.unlockBus(3);
        gm.selectBus(0);
        Assert.Equal(2, gm.getUnLockBus());
        Assert.Equal(0, gm.getBus());
    }
}
