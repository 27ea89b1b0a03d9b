using System.Collections.Generic;
using Firebase.Analytics;
using Firebase.Messaging;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : SceneTest {

	// The first scene's object after its first frame, behind the ad-unit check that asked to quit.
	static AdsController StartGame()
	{
		GameObject game = new GameObject("Game");
		game.AddComponent<AnalyticsManager>();
		AdsController ads = game.AddComponent<AdsController>();
		Assert.True(Application.QuitCalled);
		Host.Frame(1f / 60);
		return ads;
	}

	[Fact]
	public void UnitCheckQuitsAndOnlyOneControllerLives()
	{
		AdsController first = new GameObject("Game").AddComponent<AdsController>();
		Assert.True(Application.QuitCalled);

		AdsController second = new GameObject("Game").AddComponent<AdsController>();
		Assert.True(second == null);
		Assert.Same(first, AdsController.Instance);

		Object.Destroy(first.gameObject);
		AdsController third = new GameObject("Game").AddComponent<AdsController>();
		Assert.Same(third, AdsController.Instance);
	}

	[Fact]
	public void ScreenViewsGoToAnalyticsButSceneZeroAndManagerOutlivesLoads()
	{
		AnalyticsManager analytics = new GameObject("Game").AddComponent<AnalyticsManager>();
		Host.Frame(1f / 60);
		SceneManager.LoadScene(2);
		SceneManager.LoadScene(0);

		Assert.Equal(new[] { "Screen Name=0", "Screen Name=2" }, FirebaseAnalytics.Logged);
		Assert.True(analytics != null);
	}

	[Fact]
	public void BannerShowsOnLevelSelectOnlyAndGoesOnPause()
	{
		AdFill.On = true;
		AdsController ads = StartGame();
		FyberPlugin.BannerAd banner = ads.bannerAd;
		Assert.False(banner.Visible);

		SceneManager.LoadScene(1);
		GameObject screen = new GameObject("Banner");
		screen.AddComponent<BannerController>();
		Host.Frame(1f / 60);
		Assert.True(banner.Visible);

		screen.SendMessage("OnApplicationPause", true);
		Assert.False(banner.Visible);
		Assert.Null(ads.bannerAd);
		screen.SendMessage("OnApplicationPause", false);
		Assert.True(ads.bannerAd.Visible);

		banner = ads.bannerAd;
		SceneManager.LoadScene(2);
		Assert.False(banner.Visible);
	}

	[Fact]
	public void NoFillNoBanner()
	{
		Assert.Null(StartGame().bannerAd);
	}

	[Fact]
	public void InterstitialRequestedThenShownAndCountsResetWhileAdsOn()
	{
		AdFill.On = true;
		AdsController ads = StartGame();
		AdsController.adsEnabled = false;
		AdsController.retries = AdsController.MAX_PLAYS - 1;
		ads.checkAd();
		Assert.Null(ads.interstitialAd);

		AdsController.adsEnabled = true;
		ads.checkAd();
		Assert.NotNull(ads.interstitialAd);

		AdsController.retries = AdsController.MAX_PLAYS;
		AdsController.levels = 1;
		ads.checkAd();
		Assert.Contains("ADS Action=Interstitial SHOWN", FirebaseAnalytics.Logged);
		Assert.Null(ads.interstitialAd);
		Assert.Equal(0, AdsController.retries + AdsController.levels);
	}

	[Fact]
	public void WatchingVideoOpensNextLevel()
	{
		AdFill.On = true;
		StartGame();
		Timer timer = TimerTests.StartTimer(25, TimerTests.Now() + 100);

		timer.watchVideo();

		Assert.Equal(26, PlayerPrefs.GetInt("LevelsOpen", 0));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("last_play_timestamp", null));
		Assert.True(timer == null);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void NoVideoShowsErrorPanelWhichCloses()
	{
		StartGame();
		Timer timer = TimerTests.StartTimer(25, TimerTests.Now() + 100);

		timer.watchVideo();
		Assert.False(timer.loadingPanel.activeSelf);
		Assert.True(timer.errorPanel.activeSelf);

		timer.CloseErrorPanel();
		Assert.False(timer.errorPanel.activeSelf);
		Assert.Equal(25, PlayerPrefs.GetInt("LevelsOpen", 0));
	}

	[Fact]
	public void AdMobVideoAskedAgainShownAndNextLoaded()
	{
		AdsController ads = StartGame();
		Assert.False(ads.isLoaded());
		AdFill.On = true;
		Assert.False(ads.isLoaded());
		Assert.True(ads.isLoaded());

		int closed = 0;
		RewardBasedVideoAd.Instance.OnAdClosed += (sender, args) => closed++;
		ads.ShowRewardedVideo();

		Assert.Equal(1, closed);
		Assert.True(ads.isLoaded());
	}

	[Fact]
	public void PushMessageOpensUrlWhileAdsOn()
	{
		StartGame();
		FirebaseMessaging.Deliver(new Dictionary<string, string> { { "url", "https://example.com/a" } });
		Assert.Equal("https://example.com/a", Application.OpenedUrl);

		AdsController.adsEnabled = false;
		FirebaseMessaging.Deliver(new Dictionary<string, string> { { "url", "https://example.com/b" } });
		Assert.Equal("https://example.com/a", Application.OpenedUrl);
	}
}
