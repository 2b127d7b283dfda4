using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Shows the banner and the rewarded video whose reward gives the extra life.
/// </summary>
public class admob : MonoBehaviour
{
    public string bannerId = "banner";
    public string rewardedVideoId = "rewarded-video";

    BannerView bannerView;

    public void RequestBanner()
    {
        bannerView = new BannerView(bannerId, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest());
    }

    public void RequestRewardBasedVideo()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded += HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.LoadAd(new AdRequest(), rewardedVideoId);
    }

    public void ShowRewardBasedVideo()
    {
        if (RewardBasedVideoAd.Instance.IsLoaded())
        {
            RewardBasedVideoAd.Instance.Show();
        }
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // GameController revives the boat on the next frame.
        GameController.viuVideo = true;
    }
}
