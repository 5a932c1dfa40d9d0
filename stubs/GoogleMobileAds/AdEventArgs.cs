// Stand-in for the Google Mobile Ads event arguments: Reward, AdFailedToLoadEventArgs, CustomNativeEventArgs (no fields are read).
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>Passed with OnAdRewarded; the game reads nothing from it.</summary>
    public class Reward : EventArgs { }

    /// <summary>Passed with an interstitial's OnAdFailedToLoad (a test's no fill); named by IAdLoaderClient (src/GoogleMobileAds/Common).</summary>
    public class AdFailedToLoadEventArgs : EventArgs { }

    /// <summary>Named by IAdLoaderClient (src/GoogleMobileAds/Common); never raised here.</summary>
    public class CustomNativeEventArgs : EventArgs { }
}
