// Stand-in for the mobile ad service: a banner. A load succeeds and raises OnAdLoaded unless
// the host made it fail; Show and Hide set what the host reads in AdService.bannerShowing.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdFailedToLoad;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = AdService.Load();
            EventHandler<EventArgs> handler = loaded ? OnAdLoaded : OnAdFailedToLoad;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Show()
        {
            if (loaded && !AdService.bannerShowing)
            {
                AdService.bannerShowing = true;
                AdService.Report("banner shown");
            }
        }

        public void Hide()
        {
            if (AdService.bannerShowing)
            {
                AdService.bannerShowing = false;
                AdService.Report("banner hidden");
            }
        }

        public void Destroy()
        {
            Hide();
            loaded = false;
        }
    }
}
