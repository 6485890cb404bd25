/*
 * Loads and shows full-screen interstitial ads with the Google Mobile Ads API. Start creates the
 * ad, attaches its handlers and loads the first ad after half of LoadTime seconds. Opening an ad
 * freezes game time. Closing it restores time and swaps in a fresh ad, whose load is scheduled
 * after the full LoadTime. Failed loads are retried at once, and every load is skipped while the
 * network is unreachable.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public class InterstitialAdScript : MonoBehaviour
{
    private InterstitialAd interstitialAd;
    private string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    [SerializeField]
    int LoadTime = 60;
    private void Start()
    {
        interstitialAd = new InterstitialAd(adUnitId);


        interstitialAd.OnAdClosed += InterstitialAd_OnAdClosed;
        interstitialAd.OnAdFailedToLoad += InterstitialAd_OnAdFailedToLoad;
        interstitialAd.OnAdOpening += InterstitialAd_OnAdOpening;

        // With the default LoadTime of 60, the first load starts 30 seconds after Start; dividing
        // by 2f keeps the fraction for odd values, so 45 gives 22.5.
        StartCoroutine(AdLoadTime(LoadTime / 2f));
    }

    bool CheckNetworkConnection()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }
    IEnumerator AdLoadTime(float _time)
    {
        yield return new WaitForSeconds(_time);
        LoadinterstitialAd();
    }
    void LoadinterstitialAd()
    {
        if (CheckNetworkConnection() == false)
        {
            return;
        }

        interstitialAd.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowinterstitialAd()
    {

        if (interstitialAd.IsLoaded() == false || CheckNetworkConnection() == false)
        {
            return;
        }
        interstitialAd.Show();

    }

    public void DestroyinterstitialAd()
    {
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.Destroy();
        }
    }


    private void InterstitialAd_OnAdOpening(object sender, EventArgs e)
    {
        Time.timeScale = 0;
    }

    private void InterstitialAd_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        LoadinterstitialAd();

    }

    private void InterstitialAd_OnAdClosed(object sender, EventArgs e)
    {
        // Time is restored before the next delay is scheduled, because WaitForSeconds counts
        // scaled time and would never finish while timeScale is 0.
        Time.timeScale = 1;
        // An interstitial is one-time-use: the shown one is destroyed and a new one loads the next ad.
        interstitialAd.Destroy();
        // The replacement needs the same three handlers again, since they were attached only to
        // the old object.
        interstitialAd = new InterstitialAd(adUnitId);
        interstitialAd.OnAdClosed += InterstitialAd_OnAdClosed;
        interstitialAd.OnAdFailedToLoad += InterstitialAd_OnAdFailedToLoad;
        interstitialAd.OnAdOpening += InterstitialAd_OnAdOpening;
        StartCoroutine(AdLoadTime(LoadTime));

    }
}
