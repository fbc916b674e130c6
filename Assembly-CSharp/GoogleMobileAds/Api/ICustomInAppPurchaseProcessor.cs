namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Inteface for processing in app purchases related to
    /// <see href="https://developers.google.com/ad-manager/mobile-ads-sdk/android/native/in-app-purchase">
    /// Custom Native In-App Purchase V2
    /// </see>
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase is redeemed in a custom native ad.
        /// </summary>
        /// <param name="purchase">Custom in app purchase interface.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
