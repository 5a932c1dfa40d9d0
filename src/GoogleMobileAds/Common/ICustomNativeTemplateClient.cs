using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
  /// <summary>
  /// Client interface for a custom native template ad.
  /// </summary>
  public interface ICustomNativeTemplateClient
  {
    /// <summary>
    /// Returns the template id of the ad.
    /// </summary>
    string GetTemplateId();

    /// <summary>
    /// Returns the image bytes for the given asset key.
    /// </summary>
    byte[] GetImageByteArray(string key);

    /// <summary>
    /// Returns the names of the assets the ad holds.
    /// </summary>
    List<string> GetAvailableAssetNames();

    /// <summary>
    /// Returns the text for the given asset key.
    /// </summary>
    string GetText(string key);

    /// <summary>
    /// Reports a click on the given asset.
    /// </summary>
    void PerformClick(string assetName);

    /// <summary>
    /// Reports an impression of the ad.
    /// </summary>
    void RecordImpression();
  }
}
