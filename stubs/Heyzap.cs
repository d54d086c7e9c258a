// Stand-in for the Heyzap ad SDK: Fetch makes a tag's ad available, showing one prints it and uses
// it up; a shown rewarded video reports a complete view. The banner prints and reports "loaded".
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        /// <summary>
        /// Start does nothing in this stub; the real SDK starts up with the publisher ID here.
        /// </summary>
        public static void Start(string publisherId, int options) { }
        public static void ShowMediationTestSuite() { Debug.Log("[Heyzap] test suite"); }
    }

    public class HZShowOptions
    {
        public string Tag = "default";
    }

    public class HZIncentivizedShowOptions : HZShowOptions { }

    public class HZBannerShowOptions
    {
        public const string POSITION_BOTTOM = "bottom";
        public string Position = POSITION_BOTTOM;
    }

    public static class HZInterstitialAd
    {
        internal static readonly HashSet<string> ready = new HashSet<string>();
        /// <summary>
        /// The tag is ready at once here, whereas the real SDK loads an ad over the network and
        /// reports it available only later.
        /// </summary>
        public static void Fetch(string tag) { ready.Add(tag); }
        public static bool IsAvailable(string tag) { return ready.Contains(tag); }

        public static void ShowWithOptions(HZShowOptions options)
        {
            if (ready.Remove(options.Tag)) Debug.Log("[Heyzap] interstitial " + options.Tag);
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static readonly HashSet<string> ready = new HashSet<string>();
        static AdDisplayListener listener;
        public static void Fetch(string tag) { ready.Add(tag); }
        public static bool IsAvailable(string tag) { return ready.Contains(tag); }
        public static void SetDisplayListener(AdDisplayListener l) { listener = l; }

        public static void ShowWithOptions(HZIncentivizedShowOptions options)
        {
            if (!ready.Remove(options.Tag)) return;
            Debug.Log("[Heyzap] video " + options.Tag);
            if (listener != null) listener("incentivized_result_complete", options.Tag);
        }
    }

    public static class HZBannerAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static AdDisplayListener listener;
        public static void SetDisplayListener(AdDisplayListener l) { listener = l; }

        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            Debug.Log("[Heyzap] banner " + options.Position);
            if (listener != null) listener("loaded", "default");
        }

        public static void Hide() { Debug.Log("[Heyzap] banner hidden"); }
    }
}
