/*
 * Drives the single shared rewarded-video ad of the Google Mobile Ads API. Start takes the shared
 * instance, attaches handlers and loads the first ad after half of LoadTime seconds. The same
 * instance is reused, so closing only restores game time and schedules the next load after the
 * full LoadTime. Opening an ad freezes game time. Callers can check GetRewardedBaseAdIsLoaded
 * first, because ShowRewardBaseAd silently does nothing without a loaded ad or a network.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public class RewardBasedVideoAdScript : MonoBehaviour
{
    private RewardBasedVideoAd rewardBaseVideoAd;
    private string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

    [SerializeField]
    int LoadTime = 60;
    void Start()
    {


            rewardBaseVideoAd = RewardBasedVideoAd.Instance;
            rewardBaseVideoAd.OnAdClosed += RewardBaseVideoAd_OnAdClosed;
            rewardBaseVideoAd.OnAdFailedToLoad += RewardBaseVideoAd_OnAdFailedToLoad;
            rewardBaseVideoAd.OnAdOpening += RewardBaseVideoAd_OnAdOpening;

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
        LoadRewardBasedAd();
    }
    void LoadRewardBasedAd()
    {
        if (CheckNetworkConnection() == false)
        {
            return;
        }
        // The unit id goes with each request, since the shared instance is obtained without one.
        rewardBaseVideoAd.LoadAd(new AdRequest.Builder().Build(), adUnitId);
    }
    public void ShowRewardBaseAd()
    {
        if (rewardBaseVideoAd.IsLoaded() == false || CheckNetworkConnection() == false)
        {
            return;

        }
        rewardBaseVideoAd.Show();
    }
    public bool GetRewardedBaseAdIsLoaded()
    {
        return rewardBaseVideoAd.IsLoaded();
    }


    // The ad is one shared instance: a destroyed script (the scene reloaded) takes its handlers off it.
    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdClosed -= RewardBaseVideoAd_OnAdClosed;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= RewardBaseVideoAd_OnAdFailedToLoad;
        RewardBasedVideoAd.Instance.OnAdOpening -= RewardBaseVideoAd_OnAdOpening;
    }

    private void RewardBaseVideoAd_OnAdOpening(object sender, EventArgs e)
    {
        Time.timeScale = 0;
    }

    private void RewardBaseVideoAd_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {

        // Retries at once; if the network is unreachable, no retry is queued.
        LoadRewardBasedAd();

    }

    private void RewardBaseVideoAd_OnAdClosed(object sender, EventArgs e)
    {
        // This must come before the delay starts, because WaitForSeconds counts scaled time and
        // would stall at timeScale 0.
        Time.timeScale = 1;
        StartCoroutine(AdLoadTime(LoadTime ));

    }
}
