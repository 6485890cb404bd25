/*
 * Shows a top banner ad with the Google Mobile Ads API: Start builds it, attaches the load
 * handlers and requests an ad, and the public methods show, hide or destroy it. The loaded flag is
 * set and cleared only by the load callbacks, and it decides whether showing may happen. A failed
 * load requests again unless the network is unreachable, and then this script makes no further
 * request.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class BannerViewScript : MonoBehaviour
{
    private BannerView bannerView;
    private bool bannerViewIsLoaded;

    private string adUnitId = "YOUR_BANNER_AD_UNIT_ID";



    private void Start()
    {


            bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
            // Handlers are attached before the first request so that its outcome reaches them.
            bannerView.OnAdFailedToLoad += BannerView_OnAdFailedToLoad;
            bannerView.OnAdLoaded += BannerView_OnAdLoaded;
            LoadBannerView();

    }

    bool CheckNetworkConnection()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }

    void LoadBannerView()
    {
        if (CheckNetworkConnection() == false)
        {
            return;
        }
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowBannerView()
    {
        // A show needs both a loaded ad and a reachable network; if either is missing, the call
        // does nothing.
        if (bannerViewIsLoaded == false || CheckNetworkConnection() == false)
        {
            return;
        }
        bannerView.Show();

    }

    public void HideBannerView()
    {
        bannerView.Hide();

    }

    public void DestroyBannerView()
    {
        bannerView.Destroy();
    }


    private void BannerView_OnAdLoaded(object sender, EventArgs e)
    {
        bannerViewIsLoaded = true;
    }

    private void BannerView_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        bannerViewIsLoaded = false;
        LoadBannerView();
    }
}
