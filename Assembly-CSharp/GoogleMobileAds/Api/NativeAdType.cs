namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the type of a native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad type that uses a combination of predefined and custom assets.
        /// </summary>
        CustomTemplate = 0
    }
}
