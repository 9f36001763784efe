// Stand-in for the Heyzap ad service, not its SDK: Fetch loads one ad, IsAvailable says whether
// one is loaded, Show prints it and uses it up.
using UnityEngine;

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        static bool loaded;
        public static void Fetch() => loaded = true;

        public static void Show()
        {
            if (loaded) Engine.Show("[ad] Heyzap interstitial");
            loaded = false;
        }
    }

    public static class HZIncentivizedAd
    {
        static bool loaded;
        public static void Fetch() => loaded = true;
        public static bool IsAvailable() => loaded;

        public static void Show()
        {
            if (loaded) Engine.Show("[ad] Heyzap incentivized");
            loaded = false;
        }
    }
}
