namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Abstraction over AdLoader to support mocks.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// LoadAd returns void, so the outcome arrives only through these two events.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad.
        void LoadAd(AdRequest request);
    }
}
