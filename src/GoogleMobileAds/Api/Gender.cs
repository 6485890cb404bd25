namespace GoogleMobileAds.Api
{
    // Gender of user for ad targeting.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is also the enum's default value.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
