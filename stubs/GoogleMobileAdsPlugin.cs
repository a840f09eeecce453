// Stand-in for the Google Mobile Ads Unity plug-in: no ad network and no earnings. It keeps what it
// was asked and prints an interstitial when a requested one is shown.
using System;

public static class GoogleMobileAdsPlugin
{
    public enum AdSize { Banner }

    public static string bannerId, interstitialId;
    public static bool bannerHidden, interstitialRequested;

    public static void CreateBannerView(string publisherId, AdSize adSize, bool positionAtTop)
    {
        bannerId = publisherId;
        bannerHidden = false;
    }

    public static void RequestBannerAd(bool isTesting) { }
    public static void HideBannerView() => bannerHidden = true;
    public static void CreateInterstitial(string publisherId) => interstitialId = publisherId;
    public static void RequestInterstitial(bool isTesting) => interstitialRequested = true;

    public static void ShowInterstitial()
    {
        if (!interstitialRequested) return;
        Console.WriteLine("intersticial " + interstitialId);
        interstitialRequested = false;
    }
}
