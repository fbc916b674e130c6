/*
 * Contract for a platform banner. CreateBannerView sets up a view for an ad unit, size and
 * position, and LoadAd fills it with a request. Show, hide and destroy manage the view, while the
 * five events report loading, failure, opening, closing and leaving the application.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Developers should never need to interact directly with
    /// IBannerClient. This interface defines the events a
    /// MonoBehavior must expose to display banner ads in Unity.
    /// </summary>
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
