namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Possible values for declaring another person's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Use if gender is unknown or unspecified.
        /// </summary>
        Unknown,

        /// <summary>
        /// Specifies a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Specifies a female gender.
        /// </summary>
        Female
    }
}
