/*
 * Clicks the adtest scene's buttons and checks that each ad network shows only what its set-up
 * call readied.
 */
using Xunit;
using static Player;

public class AdTestSceneTests
{
    [Fact]
    public void AdColonyPlaysOnlyOnceConfigured()
    {
        // s[1] is the load, so s[2] answers the first show and s[4] the show after configuring;
        // [..^1] drops the status line.
        var s = InMenu("load adtest", "AdColonyShow", "AdColonyIntitialize", "AdColonyShow");
        Assert.Equal("Video Not Available", s[2][0]);
        Assert.Equal(new[] { "Play AdColony Video", "AdColony video shown in zone YOUR_ADCOLONY_ZONE_ID" }, s[4][..^1]);
    }

    [Fact]
    public void UnityShowUsesUpTheVideoThatInitializeReadies()
    {
        var s = InMenu("load adtest", "UnityShow", "UnityShow", "Unityinitialize", "UnityShow");
        Assert.Equal(new[] { "Unity Ads video shown", "Unity Ads: no video ready", "Unity Ads video shown" }, new[] { s[2][0], s[3][0], s[5][0] });
    }

    [Fact]
    public void AdMobShowsWhatWasRequested()
    {
        // The interstitial is shown twice after one request: only the first show finds an ad.
        var s = InMenu("load adtest", "AdmobBannerRequest", "AdmobBannerShow", "AdmobInterstitialRequest", "AdmobInterstitialShow", "AdmobInterstitialShow");
        Assert.Equal(new[] { "AdMob banner shown", "AdMob interstitial shown", "AdMob interstitial: nothing loaded" }, new[] { s[3][0], s[5][0], s[6][0] });
    }
}
