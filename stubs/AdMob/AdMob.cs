// Stand-in for the AdMob Android plugin: AdMobAndroid, AdMobAndroidAd, AdMobAdPlacement.
// No ads are shown; it records what was asked. An interstitial is ready from
// requestInterstital until displayInterstital; the banner's shown or hidden state is kept.
using System.Collections.Generic;

public enum AdMobAndroidAd { SMART_BANNER }

public enum AdMobAdPlacement { BOTTOM_LEFT }

public static class AdMobAndroid
{
    public static bool BannerCreated, BannerHidden, InterstitialReady;
    public static int InterstitialsShown;
    public static readonly List<string> InterstitialRequests = new List<string>();

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) => BannerCreated = true;
    public static void hideBanner(bool shouldHide) => BannerHidden = shouldHide;

    /// <summary>
    /// The ad is ready at once here; the real plugin loads it over the network first.
    /// </summary>
    public static void requestInterstital(string adUnitId)
    {
        InterstitialRequests.Add(adUnitId);
        InterstitialReady = true;
    }

    public static bool isInterstitalReady() => InterstitialReady;

    public static void displayInterstital()
    {
        if (!InterstitialReady) return;
        InterstitialReady = false;
        InterstitialsShown++;
    }

    // Forgets what was asked, for a fresh start.
    public static void Reset()
    {
        BannerCreated = BannerHidden = InterstitialReady = false;
        InterstitialsShown = 0;
        InterstitialRequests.Clear();
    }
}
