// Stand-in for AdMob (GoogleMobileAds.Api): banners and interstitials that load at once, unless the host says the network has none.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddKeyword(string keyword) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show() => Console.WriteLine("[admob] banner shown");
        public void Hide() => Console.WriteLine("[admob] banner hidden");
    }

    public class InterstitialAd
    {
        public static bool noFill;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => loaded = !noFill;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;

        public void Show()
        {
            loaded = false;
            Console.WriteLine("[admob] interstitial shown");
        }
    }
}
