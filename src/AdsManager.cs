/*
 * Keeps one ad manager alive across scene loads and shows Unity Ads videos through it. Rewarded
 * videos report back through callbacks, which find the controller of the scene that is loaded now
 * and pay the reward. ShowAds does nothing once DisableAds has stored 1 under the NoAds key.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance { get; private set; }

    string rewardedPlacement = "rewardedVideo";
    string videoPlacement = "video";
    string noAdsKey = "NoAds";

    void Awake()
    {
        // A later copy destroys its own object, so the first instance and its callbacks stay in
        // charge.
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public bool ShowAdsRewardMoney()
    {
        // It returns false when no rewarded video is ready, so the caller can handle the case
        // where there is no ad.
        if (!Advertisement.IsReady(rewardedPlacement)) return false;
        Advertisement.Show(rewardedPlacement, new ShowOptions { resultCallback = OnRewardMoney });
        return true;
    }

    public bool ShowAdsReward()
    {
        if (!Advertisement.IsReady(rewardedPlacement)) return false;
        Advertisement.Show(rewardedPlacement, new ShowOptions { resultCallback = OnReward });
        return true;
    }

    public void ShowAds(AdLocation location)
    {
        if (PlayerPrefs.GetInt(noAdsKey, 0) == 1 || !Advertisement.IsReady(videoPlacement)) return;
        Advertisement.Show(videoPlacement);
    }

    public void DisableAds()
    {
        PlayerPrefs.SetInt(noAdsKey, 1);
    }

    void OnRewardMoney(ShowResult result)
    {
        // A skipped or failed video gives no reward.
        if (result != ShowResult.Finished) return;
        GameController race = FindObjectOfType<GameController>();
        GarageController garage = FindObjectOfType<GarageController>();
        // The race controller wins when both scenes' controllers are found, and the garage's free
        // coins are paid only when no GameController exists.
        if (race) race.MoneyReward();
        else if (garage) garage.FreeCoinsReward();
    }

    void OnReward(ShowResult result)
    {
        if (result == ShowResult.Finished && GameController2.Instance) GameController2.Instance.MoneyReward();
    }
}
