/*
 * Exposes public hooks for three ad networks, Unity Ads, AdColony and Google Mobile Ads, each with
 * methods that initialize or request an ad and then show it. Unity Ads is initialized on Start,
 * while AdColony needs AdColonyIntitialize to be called first. The AdMob show methods use the
 * banner and interstitial fields, so the matching request method must run before them.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class adtest : MonoBehaviour
    {
   
    BannerView banner;
    InterstitialAd interstitial;
    AdRequest request;


    // Use this for initialization
    void Start ()
    {
       Advertisement.Initialize("YOUR_UNITY_GAME_ID");
    }
    public void AdColonyIntitialize()
    {
       
        // Configure takes the app options string, then the app ID, then the zone IDs to use.
        AdColony.Configure(
         "version:1.0,store:google",
        "YOUR_ADCOLONY_APP_ID",
        "YOUR_ADCOLONY_ZONE_ID");

    }
   public void AdColonyShow(string zoneID)
    {

        zoneID = "YOUR_ADCOLONY_ZONE_ID";
        // Playback only starts when the zone reports a video ready; otherwise a log line is
        // written instead.
        if (AdColony.IsVideoAvailable(zoneID))
        {
            Debug.Log("Play AdColony Video");
            AdColony.ShowVideoAd(zoneID);
        }
        else
        {
            Debug.Log("Video Not Available");
        }
       
       
    }
    public void Unityinitialize()
    {


        Advertisement.Initialize("YOUR_UNITY_GAME_ID");
    }
    public void UnityShow()
    {

   

        Advertisement.Show();
    }

    public void AdmobBannerRequest()
    {
        RequestBanner();
    }
    public void AdmobInterstitialRequest()
    {
        RequestInterstitial();
    }
    public void AdmobBannerShow()
    {

        banner.Show();
    }
    public void AdmobInterstitialShow()
    {

        interstitial.Show();
    }
    void RequestBanner()
    {

        string id = "YOUR_ADMOB_BANNER_UNIT_ID";
        // Each request destroys the previous banner and creates a new top banner.
        if (banner != null) banner.Destroy();
        banner = new BannerView(id,AdSize.Banner,AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        banner.LoadAd(request);
        

    
    }
    void RequestInterstitial()
    {
        string id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        // Each request replaces the stored interstitial, so a later show uses the newest one.
        interstitial = new InterstitialAd(id);
        
        request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);


    }
}
