/*
 * Shows the game's ads through GoogleMobileAds. One copy lives across scene loads and is reached
 * through _AdsController. The menu and the computer each have a top and a bottom banner, and one
 * interstitial is shown when a day, a speech, a workout or the escape ends.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsController : MonoBehaviour {

    public static AdsController _AdsController;

    public string MenuTopBannerId;
    public string MenuBottomBannerId;
    public string ComputerTopBannerId;
    public string ComputerBottomBannerId;
    public string InterstitialId;

    BannerView MenuTopBanner;
    BannerView MenuBottomBanner;
    BannerView ComputerTopBanner;
    BannerView ComputerBottomBanner;
    InterstitialAd Interstitial;

    void Awake()
    {
        // A menu loaded again brings a second copy, which leaves the first in charge.
        if (_AdsController != null)
        {
            Destroy(gameObject);
            return;
        }
        _AdsController = this;
        DontDestroyOnLoad(gameObject);
    }

    BannerView RequestBanner(BannerView old, string id, AdPosition position)
    {
        if (old != null)
        {
            old.Destroy();
        }
        BannerView banner = new BannerView(id, AdSize.Banner, position);
        banner.LoadAd(new AdRequest.Builder().Build());
        return banner;
    }

    public void RequestMenuBanners()
    {
        MenuTopBanner = RequestBanner(MenuTopBanner, MenuTopBannerId, AdPosition.Top);
        MenuBottomBanner = RequestBanner(MenuBottomBanner, MenuBottomBannerId, AdPosition.Bottom);
    }

    public void RequestComputerBanners()
    {
        ComputerTopBanner = RequestBanner(ComputerTopBanner, ComputerTopBannerId, AdPosition.Top);
        ComputerBottomBanner = RequestBanner(ComputerBottomBanner, ComputerBottomBannerId, AdPosition.Bottom);
    }

    public void ShowMenuBanners()
    {
        MenuTopBanner.Show();
        MenuBottomBanner.Show();
    }

    public void HideMenuBanners()
    {
        MenuTopBanner.Hide();
        MenuBottomBanner.Hide();
    }

    public void ShowComputerBanners()
    {
        ComputerTopBanner.Show();
        ComputerBottomBanner.Show();
    }

    public void HideComputerBanners()
    {
        ComputerTopBanner.Hide();
        ComputerBottomBanner.Hide();
    }

    // The cellphone's screen is small: only the bottom banner stays.
    public void Cellphone()
    {
        ComputerTopBanner.Hide();
    }

    public void RequestInterstitial()
    {
        if (Interstitial != null)
        {
            Interstitial.Destroy();
        }
        Interstitial = new InterstitialAd(InterstitialId);
        Interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (Interstitial.IsLoaded())
        {
            Interstitial.Show();
        }
        RequestInterstitial();
    }
}
