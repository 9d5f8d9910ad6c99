/*
 * Wraps a Google Mobile Ads interstitial and banner, plus Unity Advertisements, behind static
 * calls. The Initialize methods must run before the load, show or hide calls, because those calls
 * act directly on the stored ad objects.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
public static class AdManger  {
    private static InterstitialAd fullAds;
    public static BannerView banner;
    public static void InitializeFullAds(string id) {
        fullAds = new InterstitialAd(id);
    }
    public static void InitializBanner(string id) {
        banner = new BannerView(id, AdSize.Banner, AdPosition.Top);
    }
    public static void loadFullAds() {
        AdRequest request = new AdRequest.Builder().Build();
        fullAds.LoadAd(request);
    }
    public static void loadBanner() {
        AdRequest request = new AdRequest.Builder().Build();
        banner.LoadAd(request);
    }
    public static void showFullads() {
        fullAds.Show();
    }
    public static void showBanner() {
        banner.Show();
    }
    public static void HideBanner() {
        banner.Hide();
    }
    public static void UnityAd() {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
    }
    public static void UnityAdShow() {
        // Nothing is shown until Advertisement has been initialized.
        if (Advertisement.isInitialized) {
            if (Advertisement.IsReady()) {
                Advertisement.Show();
            }
            else {
                // When no Unity ad is ready, the interstitial is shown instead, and a new one is
                // requested right after.
                showFullads();
                loadFullAds();
               
            }
        }
    }

   
}
