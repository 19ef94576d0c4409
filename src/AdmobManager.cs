/*
 * Keeps one ad controller alive across scenes that loads and shows a bottom banner, an
 * interstitial and a rewarded video through the Google Mobile Ads API. Awake claims the static
 * Instance and requests all three ads, but skips the banner and interstitial when DataScript
 * reports the remove-ads purchase. Later copies destroy their own GameObject. Load and close
 * events lead to the next request: a loaded banner is shown, and closing an interstitial or video
 * queues a fresh load. Callers pace ads with a 30-second interstitial timer and a 120-second
 * reward-button timer.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdmobManager : MonoBehaviour {
	

	/// <summary>
	/// Time of the last interstitial attempt that passed the 30-second gate; because Awake sets it
	/// at launch, the first interstitial can come only after 30 seconds.
	/// </summary>
	private DateTime lastTime;
	/// <summary>
	/// Starts at DateTime.MinValue, so the first CheckTimeToShowRewardButton call returns true.
	/// </summary>
	private DateTime lastVideoTime;
	/// <summary>
	/// Set by the caller before ShowRewardVideo; HandleRewardBasedVideoRewarded compares it with
	/// the three MODE fields to pick the reward.
	/// </summary>
	public int currentRewardVideoMode;
	public int MODE_ADDCOIN = 1;
	public int MODE_TRY_CHAR = 2;
	public int MODE_DOUBLE_COIN = 3;

	private InterstitialAd interstitial;

	public string bannerId = "ca-app-pub-3940256099942544/6300978111";
	public string fullAdsId = "ca-app-pub-3940256099942544/1033173712";
	public string rewardAdsId="ca-app-pub-3940256099942544/5224354917";
	private BannerView bannerView;

	private bool isRequestingBanner;
	public bool hasLoadBanner = false;

	public RewardBasedVideoAd rewardBasedVideo;

	public int rewardValue;

	public bool isRemoveAds;

	public static AdmobManager Instance;

	/// <summary>
	/// RequestRewardBasedVideo runs again after every close, and this flag keeps the handlers from
	/// being added once per reload.
	/// </summary>
	private bool rewardVideoHandlerset = false;

	// Use this for initialization
	void Awake () {
		lastTime = DateTime.UtcNow;
		// The first instance survives scene loads; a duplicate that arrives with a reloaded scene
		// destroys itself.
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (this.gameObject);
			if (!DataScript.Instance.HasBuyRemoveAds ()) {
				RequestBanner ();
				RequestInterstitial ();
			}
			// The rewarded video is loaded whether or not remove-ads was bought.
			RequestRewardBasedVideo ();
		} else if (this != Instance) {
			Destroy (this.gameObject);
		}

	}

	public void CheckTimeToShowFullBanner()
	{
		DateTime currentTime = DateTime.UtcNow;
		double different = (currentTime - lastTime).TotalMilliseconds;
		// Example: a call 45 s after the last attempt gives 45000 > 30000, so the timer resets and
		// an interstitial is tried, while a call at 20 s does nothing. The timer resets even if no
		// ad is loaded yet.
		if (different > 30000)
		{
			lastTime = currentTime;
			ShowFullBanner();
		}
	}


	public void ShowFullBanner()
	{
		if (DataScript.Instance.HasBuyRemoveAds ()) {
			return;
		}
		// When the ad is not ready, this call only starts a new load, and nothing shows until a
		// later call.
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			RequestInterstitial();
		}
	}

	private void RequestBanner()
	{
		if (DataScript.Instance.HasBuyRemoveAds ()) {
			return;
		}
		// The two flags allow one request in flight and stop reloading once a banner has loaded;
		// isRequestingBanner is cleared only by the failure handler.
		if(!isRequestingBanner && !hasLoadBanner)
		{
			isRequestingBanner = true;
			DestroyBanner ();
			this.bannerView = new BannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
	

			this.bannerView.OnAdLoaded += HandleOnBannerLoaded;
			this.bannerView.OnAdFailedToLoad += HandleOnBannerLoadFailed;

			AdRequest request = new AdRequest.Builder().Build();

			this.bannerView.LoadAd (request);
		}
		
	}

	public void HandleOnBannerLoaded(object sender, System.EventArgs args)
	{
		hasLoadBanner = true;
		ShowBanner ();
	}

	public void HandleOnBannerLoadFailed(object sender, System.EventArgs args)
	{
		isRequestingBanner = false;
	}

	public void ShowBanner()
	{
		if (DataScript.Instance.HasBuyRemoveAds ()) {
			return;
		}
		// Before the first load this only starts a request; HandleOnBannerLoaded then shows the
		// banner on its own.
		if (!hasLoadBanner) {
			RequestBanner ();
		} else {
			if (GameController.Instance != null) {
				// The banner is shown only when a GameController exists and the game is not in the
				// Playing state.
				if (GameController.Instance.GSM.gameState != GameState.Playing)
					bannerView.Show ();
			}
		}
	}

	public void HideBanner()
	{
		if (bannerView != null) {
			bannerView.Hide();
		}
	}

	public void DestroyBanner()
	{
		if (bannerView != null) {
			bannerView.Destroy ();
		}
	}

	private void RequestInterstitial()
	{
		if (DataScript.Instance.HasBuyRemoveAds ()) {
			return;
		}
		// A new InterstitialAd is created for each load. The close handler reloads, so another ad
		// is queued after each one is shown. The one before it is destroyed.
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		interstitial = new InterstitialAd (fullAdsId);

		interstitial.OnAdClosed += HandleOnFullAdsClose;

		AdRequest request = new AdRequest.Builder ().Build ();

		interstitial.LoadAd (request);
	}

	public void HandleOnFullAdsClose(object sender, System.EventArgs args)
	{
		RequestInterstitial ();
	}

	//reward Video

	public void RequestRewardBasedVideo()
	{
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		if (!rewardVideoHandlerset)
		{
			rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
			rewardVideoHandlerset = true;
		}
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, rewardAdsId);
		
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{

	}
	public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
	{
		if (currentRewardVideoMode == MODE_ADDCOIN)
		{
			CoinController.instance.AddCoin(rewardValue);
		}else if (currentRewardVideoMode == MODE_TRY_CHAR)
		{

		}
		else if (currentRewardVideoMode == MODE_DOUBLE_COIN)
		{
			GameController.Instance.DoubleCoin();
		}
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		RequestRewardBasedVideo();
	}

	public void ShowRewardVideo()
	{
		// Does nothing when no video has loaded; HasLoadVideo lets callers check first.
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
	}
	void OnDestroy()
	{
		if (bannerView == null && interstitial == null)
			return;
		DestroyBanner();
		interstitial.Destroy();
	}

	public bool HasLoadVideo()
	{
		return rewardBasedVideo.IsLoaded();
	}

	public bool CheckTimeToShowRewardButton()
	{
		DateTime currentTime = DateTime.UtcNow;
		double different = (currentTime - lastVideoTime).TotalMilliseconds;
		// 120000 ms is two minutes: a call returns true and restarts the timer only after more
		// than two minutes have passed.
		if (different > 120000)
		{
			lastVideoTime = currentTime;
			return true;
		}
		return false;
	}
		
}
