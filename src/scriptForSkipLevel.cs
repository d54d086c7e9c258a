/*
 * Swaps the failure screen's buttons for a medal pop-up and back, and advances the crossed-level
 * count after an ad succeeds.
 */
using UnityEngine;

public class scriptForSkipLevel : MonoBehaviour {

	public static scriptForSkipLevel instance;
	public GameObject failText;
	public GameObject retryLevelButton;
	public GameObject leaderBoardbutton;
	public GameObject playButton;
	public GameObject rateButton;
	public GameObject removeApps;
	public GameObject backButton;
	public GameObject medalPopUp;

	// Use this for initialization
	void Start () 
	{
		// The instance is assigned only once this component's Start runs, so calls through it
		// before then find nothing.
		instance = this;
	}
	
	public void ActivatingSkipLevel()
	{
		failText.SetActive(false);
		retryLevelButton.SetActive(false);
		leaderBoardbutton.SetActive(false);
		playButton.SetActive(false);
		rateButton.SetActive(false);
		removeApps.SetActive(false);
		backButton.SetActive(false);
		medalPopUp.SetActive(true);
	}
	public void DeactivatingSkipLevel()
	{
		failText.SetActive(true);
		retryLevelButton.SetActive(true);
		leaderBoardbutton.SetActive(true);
		playButton.SetActive(true);
		rateButton.SetActive(true);
		removeApps.SetActive(true);
		backButton.SetActive(true);
		medalPopUp.SetActive(false);
	}
	public void DeactivatingSkipLevelPanelAndAlsoSkipsTheLevel()
	{
		// The failure screen's buttons return one second later, not at once.
		Invoke ("DeactivatingSkipLevel",1f);
		GoogleMobileAdsDemoScript._instance.ShowingOffUnityAds();
		Invoke("skippingAfterSomeTime",0f);
		PlayerPrefs.SetInt ("FailForSkip", 0);
	}
	void skippingAfterSomeTime()
	{
		PlayerPrefs.SetInt ("FailForSkip", 0);
	}
	public void IfUnityAdsSuccessful()
	{
		// The count is capped at 146: 145 becomes 146, while 146 stays 146.
		if(	LevelLockManager.instance.getNumberOfLevelsCrossed()<146)
		LevelLockManager.instance.setNumberOfLevelsCrossed(LevelLockManager.instance.getNumberOfLevelsCrossed()+1);

		// This call runs whether or not the count was raised.
		PanelSwitch.Instance.OnPlayClickSuccess ();
	}
}
