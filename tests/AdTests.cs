/*
 * Checks the match's ad flow by reading the static AdService counters and flags against
 * AdmobManager's state. Every test begins with StartMatch. The banner is checked across Pause and
 * Resume, and the interstitial time window is faked by rewriting AdmobManager's private lastTime
 * through reflection rather than by running frames. The removal purchase is checked across a
 * Restart, so it must outlive the match it was bought in.
 */
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using Xunit;

public class AdTests : MatchTest
{
    static AdmobManager Ads { get { return AdmobManager.Instance; } }

    /// <summary>
    /// Sets the private lastTime to the current UTC time minus the given seconds, so the next check
    /// sees that much time as already passed. The field is found by name, so if it is renamed,
    /// GetField returns null and SetValue throws.
    /// </summary>
    static void MoveInterstitialWindowBack(double seconds)
    {
        FieldInfo lastTime = typeof(AdmobManager).GetField("lastTime", BindingFlags.Instance | BindingFlags.NonPublic);
        lastTime.SetValue(Ads, DateTime.UtcNow.AddSeconds(-seconds));
    }

    [Fact]
    public void TheBannerShowsOutsidePlayAndInterstitialsWaitThirtySeconds()
    {
        StartMatch();
        Assert.True(Ads.hasLoadBanner);
        Assert.False(AdService.bannerShowing);
        GameController.Instance.Pause();
        Assert.True(AdService.bannerShowing);
        GameController.Instance.Resume();
        Assert.False(AdService.bannerShowing);

        // Right after the match starts the window has not passed, so this check must show nothing.
        Ads.CheckTimeToShowFullBanner();
        Assert.Equal(0, AdService.interstitialsShown);
        MoveInterstitialWindowBack(31);
        // Two checks after one backdate must give one interstitial, so showing it has to restart
        // the window for the second call.
        Ads.CheckTimeToShowFullBanner();
        Ads.CheckTimeToShowFullBanner();
        Assert.Equal(1, AdService.interstitialsShown);
        MoveInterstitialWindowBack(31);
        Ads.CheckTimeToShowFullBanner();
        Assert.Equal(2, AdService.interstitialsShown);
    }

    [Fact]
    public void AFailedBannerLoadIsRequestedAgain()
    {
        // The flag makes the banner load inside StartMatch fail, so hasLoadBanner stays false
        // until ShowBanner requests it again.
        AdService.failNextLoad = true;
        StartMatch();
        Assert.False(Ads.hasLoadBanner);
        Ads.ShowBanner();
        Assert.True(Ads.hasLoadBanner);
    }

    [Fact]
    public void TheRewardedVideoAddsCoinsAndLoadsAgain()
    {
        StartMatch();
        // The mode must be set before the video plays. The coin total is then expected to equal
        // rewardValue exactly, which holds only if the match starts with zero coins.
        Ads.currentRewardVideoMode = Ads.MODE_ADDCOIN;
        Ads.ShowRewardVideo();
        Assert.Equal(1, AdService.videosShown);
        Assert.Equal(Ads.rewardValue, DataScript.Instance.GetCoin());
        Assert.True(Ads.HasLoadVideo());
    }

    [Fact]
    public void TheRewardButtonComesAtMostOnceInTwoMinutes()
    {
        StartMatch();
        // The first call after the start grants the button, and a second call made at once is
        // refused.
        Assert.True(Ads.CheckTimeToShowRewardButton());
        Assert.False(Ads.CheckTimeToShowRewardButton());
    }

    [Fact]
    public void OnceAdsAreRemovedOnlyTheRewardedVideoRemains()
    {
        StartMatch();
        DataScript.Instance.BuyRemoveAds();
        Restart();
        StartMatch();
        // Pausing and backdating set up exactly the cases that show a banner and an interstitial
        // in the first test, so any ad here would come from ignoring the purchase.
        GameController.Instance.Pause();
        MoveInterstitialWindowBack(31);
        Ads.CheckTimeToShowFullBanner();
        Assert.False(Ads.hasLoadBanner);
        Assert.False(AdService.bannerShowing);
        Assert.Equal(0, AdService.interstitialsShown);
        Assert.True(Ads.HasLoadVideo());
    }
}
