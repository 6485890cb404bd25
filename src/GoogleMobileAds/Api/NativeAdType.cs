namespace GoogleMobileAds.Api
{
    // The native ad types.
    public enum NativeAdType
    {
        /// <summary>
        /// The only value, and therefore also the enum's default.
        /// </summary>
        CustomTemplate
    }
}
