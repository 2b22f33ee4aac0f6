// Stand-in for the Google Mobile Ads SDK (namespace GoogleMobileAds.Api): no network and nothing drawn.
// A load answers one second later, never inside LoadAd: filled when the request was made while the
// device was reachable, failed with a message otherwise. Showing a loaded ad prints an [ads] line,
// raises its events and uses the ad up.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("[ads] Google Mobile Ads initialized: " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            /// <summary>
            /// The flag is ignored in this stub and the built request carries nothing, whereas the
            /// real SDK records child-directed treatment in the request.
            /// </summary>
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;

            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner"), SmartBanner = new AdSize("SmartBanner");
        readonly string size;

        AdSize(string size) => this.size = size;

        public override string ToString() => size;
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public abstract class Ad
    {
        bool loading, loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // One request at a time per ad.
        protected void Request()
        {
            if (loading) return;
            loading = true;
            bool reachable = Application.internetReachability != NetworkReachability.NotReachable;
            Engine.Later(1, () =>
            {
                loading = false;
                loaded = reachable;
                if (reachable) Loaded();
                else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
            });
        }

        protected virtual void Loaded() => OnAdLoaded?.Invoke(this, EventArgs.Empty);

        public bool IsLoaded() => loaded;

        protected bool Open(string what)
        {
            if (!loaded) return false;
            loaded = false;
            Debug.Log("[ads] " + what);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            return true;
        }

        protected void Close() => OnAdClosed?.Invoke(this, EventArgs.Empty);
    }

    public class BannerView : Ad
    {
        readonly AdSize size;
        readonly AdPosition position;
        bool hidden, shown;

        /// <summary>
        /// The ad unit id is ignored in this stub, whereas the real SDK loads from that unit.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Request();

        // Shows at its position once filled, unless hidden first.
        protected override void Loaded()
        {
            base.Loaded();
            if (hidden) return;
            shown = true;
            Debug.Log("[ads] banner " + position + " " + size);
        }

        public void Hide()
        {
            hidden = true;
            if (shown) Debug.Log("[ads] banner " + position + " hidden");
            shown = false;
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => Request();

        public void Show()
        {
            // In this stub the interstitial closes as soon as it opens, whereas a real one stays
            // up until the user dismisses it.
            if (Open("interstitial")) Close();
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        static RewardBasedVideoAd() => Engine.Resetting += () => Instance = new RewardBasedVideoAd();

        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Request();

        public void Show()
        {
            if (!Open("rewarded video")) return;
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward is always type "reward" and amount 1 in this stub, whereas the real SDK
            // reports the reward set up for the ad unit.
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            Close();
        }
    }
}
