namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for a completed URL in app purchase triggered request. This corresponds to the
    /// Android <c>com.google.android.ads.reward.purchase.InAppPurchaseResult</c>. This will
    /// be deprecated in a future version.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID of the in app purchase request. This corresponds to the SKU in
        /// Android. You should consume this product after processing.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Informs the server that the in-app purchase was processed.
        /// You should always call this method regardless of whether the purchase was successful.
        /// </summary>
        void FinishPurchase();
    }
}
