// Stand-in for GoogleMobileAds.Api.MobileAds: start-up settings, which change nothing here.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
        public static void SetiOSAppPauseOnBackground(bool pause) { }
    }
}
