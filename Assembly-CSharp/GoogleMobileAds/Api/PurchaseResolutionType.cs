namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the collection of all possible resolution types when rendering an app purchase
    /// via the use of a Custom In-App Purchase.
    /// <see href="https://developers.google.com/ad-manager/mobile-ads-sdk/android/native/in-app-purchase-v2"/>
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The client encountered an error and failed to fulfill the in-app purchase.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// The client successfully fulfilled the in-app purchase.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The user cancelled the in-app purchase.
        /// </summary>
        Cancelled = 2,

        /// <summary>
        /// The product ID is invalid.
        /// </summary>
        InvalidProduct = 3
    }
}
