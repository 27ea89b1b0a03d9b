// Plain stand-ins for the two ad services, Fyber and Google AdMob, which need their networks:
// requests are answered at once, and no ad is filled unless a test or a try turns AdFill.On.
using System;

// Stand-in only: whether the ad networks have an ad to give.
public static class AdFill { public static bool On; }

namespace FyberPlugin {

	public enum AdFormat { BANNER, INTERSTITIAL, REWARDED_VIDEO }

	public enum AdStatus { OK }

	public class AdResult {
		public AdFormat AdFormat;
		public AdStatus Status;
		public string Message;
	}

	public class RequestError { public string Description; }

	public class Fyber {
		internal static bool started;

		public static Fyber With(string appId) { return new Fyber(); }
		public Fyber WithSecurityToken(string securityToken) { return this; }
		public void Start() { Console.WriteLine("Fyber: started"); started = true; }
	}

	public class Ad {
		public AdFormat AdFormat { get; internal set; }

		// Shows the ad; an interstitial or a video is then watched to the end and closed.
		public virtual void Start() { FyberCallback.Started(this); }
	}

	public class BannerAd : Ad {
		// Stand-in only: whether the banner is on screen.
		public bool Visible { get; private set; }

		public override void Start() { Visible = true; base.Start(); }
		public void Show() { Visible = true; }
		public void Hide() { Visible = false; }
		public void Destroy() { Visible = false; }
	}

	public class BannerRequester {
		public static BannerRequester Create() { return new BannerRequester(); }
		public void Request() { FyberCallback.Answer(AdFormat.BANNER); }
	}

	public class InterstitialRequester {
		public static InterstitialRequester Create() { return new InterstitialRequester(); }
		public void Request() { FyberCallback.Answer(AdFormat.INTERSTITIAL); }
	}

	public class RewardedVideoRequester {
		public static RewardedVideoRequester Create() { return new RewardedVideoRequester(); }
		public RewardedVideoRequester NotifyUserOnCompletion(bool notify) { return this; }
		public void Request() { FyberCallback.Answer(AdFormat.REWARDED_VIDEO); }
	}

	public static class FyberCallback {
		public static event Action<Ad> AdAvailable;
		public static event Action<AdFormat> AdNotAvailable;
		public static event Action<RequestError> RequestFail;
		public static event Action<Ad> AdStarted;
		public static event Action<AdResult> AdFinished;
		public static event Action<string> NativeError;

		internal static void Answer(AdFormat format)
		{
			Console.WriteLine("Fyber: " + format + " requested, " + (!Fyber.started ? "SDK not started" : AdFill.On ? "filled" : "no fill"));
			if (!Fyber.started)
				RequestFail?.Invoke(new RequestError { Description = "SDK not started" });
			else if (!AdFill.On)
				AdNotAvailable?.Invoke(format);
			else
				AdAvailable?.Invoke(format == AdFormat.BANNER ? new BannerAd { AdFormat = format } : new Ad { AdFormat = format });
		}

		internal static void Started(Ad ad)
		{
			AdStarted?.Invoke(ad);
			if (ad.AdFormat != AdFormat.BANNER)
				AdFinished?.Invoke(new AdResult { AdFormat = ad.AdFormat, Status = AdStatus.OK, Message = "CLOSE_FINISHED" });
		}
	}
}

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder { public AdRequest Build() { return new AdRequest(); } }
	}

	public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class Reward : EventArgs { }

	public class BannerView {
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Console.WriteLine("AdMob: banner " + adUnitId + (AdFill.On ? " loaded" : " not filled")); }
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public bool IsLoaded() { return loaded; }

		public void LoadAd(AdRequest request)
		{
			loaded = AdFill.On;
			Console.WriteLine("AdMob: interstitial " + adUnitId + (loaded ? " loaded" : " not filled"));
		}

		public void Show()
		{
			if (loaded)
				Console.WriteLine("AdMob: interstitial " + adUnitId + " shown");
			loaded = false;
		}

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("AdMob: interstitial " + adUnitId + " destroyed");
		}
	}

	public class RewardBasedVideoAd {
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public bool IsLoaded() { return loaded; }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = AdFill.On;
			Console.WriteLine("AdMob: rewarded video " + adUnitId + (loaded ? " loaded" : " not filled"));
			if (loaded)
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
		}

		// A loaded video is watched to the end and closed.
		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
