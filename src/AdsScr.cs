/*
 * Exposes the rewarded-video ad placement through a static instance set in Awake: showAds forwards
 * to PlayAd, which shows the ad only when Unity Ads reports it ready, and isReady returns that
 * same readiness check.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsScr : MonoBehaviour
{
    public static AdsScr instance;
    private string app_id_ac = "YOUR_APP_ID";

    private void Awake()
    {
        //singletone
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        ConfigureAds();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ConfigureAds()
    {
    }

    public void RequestAd()
    {
    }

    public void showAds()
    {
        PlayAd();
    }

    // Play a rewarded ad
    public void PlayAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
        }
    }

    public bool isReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }
}
