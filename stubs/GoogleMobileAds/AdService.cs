// Stand-in for the mobile ad service: what the host reads of the ads shown, and the switch a test
// uses to make the next load fail. No server is asked and nothing is paid.
using System;

namespace GoogleMobileAds.Api
{
    public static class AdService
    {
        public static bool bannerShowing;
        public static int interstitialsShown;
        public static int videosShown;
        public static bool failNextLoad;
        public static event Action<string> Reported;

        // Every load succeeds unless a test asked for the next one to fail.
        internal static bool Load()
        {
            bool ok = !failNextLoad;
            failNextLoad = false;
            return ok;
        }

        internal static void Report(string message)
        {
            if (Reported != null)
            {
                Reported(message);
            }
        }

        public static void Reset()
        {
            bannerShowing = false;
            interstitialsShown = 0;
            videosShown = 0;
            failNextLoad = false;
            RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
        }
    }
}
