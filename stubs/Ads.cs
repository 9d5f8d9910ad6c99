// Stand-ins for the ad networks' Unity plug-ins (Google Mobile Ads, Unity Ads, AdColony), which are
// not rebuilt here: they show nothing and print one line for each ad shown or hidden, keeping only
// the state that the calls imply.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top }

    /// <summary>Shows what LoadAd loaded since the last Show.</summary>
    public class InterstitialAd
    {
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;

        public void Show()
        {
            Console.WriteLine(loaded ? "AdMob interstitial shown" : "AdMob interstitial: nothing loaded");
            loaded = false;
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { }
        public void Show() => Console.WriteLine("AdMob banner shown");
        public void Hide() => Console.WriteLine("AdMob banner hidden");
        public void Destroy() => Console.WriteLine("AdMob banner destroyed");
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Initialize makes one video ready; Show uses it up.</summary>
    public static class Advertisement
    {
        static int ready;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode = false)
        {
            isInitialized = true;
            ready = 1;
        }

        public static bool IsReady() => ready > 0;

        public static void Show()
        {
            Console.WriteLine(ready > 0 ? "Unity Ads video shown" : "Unity Ads: no video ready");
            ready = Math.Max(ready - 1, 0);
        }
    }
}

/// <summary>A zone has a video once Configure names it.</summary>
public static class AdColony
{
    static readonly List<string> zones = new List<string>();
    public static void Configure(string appVersion, string appId, params string[] zoneIds) => zones.AddRange(zoneIds);
    public static bool IsVideoAvailable(string zoneId) => zones.Contains(zoneId);
    public static void ShowVideoAd(string zoneId) => Console.WriteLine("AdColony video shown in zone " + zoneId);
}
