namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IMobileAdsClient defines a client interface intended to mirror the Google Mobile Ads Unity
    /// plugin API.
    /// </summary>
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        /// <summary>
        /// Expects a volume from 0 (silent) to 1 (full), as Google Mobile Ads defines.
        /// </summary>
        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        void SetiOSAppPauseOnBackground(bool pause);
    }
}
