/*
 * Contract for a platform ad loader: LoadAd takes a request, and results come back only through
 * the two events, one for a loaded custom native template ad and one for failure.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Developers should never need to interact directly with
    /// IAdLoaderClient. This interface defines the events a
    /// MonoBehavior must expose to load AdLoader requests.
    /// </summary>
    internal interface IAdLoaderClient
    {
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        void LoadAd(AdRequest request);
    }
}
