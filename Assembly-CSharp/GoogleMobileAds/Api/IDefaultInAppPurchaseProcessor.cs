namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Inteface for processing in app purchases via the URL configured for In-App Purchase.
    /// This corresponds to the Android
    /// <c>com.google.android.gms.ads.purchase.InAppPurchaseProcessor</c>.
    /// This will be deprecated in a future version.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        /// <remarks>Android public key. If you are monetizing your app with Google Play, To get the
        /// public key you need to upload an APK to Google Play Store,
        /// then in the Developer Console, select the "Services and APIs" for your app
        /// in Google Play.</remarks>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Called when an in-app purchase is redeemed using a URL configured for in-app purchase
        /// requests.
        /// </summary>
        /// <param name="result">The result of the in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether a product is valid.
        /// </summary>
        /// <returns><c>true</c> if is valid purchase the specified sku; otherwise, <c>false</c>.</returns>
        /// <param name="sku">The stock keeping unit ID of the in-app purchase request.</param>
        bool IsValidPurchase(string sku);
    }
}
