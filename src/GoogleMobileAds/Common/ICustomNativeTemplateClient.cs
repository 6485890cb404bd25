namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;
    using GoogleMobileAds.Api;

    // Abstraction over CustomNativeTemplateAd to support mocks.
    public interface ICustomNativeTemplateClient
    {
        // Gets the ID of the custom native template for this ad.
        string GetTemplateId();

        // Gets the image corresponding to the asset with the given key.
        // Returns null if the key is not a valid image asset or a valid string asset key.
        byte[] GetImageByteArray(string key);

        // Gets the list of all available String and Image assets.
        List<string> GetAvailableAssetNames();

        // Gets the string corresponding to the asset with the given key.
        // Returns null if the key is not a valid String asset.
        string GetText(string key);

        // Simulates a click on the asset with the given key.
        void PerformClick(string assetName);

        // Simulates a user impression on the ad.
        void RecordImpression();
    }
}
