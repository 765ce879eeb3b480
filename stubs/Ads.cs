// Stand-ins for the ad SDKs (AdMob, Facebook Audience Network, Unity Ads, Chartboost): every load is
// filled at once, and every ad shown writes one line naming the network and the kind of ad.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public List<string> Keywords = new List<string>();

		public class Builder {
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public enum AdSize { SmartBanner }

	public enum AdPosition { Bottom }

	public class InterstitialAd {
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed, OnAdFailedToLoad;

		public InterstitialAd (string adUnitId) { }
		/// <summary>
		/// Loading succeeds at once here, whereas the AdMob SDK loads over the network and reports
		/// later; this stub never raises OnAdFailedToLoad.
		/// </summary>
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }

		// Shown once; the user then closes it.
		public void Show () {
			Console.WriteLine("ad: AdMob interstitial");
			loaded = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy () { loaded = false; }
	}

	public class BannerView {
		public event EventHandler<EventArgs> OnAdClosed;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd (AdRequest request) { }
		public void Show () { Console.WriteLine("ad: AdMob banner"); }
		public void Destroy () { }

		// Stand-in only: the user comes back from the banner's ad.
		public void Close () { OnAdClosed?.Invoke(this, EventArgs.Empty); }
	}
}

namespace AudienceNetwork {

	public delegate void FBInterstitialAdBridgeCallback ();
	public delegate void FBInterstitialAdBridgeErrorCallback (string error);

	public class InterstitialAd {
		public FBInterstitialAdBridgeCallback InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick;
		public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;

		public InterstitialAd (string placementId) { }
		public void Register (UnityEngine.GameObject gameObject) { }
		/// <summary>
		/// InterstitialAdDidLoad runs inside LoadAd here, before it returns; the Audience Network
		/// SDK calls it later, once the ad has loaded.
		/// </summary>
		public void LoadAd () { InterstitialAdDidLoad?.Invoke(); }
		public void Show () { Console.WriteLine("ad: Facebook interstitial"); }
	}
}

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady () { return isInitialized; }
		public static void Show (string placementId, ShowOptions showOptions) {
			Console.WriteLine("ad: Unity Ads video");
			showOptions.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

namespace ChartboostSDK {

	public enum CBLocation { MainMenu }

	public static class Chartboost {
		public static void showInterstitial (CBLocation location) { Console.WriteLine("ad: Chartboost interstitial"); }
	}
}
