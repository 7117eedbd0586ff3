using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the rewarded video of a revive; a video watched to the end starts the level again.
/// </summary>
public class RewardAdsHandler : MonoBehaviour
{
    public static RewardAdsHandler Instance;
    public string placementId = "rewardedVideo";

    void Awake()
    {
        Instance = this;
    }

    public void ShowRewardedAd()
    {
        Advertisement.Show(placementId, HandleShowResult);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            StartCoroutine(UIManager.instance.waitForStartlevelAfterHitLifeButton());
        }
    }
}
