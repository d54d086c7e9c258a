/*
 * Shows one Tapdaq interstitial per enable, when ads have not been removed and the ad-availability
 * event reports an orientation matching the screen. Handlers are attached in OnEnable and detached
 * in OnDisable, and OnEnable also clears hasShowedInterstitial.
 */
using UnityEngine;

public class TapdaqManager : MonoBehaviour
{
    private bool hasShowedInterstitial;

    void Start()
    {
    }

    void Update()
    {

    }

    void DisplayInterstitialWhenAvailable(string orientation)
    {
        Debug.Log("Tapdaq: DisplayInterstitialWhenAvailable");
        if (!PlayerPrefs.HasKey("RemoveAds") && !hasShowedInterstitial)
        {
            // Orientation arrives as a string: 0 matches a portrait screen (narrower than tall)
            // and 1 a landscape one. A square screen matches neither, and a non-numeric string
            // makes int.Parse throw.
            int integerOrientation = int.Parse(orientation);

            if (Screen.width < Screen.height)
            {
                if (integerOrientation == 0)
                {
                    Tapdaq.ShowInterstitial();
                    hasShowedInterstitial = true;
                }
            }
            if (Screen.width > Screen.height)
            {
                if (integerOrientation == 1)
                {
                    Tapdaq.ShowInterstitial();
                    hasShowedInterstitial = true;
                }
            }
        }
    }

    void DidCloseInterstitial()
    {
        Debug.Log("Tapdaq: DidCloseInterstitial");
        // Calls SetHasShowedInterstitial after 3 seconds, and that method only logs.
        Invoke("SetHasShowedInterstitial", 3f);
    }

    void SetHasShowedInterstitial()
    {
        Debug.Log("Tapdaq: SetHasShowedInterstitial");
    }

    void OnEnable()
    {
        Debug.Log("Tapdaq: OnEnable");
        Tapdaq.hasInterstitialsAvailableForOrientation += DisplayInterstitialWhenAvailable;
        Tapdaq.didCloseInterstitial += DidCloseInterstitial;
        hasShowedInterstitial = false;
    }


    void OnDisable()
    {
        Debug.Log("Tapdaq: OnDisable");
        Tapdaq.hasInterstitialsAvailableForOrientation -= DisplayInterstitialWhenAvailable;
        Tapdaq.didCloseInterstitial -= DidCloseInterstitial;
    }
}
