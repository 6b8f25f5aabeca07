// Stand-in for the GoogleMobileAds.Api ad service: banner, interstitial and request types that the
// scripts name. An ad-service stand-in: it shows nothing and nothing is ever loaded.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public void Show()
        {
        }

        public void Hide()
        {
        }
    }

    public class InterstitialAd
    {
        public bool IsLoaded() => false;

        public void Show()
        {
        }
    }
}
