/*
 * Holds a static handle, the panel fields and ad flags, and forwards ad calls to the HZManager
 * singleton: a banner request and launchTimeAd at Start, an interstitial only when HZManager
 * reports ads available, and a rewarded video under HZManager.skipLevelTag.
 */
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript _instance;
    public GameObject homePanel, successPanel, faiPanel;
    public static bool bannerWasLoaded;
    public static bool noBanner;
    public static bool launchTimeAd;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        Singleton<HZManager>.GetInstance().requestBanner();
        launchTimeAd = true;
    }

    public void ShowAdWhenBackToHomePanel()
    {
        if (Singleton<HZManager>.GetInstance().AdsAvailable())
        {
            Singleton<HZManager>.GetInstance().ShowInterstitial();
        }
    }

    public void ShowingOffUnityAds()
    {
        Singleton<HZManager>.GetInstance().ShowIncentivizedAd(HZManager.skipLevelTag);
    }
}
