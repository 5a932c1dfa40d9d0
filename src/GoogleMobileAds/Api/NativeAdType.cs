namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types supported by the SDK.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad type that can be fully customized in the UI.
        /// </summary>
        CustomTemplate,
    }
}
