// Stand-in for GoogleMobileAds.Api.AdSize: the named banner sizes and a custom width x height, told apart by identity only.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();
        public static readonly AdSize IABBanner = new AdSize();
        public static readonly AdSize Leaderboard = new AdSize();
        public static readonly AdSize SmartBanner = new AdSize();

        AdSize() { }
        public AdSize(int width, int height) { }
    }
}
