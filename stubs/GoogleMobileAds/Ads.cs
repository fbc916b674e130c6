// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no network, each load fills, a
// loaded banner shows until hidden, and each change prints an "[ads] ..." line naming the ad unit.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        string unit;
        bool loaded, shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            unit = adUnitId;
            Debug.Log("[ads] " + unit + " banner created at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            // Loading completes at once and never fails, unlike the SDK, which loads
            // asynchronously and reports failure through an event.
            loaded = true;
            Debug.Log("[ads] " + unit + " banner loaded");
            Show();
        }

        public void Show()
        {
            if (!loaded || shown) return;
            shown = true;
            Debug.Log("[ads] " + unit + " banner shown");
        }

        public void Hide()
        {
            if (!shown) return;
            shown = false;
            Debug.Log("[ads] " + unit + " banner hidden");
        }

        public void Destroy()
        {
            loaded = shown = false;
            Debug.Log("[ads] " + unit + " banner destroyed");
        }
    }

    public class InterstitialAd
    {
        string unit;
        bool loaded;

        public InterstitialAd(string adUnitId) { unit = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("[ads] " + unit + " interstitial loaded");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Debug.Log("[ads] " + unit + " interstitial shown");
        }

        public void Destroy() => loaded = false;
    }
}
