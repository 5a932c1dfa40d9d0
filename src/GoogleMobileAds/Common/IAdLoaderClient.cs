using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  /// <summary>
  /// IAdLoaderClient defines a client interface intended to become the basis for an eventual
  /// native builder.
  /// </summary>
  public interface IAdLoaderClient
  {
    /// <summary>
    /// Called when the native ad fails to load.
    /// </summary>
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    /// <summary>
    /// Called when the custom native template ad is loaded.
    /// </summary>
    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    /// <summary>
    /// Loads an ad.
    /// </summary>
    void LoadAd(AdRequest request);
  }
}
