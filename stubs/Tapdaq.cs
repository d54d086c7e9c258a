// Stand-in for the Tapdaq ad SDK: it reports interstitials available for the screen's
// orientation ("0" portrait, "1" landscape) on the frame after a listener subscribes;
// ShowInterstitial prints and then reports the close.
using System;
using UnityEngine;

public static class Tapdaq
{
    static Action<string> available;
    public static event Action didCloseInterstitial;

    public static event Action<string> hasInterstitialsAvailableForOrientation
    {
        add
        {
            available += value;
            Player.nextFrame.Add(() => {
                if (available != null) available(Screen.width > Screen.height ? "1" : "0");
            });
        }
        remove { available -= value; }
    }

    public static void ShowInterstitial()
    {
        Debug.Log("[Tapdaq] interstitial");
        if (didCloseInterstitial != null) didCloseInterstitial();
    }
}
