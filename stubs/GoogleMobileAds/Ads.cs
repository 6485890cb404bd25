// Stand-in for the mobile ads SDK (not the SDK itself): no ad is fetched or shown. LoadAd loads at
// once, Show opens and closes the ad and uses it up, and each step is logged through Debug.Log. An
// interstitial is one-time-use, as in the SDK: once shown it loads no other ad.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class Ad
    {
        bool loaded, usedUp;
        protected bool oneTimeUse;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            if (usedUp)
            {
                Debug.Log(GetType().Name + " used up: not loaded");
                return;
            }
            loaded = true;
            Debug.Log(GetType().Name + " loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Debug.Log(GetType().Name + " shown");
            loaded = false;
            usedUp = oneTimeUse;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Hide() => Debug.Log(GetType().Name + " hidden");
        public void Destroy() => Debug.Log(GetType().Name + " destroyed");
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { oneTimeUse = true; }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public void LoadAd(AdRequest request, string adUnitId) => LoadAd(request);
    }
}
