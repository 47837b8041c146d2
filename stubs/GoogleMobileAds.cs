// Stand-in for the Google Mobile Ads plugin: with no ad network, an ad prints what it does.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Ad
    {
        protected bool loaded;

        public bool IsLoaded() => loaded;
        public void Show() => Console.WriteLine("Ad: " + GetType().Name);
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) => Show();
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }

        /// <summary>
        /// Loading finishes at once in this stub, so IsLoaded is true right away; the plugin loads
        /// over the network.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = true;
        public void Destroy() => Console.WriteLine("Ad destroyed");
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public void LoadAd(AdRequest request, string adUnitId) => loaded = true;
    }
}
