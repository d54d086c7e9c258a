/*
 * Handlers for menu and result-screen buttons. Most play the "Button" sound, then either open a
 * panel through UIManager or fade all panels out, set the game state to GamePlay and start the
 * game through EventManager.
 */
using UnityEngine;

public class PanelSwitch : MonoBehaviour
{
    public GameObject ratePanel;
    public static PanelSwitch Instance;

	void Awake()
    {
        Instance = this;
    }

    public void RateClick(){
        SoundManager.Instance.PlayAudioSourceWithName ("Button");
        ratePanel.SetActive(true);
    }

    public void OnPlayClickHome()
    {
        GameManager.Instance.background.resetColor();
        SoundManager.Instance.PlayAudioSourceWithName ("Button");
        UIManager.Instance.ActivePanelForThisKeyWithFadding("Level");
    }

    /// <summary>
    /// Replays the level, since LevelManager.currentLevelIndex is left as it was.
    /// </summary>
    public void OnPlayClickFail()
    {
        GameManager.Instance.background.resetColor();
        SoundManager.Instance.PlayAudioSourceWithName("Button");
        UIManager.Instance.InactiveAllWithFaddingEffect();
        GameManager.Instance.currentState = GameManager.GameState.GamePlay;
        EventManager.Instance.StartGame();
    }

    public void OnPlayClickSuccess()
    {
        GameManager.Instance.background.resetColor();
        PlayerPrefs.SetInt("FailForSkip",0);
        SoundManager.Instance.PlayAudioSourceWithName ("Button");
        // The index stops growing once it equals dictionaryLevelDetail.Count; with a count of 10,
        // index 10 stays 10 and the same level plays again.
        if (LevelManager.currentLevelIndex != LevelManager.Instance.dictionaryLevelDetail.Count) {
            LevelManager.currentLevelIndex++;
        }
        UIManager.Instance.InactiveAllWithFaddingEffect();
        GameManager.Instance.currentState = GameManager.GameState.GamePlay;
        EventManager.Instance.StartGame();
    }

    public void OnBackButtonPressed()
    {
        PlayerPrefs.SetInt("FailForSkip", 0);
        SoundManager.Instance.PlayAudioSourceWithName ("Button");
        UIManager.Instance.ActivePanelForThisKeyWithFadding("Home");
        // Without the RemoveAds key, a loaded banner is shown, noBanner is cleared and, when
        // launchTimeAd is set, a home-panel ad is requested; with the key, a loaded banner is
        // hidden.
        if (!PlayerPrefs.HasKey("RemoveAds"))
        {
            if (GoogleMobileAdsDemoScript.bannerWasLoaded)
            {
                Debug.Log("OnBackButtonPressed: showing banner");
                Singleton<HZManager>.GetInstance().ShowBanner();
            }
            GoogleMobileAdsDemoScript.noBanner = false;

            if (GoogleMobileAdsDemoScript.launchTimeAd == true)
            {
                GoogleMobileAdsDemoScript._instance.ShowAdWhenBackToHomePanel();
            }

        }
        else
        {
            if (GoogleMobileAdsDemoScript.bannerWasLoaded)
            {
                Singleton<HZManager>.GetInstance().HideBanner();
            }
        }

    }

    public void OnMoreGamesPressed()
    {
        Singleton<HZManager>.GetInstance().ShowInterstitial(HZManager.moreGamesTag);
    }
   

}
