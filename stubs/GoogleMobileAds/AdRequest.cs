// Stand-in for GoogleMobileAds.Api.AdRequest: an empty request, built by AdRequest.Builder.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }
}
