namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for a custom in app purchase. This interface provides access to the
    /// custom in-app purchase data primarily through <see href="https://developers.google.com/ad-manager/mobile-ads-sdk/android/native/in-app-purchase">
    /// NativeCustomTemplateAds</see>.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID of the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records that an in-app purchase item has been reflected in the app with the resolution
        /// supplied.
        /// </summary>
        /// <param name="resolution">The kind of error.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
