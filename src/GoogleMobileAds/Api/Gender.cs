namespace GoogleMobileAds.Api
{
    // Gender used for ad targeting.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, which is the default value of an unset Gender.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
