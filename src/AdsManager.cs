using UnityEngine;
using System;
using GoogleMobileAds.Api;
using AudienceNetwork;
using UnityEngine.Advertisements;
using ChartboostSDK;


/// <summary>
/// Ads manager.
/// </summary>
public class AdsManager : SingletonBehaviour<AdsManager>
{
	//== Public Variables ==
	public string AdmobAndroidBanner = string.Empty;	//ADMob Android Banner Ad ID
	public string AdmobAndroidInter = string.Empty;	//ADMob Android Interstitial Ad ID
	public string AdmobIOSBanner = string.Empty;		//ADMob IOS Banner Ad ID
	public string AdmobIOSInter = string.Empty;		//ADMob IOS Interstitial Ad ID
	public string AdMobKeywords = string.Empty;	//ADMob Keywords

	public string FacebookAndroidInterId = string.Empty; 	//Facebook Interstitial Android 
	public string FacebookIOSInterId = string.Empty; 		//Facebook Interstitial IOS 

	public static int i=0;	//Number of times other ads were requested

	public  bool EnableAdmobInter;	//Enable Admob Full Screen
	public  bool EnableAdmobBanner;		//Enable Admob Banner

	public bool IsGuideGame;

	private static bool objCreated = false;	//indicate when the single instance has been created

	private GoogleMobileAds.Api.InterstitialAd contentAds;	//ADMob content Interstitial ADs
	private BannerView bannerAds;			//ADMob content Banner ADs

	private AudienceNetwork.InterstitialAd fbInterAds;		//Facebook Interstitial ADs
	private bool fbLoaded = false;	//indicate when Facebook Loaded Ad's Completed.

	private AdRequest adsReqInter;	//request ads
	private AdRequest adsReqBanner;		//request ads

	//Default creator class
	void Awake ()	
	{
		if(!objCreated) {
			objCreated = true;

			_instance = this;
			DontDestroyOnLoad(_instance);

			//Load Facebook Interstitial
			Debug.Log("Facebook Interstitial Loading." + IsGuideGame);

			if(!IsGuideGame) {
				Debug.Log("Facebook Interstitial Loading.");
				fbInterAds = new AudienceNetwork.InterstitialAd(FacebookAndroidInterId);
				fbInterAds.Register(this.gameObject);

				// Set delegates to get notified on changes or when the user interacts with the ad.
				fbInterAds.InterstitialAdDidLoad = (delegate() {
					Debug.Log("Facebook Interstitial ad loaded.");
					fbLoaded = true;
				});
				fbInterAds.InterstitialAdDidFailWithError = (delegate(string error) {
					Debug.Log("Facebook Interstitial ad failed to load with error: " + error);
				});
				fbInterAds.InterstitialAdWillLogImpression = (delegate() {
					Debug.Log("Facebook Interstitial ad logged impression.");
				});
				fbInterAds.InterstitialAdDidClick = (delegate() {
					Debug.Log("Facebook Interstitial ad clicked.");
				});

				// Initiate a request to load an ad.
				fbInterAds.LoadAd();        
			}
			
			adsReqInter = new AdRequest.Builder().Build();
			adsReqInter.Keywords.Add(AdMobKeywords);

			if(EnableAdmobInter) {

				//<------ ADMOB INTERSTITIAL -------->
				if (contentAds == null) {
					contentAds = new GoogleMobileAds.Api.InterstitialAd(AdmobAndroidInter);
					contentAds.LoadAd(adsReqInter);

					//<------ EVENT AD CALL ------>
					contentAds.OnAdClosed += AdsClosedInters;
					contentAds.OnAdFailedToLoad+= AdsClosedInters;
				}
			}


			//<------ ADMOB BANNER -------->
			if(EnableAdmobBanner) {
				
				adsReqBanner = new AdRequest.Builder().Build();
				if (bannerAds == null) {
					bannerAds = new BannerView(AdmobAndroidBanner, AdSize.SmartBanner, AdPosition.Bottom);
					
					bannerAds.LoadAd(adsReqBanner);
					bannerAds.OnAdClosed += AdsClosedBanner;
				}
			}
		}
		else {
			DestroyImmediate(gameObject);
		}
	}

	System.Collections.IEnumerator Start()
	{
		if(IsGuideGame) {
        	   	string gameId = null;
	        #if UNITY_ANDROID
	            gameId = "YOUR_ANDROID_GAME_ID";
	        #elif UNITY_IOS
	            gameId = "YOUR_IOS_GAME_ID";
	        #endif
			if (Advertisement.isSupported && !Advertisement.isInitialized) {
				Advertisement.Initialize(gameId, false);
			}

	        while (!Advertisement.isInitialized || !Advertisement.IsReady()) {
				yield return new WaitForSeconds(0.5f);
    	    }
		}

		showOthesAds ();
	}

	void HandleShowResult (UnityEngine.Advertisements.ShowResult result)
	{
		if(!EnableAdmobInter)
			Chartboost.showInterstitial(CBLocation.MainMenu);
	}

	void AdsClosedInters(object sender, EventArgs e) {
		Debug.Log("InterAds Close");
		if(EnableAdmobInter && ReferenceEquals(sender,contentAds)) {

			contentAds.Destroy();
			contentAds = new GoogleMobileAds.Api.InterstitialAd(AdmobAndroidInter);
			contentAds.LoadAd(adsReqInter);

			contentAds.OnAdClosed += AdsClosedInters;
			contentAds.OnAdFailedToLoad+= AdsClosedInters;
		}
		showOthesAds();
	}

	public void showOthesAds()
	{
		if(IsGuideGame) {
			
			ShowOptions showOptions = new ShowOptions();
			showOptions.resultCallback = HandleShowResult;

			switch(i%2) {
				case 0:
					if(Advertisement.IsReady())
						Advertisement.Show(string.Empty, showOptions);
				break;
				default:
					Chartboost.showInterstitial(CBLocation.MainMenu);
		
					break;
			}
		}
		else {
			//Check Facebook Interstitial ADs is loaded or not
			//If laoded -> show 

			if(fbLoaded) {
				fbInterAds.Show();
				fbLoaded = false;
			}
			if (fbInterAds != null) {
				fbInterAds.LoadAd();
			}   
		}
		i++;
	}

	//Show ADs
	public void showAdmob() {
		Debug.Log("showContentAds");
		if (EnableAdmobInter) {
			//Admob ADs is available and loaded
			if(contentAds.IsLoaded()) {
				contentAds.Show();
			}
		} else {
			if(IsGuideGame) {
				ShowOptions showOptions = new ShowOptions();
				showOptions.resultCallback = HandleShowResult;

				if(Advertisement.IsReady())
						Advertisement.Show(string.Empty, showOptions);

			}
			else {
				//Check Facebook Interstitial ADs is loaded or not
				//If laoded -> show 
				if(fbLoaded) {
					fbInterAds.Show();
					fbLoaded = false;
				}
			}
		}

	}

	void AdsClosedBanner(object sender, EventArgs e) {
		Debug.Log("BannerAds Close");
		if(ReferenceEquals(sender,bannerAds)) {
			bannerAds.Destroy();
			bannerAds = new BannerView(AdmobAndroidBanner, AdSize.SmartBanner, AdPosition.Bottom);
			bannerAds.LoadAd(adsReqBanner);
			
			bannerAds.OnAdClosed += AdsClosedBanner;
		}
	}
	public void ShowBannerAds() {
		Debug.Log("showBannerAds");
		if(EnableAdmobBanner)
			bannerAds.Show();
	}

	//Facebook callbacks
	static FBInterstitialAdBridgeErrorCallback fbErrorCallback;
	static FBInterstitialAdBridgeCallback fbFirstCallback;
	static FBInterstitialAdBridgeCallback fbSecondCallback;
}
