/*
 * Sets up the Heyzap ad SDK at Start, pre-fetches the launch, game-over and more-games
 * interstitials and the skip-level video, and registers one incentivized display listener that
 * routes results by tag and state strings. A completed skip-level video calls scriptForSkipLevel
 * to grant the reward, and an "available" report for the launch tag triggers the launch
 * interstitial. Banners are wired separately through requestBanner, whose listener keeps
 * bannerWasLoaded and GoogleMobileAdsDemoScript.bannerWasLoaded in step. A PlayerPrefs "RemoveAds"
 * key suppresses banners and the launch interstitial, while AdsAvailable gives callers a
 * call-count gate for other ads.
 */
using Heyzap;
using System;
using UnityEngine;
using UnityEngine.UI;

public class HZManager : Singleton<HZManager> {

	public bool bannerWasLoaded;
	public bool interstitialsFetched;
	public bool videoFetched;

	public string heyzapClientId;

	/// <summary>
	/// Counts AdsAvailable calls and is never reset, so the gating cadence runs across the whole
	/// session.
	/// </summary>
	int _curr;

	/// <summary>
	/// Keeps the launch interstitial to at most one showing, though ShowInterstitialLaunch is
	/// reached both from the delayed Invoke in Start and from the display listener.
	/// </summary>
	bool _gameLaunchedAd;
	
	public bool showDebugLayer;
	public bool showDebugLog;
	/// <summary>
	/// Divisor in AdsAvailable; it must be nonzero, because a zero value makes the modulo throw
	/// DivideByZeroException.
	/// </summary>
	public int frecvency=6;
	
	public static string gamelaunchTag="GameLaunch";
	public static string gameoverTag="GameOver";
	public static string lvlCompleteTag="LevelComplete";
	public static string moreGamesTag="MoreGames";
	public static string skipLevelTag="VideoAd_GameOver_SkipLevel";
	public static string videoLifeTag="VideoAd_GameOver_ExtraLife";
	public static string videoCoinTag="VideoAd_GameOver_MoreCoins";

	void Start () {
		HeyzapAds.Start (heyzapClientId, HeyzapAds.FLAG_NO_OPTIONS);
		if (showDebugLog)
			Debug.Log ("HZManager: Started");

		HZInterstitialAd.Fetch ( gamelaunchTag );
		HZInterstitialAd.Fetch ( gameoverTag );
		HZInterstitialAd.Fetch ( moreGamesTag );
		HZIncentivizedAd.Fetch (skipLevelTag);
		if (showDebugLog)
			Debug.Log ("HZManager: Ads fetched");

		// Each branch compares the tag first and then the state string, so a tag that matches no
		// branch is ignored.
		HZIncentivizedAd.AdDisplayListener listener = delegate( string adState, string adTag ) {
			
			if (adTag.Equals(skipLevelTag)){
				if ( adState.Equals( "incentivized_result_complete" ) ) {
					if (showDebugLog)
			Debug.Log ("Video Reward Success");
					scriptForSkipLevel.instance.IfUnityAdsSuccessful ();
				}

				// The user did not view the entire video and should not be rewarded
				if ( adState.Equals( "incentivized_result_incomplete" ) ) {
					if (showDebugLog)
			Debug.Log ("Video Reward Fail");
				}
			}
			if (adTag.Equals(videoLifeTag)){
				if ( adState.Equals( "incentivized_result_complete" ) ) {
				}
				
				if ( adState.Equals( "incentivized_result_incomplete" ) ) {
					
				}
			}
			if (adTag.Equals(gamelaunchTag)){
				if ( adState.Equals( "available" ) ) {

					ShowInterstitialLaunch();
				}
			}
			
			if (adTag.Equals(videoCoinTag)){
				if ( adState.Equals( "incentivized_result_complete" ) ) {
				}
				
				if ( adState.Equals( "incentivized_result_incomplete" ) ) {
					
				}
			}
			

		};
		HZIncentivizedAd.SetDisplayListener(listener);
		
		// Invoke finds the method by its name string, so renaming ShowInterstitialLaunch breaks
		// this call without a compile error. The call runs two seconds after Start, which gives
		// the launch fetch above that long before availability is checked.
		Invoke("ShowInterstitialLaunch",2.0f);
		if (showDebugLayer)
		HeyzapAds.ShowMediationTestSuite (); //test suite
	}
	
	public void requestBanner() {
		
		HZBannerAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if (adState == "loaded") {
				if (showDebugLog)
					Debug.Log ( "HandleBannerLoaded: loaded");
				bannerWasLoaded = true;
				GoogleMobileAdsDemoScript.bannerWasLoaded = true;
				
				// && binds tighter than ||, so the banner is hidden when RemoveAds is set, or when
				// none of the home, success and fail panels is active.
				if ( PlayerPrefs.HasKey("RemoveAds")  || !GoogleMobileAdsDemoScript._instance.homePanel.activeInHierarchy &&  !GoogleMobileAdsDemoScript._instance.successPanel.activeInHierarchy  &&  !GoogleMobileAdsDemoScript._instance.faiPanel.activeInHierarchy){
					if (showDebugLog)
						Debug.Log ( "HandleBannerLoaded: Hidding banner");
					HZBannerAd.Hide();
				}
			}
			if (adState == "error") {
				if (showDebugLog)
					Debug.Log ( "HandleBannerLoaded: error");
				bannerWasLoaded=false;
				GoogleMobileAdsDemoScript.bannerWasLoaded = false;
			}
			if (adState == "click") {
				if (showDebugLog)
					Debug.Log ( "HandleBannerLoaded: click");
			}
		};
		HZBannerAd.SetDisplayListener(listener);
		
		// Invoke uses the method name string, as in Start; the listener is registered first so
		// that the load report for this banner is caught.
		Invoke("ShowBannerLaunch",2.0f);
	}
	
	public void ShowBannerLaunch (){
		if (!PlayerPrefs.HasKey("RemoveAds")){
			if (showDebugLog)
				Debug.Log ("HZManager: Show Banner launch");
			ShowBanner();
		}
	}
	
	public void HideBanner () {
		// Hide runs only after the listener has reported a load; an error report clears the flag
		// again.
		if (bannerWasLoaded){
			HZBannerAd.Hide();
		}
	}
	public void ShowBanner () {
		if (!PlayerPrefs.HasKey("RemoveAds")){
			HZBannerAd.ShowWithOptions(new HZBannerShowOptions { Position = HZBannerShowOptions.POSITION_BOTTOM});
		}
	}

	/// <summary>
	/// videoFetched follows whether a skip-level video is ready now, so it turns false once that
	/// video is consumed.
	/// </summary>
	public bool VideoAvailable () {

		videoFetched = HZIncentivizedAd.IsAvailable(skipLevelTag);

		return videoFetched;
    }

	public bool AdsAvailable () {
		_curr++;
		// With frecvency 6, calls 1 to 5 return false and call 6 returns true, then call 12, and
		// so on.
		bool val = _curr % frecvency == 0;
		if (showDebugLog)
			Debug.Log ("HZManager: _curr is "+_curr+" frecuency set to "+frecvency+" result "+(val? "true":"false"));
		return val;
	}

    public void fetchIncentivizedAd ( string placement ) {
		if ( !HZIncentivizedAd.IsAvailable(placement) ) {
			if (showDebugLog)
				Debug.Log ("HZManager: Fetching IncentivizedAd.");
			HZIncentivizedAd.Fetch(placement);
		}
		else {
			if (showDebugLog)
				Debug.Log ("HZManager: Fetching IncentivizedAd NOT needed.");
		}
	}
	
	public void ShowIncentivizedAd ( string placement ) {
		if (showDebugLog)
			Debug.Log ("HZManager: ShowIncentivizedAd for "+placement);
		if ( HZIncentivizedAd.IsAvailable(placement) ) {
			HZIncentivizedAd.ShowWithOptions(new HZIncentivizedShowOptions { Tag = placement });
		}
        // Runs whether or not an ad was shown; it fetches only when the placement is not reported
        // available at that moment.
        fetchIncentivizedAd(placement);
	}

	public void ShowVideoForCoins () {
		if (showDebugLog)
			Debug.Log ("HZManager: Show  Video for Coins");
		if ( HZIncentivizedAd.IsAvailable(videoCoinTag) ) {
			HZIncentivizedAd.ShowWithOptions(new HZIncentivizedShowOptions { Tag = videoCoinTag });
			// Unlike ShowIncentivizedAd, a new fetch is requested only after a show, so an
			// unavailable coin video is never fetched here.
			HZIncentivizedAd.Fetch ( videoCoinTag );
		}
		
	}

	public void ShowVideoForLife () {
		if (showDebugLog)
			Debug.Log ("HZManager: Show Video for Life");
		if ( HZIncentivizedAd.IsAvailable(videoLifeTag) ) {
			HZIncentivizedAd.ShowWithOptions(new HZIncentivizedShowOptions { Tag = videoLifeTag });
			HZIncentivizedAd.Fetch ( videoLifeTag );
		}
	}

    public void fetchInterstitial ( string placement ) {
		if ( !HZInterstitialAd.IsAvailable(placement) ) {
			if (showDebugLog)
				Debug.Log ("HZManager: Fetching interstitial.");
			HZInterstitialAd.Fetch(placement);
		}
		else{
			if (showDebugLog)
				Debug.Log ("HZManager: Fetching interstitial NOT needed.");
		}
	}
	
	public void ShowInterstitial ( string placement ) {
		if (showDebugLog)
			Debug.Log ("HZManager: Show Interstitial launch "+placement);
		if ( HZInterstitialAd.IsAvailable(placement) ) {
			HZInterstitialAd.ShowWithOptions(new HZShowOptions { Tag = placement });
		}
		else {
			if (showDebugLog)
				Debug.Log ("HZManager: Interstitial is not ready yet.");
		}
		// Runs after either branch, so an unready placement is fetched for the next call.
		fetchInterstitial(placement);
	}
	
	public void ShowInterstitial ( ) {
		
		if (showDebugLog)
			Debug.Log ("HZManager: Show Interstitial "+gameoverTag);
			if ( HZInterstitialAd.IsAvailable(gameoverTag) ) {
			HZInterstitialAd.ShowWithOptions(new HZShowOptions { Tag = gameoverTag });
			// The game-over placement is refetched only after a show, unlike the overload taking a
			// placement.
			HZInterstitialAd.Fetch ( gameoverTag );
		}
	}
	
	public void ShowInterstitialLaunch ( ){
		if (!PlayerPrefs.HasKey("RemoveAds")){
			if (showDebugLog)
				Debug.Log ("HZManager: Show Interstitial launch");
			// Both conditions must hold; once _gameLaunchedAd is set, later calls do nothing, even
			// though the placement is fetched again.
			if ( HZInterstitialAd.IsAvailable(gamelaunchTag) && !_gameLaunchedAd) {
			HZInterstitialAd.ShowWithOptions(new HZShowOptions { Tag = gamelaunchTag });
			_gameLaunchedAd = true;
			HZInterstitialAd.Fetch ( gamelaunchTag );
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

}
