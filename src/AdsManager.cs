/*
 * Keeps one ad controller alive across scenes and runs Google Mobile Ads banners, interstitials
 * and rewarded videos, plus Unity Ads videos, through it. Awake makes the first instance the
 * static singleton and removes any later copy. Start then initializes the Google SDK, creates a
 * hidden banner, initializes Unity Ads, preloads an interstitial and caches the shared
 * rewarded-video object. The banner methods swap the static banner for one at a new size and
 * position. The show methods play a loaded ad and request the next one straight away. A failed
 * interstitial load is retried only while the device reports a reachable network, and a failed
 * rewarded load is retried every time.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Shared by every banner method: each one calls Hide on the current view before replacing it,
    /// so Banner_Default must have set it before any other banner call.
    /// </summary>
    private static BannerView bannerView;
    /// <summary>
    /// Each Load_Interstitial call replaces this with a new object, and show_interstatial checks
    /// only the current one.
    /// </summary>
    private static InterstitialAd interstitial;

    /// <summary>
    /// Cached in Start from the SDK singleton; Load_RewardBasedVideo, Show_Rewarded_Video and
    /// is_reward_loaded all dereference it, so they must run after Start.
    /// </summary>
    public static RewardBasedVideoAd rewardBasedVideo;
    public static AdsManager instance;

    /// <summary>
    /// Makes sure repeated load calls, including the retry after a failed load, attach each
    /// rewarded handler only once.
    /// </summary>
    private bool rewardHandlersAdded = false;

    void Awake()
    {
        // A second AdsManager that arrives with a later scene finds instance already set and
        // removes its whole GameObject, so only the first one's Start does the ad setup.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {

        MobileAds.Initialize(ElneRexAds.app_id);
   
        // Creates the first banner; every Banner_ position method calls Hide on it, so this call
        // has to come before any of them.
        Banner_Default();
        Advertisement.Initialize(ElneRexAds.unity_ad_id);
        Load_Interstitial();
        rewardBasedVideo = RewardBasedVideoAd.Instance;
    }
   public void Banner_Top_Smart()
    {
        // The old banner is hidden and its reference is replaced; the new banner gets the chosen
        // size and position and is loaded with a child-directed request, the same tag every
        // request in this class carries.
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
        
       
     
        
        bannerView.LoadAd(request);

    }
    public void Banner_Bottom_Smart()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();



        bannerView.LoadAd(request);

    }
    public void Banner_Top_Left()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.TopLeft);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();



        bannerView.LoadAd(request);
        
    }
    public void Banner_Top_Right()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.TopRight);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();



        bannerView.LoadAd(request);

    }
    public void Banner_Top_Center()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();



        bannerView.LoadAd(request);

    }
    public void Banner_Bottom_Left()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.BottomLeft);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();



        bannerView.LoadAd(request);

    }
    public void Banner_Bottom_Center()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
        
        bannerView.LoadAd(request);

    }
    public void Banner_Bottom_Right()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.BottomRight);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();



        bannerView.LoadAd(request);

    }
    public void Hide_Banner()
    {
        bannerView.Hide();
    }


    /// <summary>
    /// Loads a standard top-left banner and hides it at once, so the other banner methods have a
    /// view to hide.
    /// </summary>
    public void Banner_Default()
    {
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.TopLeft);
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
        
        
        bannerView.LoadAd(request);
        bannerView.Hide();
    }


    public void Load_Interstitial()
    {
        // Each load builds a fresh InterstitialAd, so the five handlers go onto the new object
        // rather than piling up on one.
        interstitial = new InterstitialAd(ElneRexAds.interstatial_id);
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
        interstitial.LoadAd(request);
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);

        // With no network the chain of retries stops here, and nothing loads again until
        // Load_Interstitial is called.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Debug.Log("Internet connected");

            Load_Interstitial();
        }
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        print("HandleAdLeavingApplication event received");


    }

    public void show_interstatial()
    {
       
        // Does nothing when no ad is loaded; after a show, the next interstitial is requested at
        // once so a later call has one ready.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            Load_Interstitial();
        }

    }


    public void Load_RewardBasedVideo()
    {

        AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
        // The load request goes out on every call, but the handlers below are attached only on the
        // first call.
        rewardBasedVideo.LoadAd(request, ElneRexAds.rewarded_id);

        if (rewardHandlersAdded)
        {
            return;
        }
        rewardHandlersAdded = true;

        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);

        // Retries immediately on every failure, with no reachability check and no limit.
        Load_RewardBasedVideo();

    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// No reward is granted here; the type and amount are only printed.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }



    public void Show_Rewarded_Video()
    {

        // Shows only a loaded video and then requests the next one; when nothing is loaded the
        // call does nothing.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            Load_RewardBasedVideo();
        }

    }

    public bool is_reward_loaded()
    {

        if (rewardBasedVideo.IsLoaded())
        {
            return true;
        }
        return false;
    }

    public void Show_Unity_Video_Ad()
    {
        // Plays the default Unity Ads placement when it is ready; no result callback is passed, so
        // the outcome is not seen here.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }
}
