using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Shows the banner and the rewarded video whose reward gives the extra life.
/// </summary>
public class admob : MonoBehaviour
{
    public string bannerId = "banner";
    public string rewardedVideoId = "rewarded-video";

    public void RequestBanner()
    {
        new BannerView(bannerId, AdPosition.Bottom).LoadAd(new AdRequest());
    }

    public void RequestRewardBasedVideo()
    {
        // The handler is static, so a new round's request does not add it twice.
        RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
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

    static void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // GameController revives the boat on the next frame.
        GameController.viuVideo = true;
    }
}
