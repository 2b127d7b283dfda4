// A plain stand-in of the Google Mobile Ads plug-in (an ad service is not rebuilt): no ad is
// fetched or drawn; every load succeeds, and showing a loaded rewarded video pays its reward at once.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public enum AdPosition { Bottom }

    public class Reward : EventArgs { }

    public class BannerView
    {
        public BannerView(string adUnitId, AdPosition position) { }
        public void LoadAd(AdRequest request) { }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;
        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
