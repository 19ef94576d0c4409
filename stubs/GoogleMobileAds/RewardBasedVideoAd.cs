// Stand-in for the mobile ad service: the rewarded video. A shown video starts, rewards and
// closes at once, and must then be loaded again.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        bool loaded;

        /// <summary>
        /// Sets loaded at once and ignores both arguments; the real ad loads asynchronously, so
        /// IsLoaded turns true only later.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = AdService.Load();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            AdService.videosShown++;
            AdService.Report("rewarded video shown");
            if (OnAdStarted != null)
            {
                OnAdStarted(this, EventArgs.Empty);
            }
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
