using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.Events;

public class Ads_Manager : MonoBehaviour {
	[HideInInspector]
	public static Ads_Manager _instance;

	[Tooltip("Assign App IDs here!")]
	public string androidAppID;
	[Tooltip("Assign App IDs here!")]
	public string iosAppID;

	[Header("Assign all banner ads in sequence here!")]
	public BannerAds[] allBannerAds;

	[Header("Assign all interstitials in sequence here!")]
	public InterstitialAds[] allInterstitialAds;

	[Header("Assign all rewarded ads here!")]
	public RewardedAds[] allRewardedAds;

	[Header("Assign all unity ads in sequence here!")]
	public UnityRewardedAds[] allUnityRewardedAds;

	private int lastInterstitialAdIndex = -1;
	private int lastRewardedAdIndex = -1;

	private bool wasInterstitialJustClosed;
	private bool rewardedAdCompleted;
	private bool rewardedAdClosed;

	#region ENUMS

	public enum theAdSizes{
		Banner ,
		LargeBanner,
		MediumRectangle,
		FullBanner,
		SmartBanner
	}

	#endregion

	#region CLASSES
	[Serializable]
	public class BannerAds{
		[Tooltip("If you want to name the ad.")]
		public string adName;
		[Tooltip("The android ad Id for banner ad.")]
		public string adIDAndroid;
		[Tooltip("The IOs ad Id for banner ad.")]
		public string adIDIos;
		[Tooltip("Position of the ad.")]
		public AdPosition position;
		[Tooltip("Banner - 320 x 50\nLarge Banner - 320 x 100\nMedium Rectangle - 300 x 250\nFull Size Banner - 468 x 60, used in tablets\nSmart Banner , according to screen width")]
		public theAdSizes bannerSize;
		public BannerView theBannerView;
		[Tooltip("Is the banner requested?")]
		public bool bannerRequested;
		public Text debugText;
	}

	[Serializable]
	public class InterstitialAds
	{
		[Tooltip("If you want to name the ad.")]
		public string adName;
		[Tooltip("The android ad Id for banner ad.")]
		public string adIDAndroid;
		[Tooltip("The IOs ad Id for banner ad.")]
		public string adIDIos;
		public InterstitialAd theInterstitial;
		[Tooltip("Leave it as it is , if you don't need meditation")]
		public bool migrateToUnityAds;
		public Text debugText;
	}

	[Serializable]
	public class RewardedAds
	{
		[Tooltip("If you want to name the ad.")]
		public string adName;
		[Tooltip("The android ad Id for banner ad.")]
		public string adIDAndroid;
		[Tooltip("The IOs ad Id for banner ad.")]
		public string adIDIos;
		public RewardBasedVideoAd theRewardedAd;
		[Tooltip("Assign your own method here!")]
		public UnityEvent OnReward;
		public Text debugText;
		[Tooltip("Leave it at -1 , if you don't need meditation , else enter the index of the ad you want to show")]
		public int migrateToUnityAdIndex = -1;
	}

	[Serializable]
	public class UnityRewardedAds
	{
		[Tooltip("If you want to name the ad.")]
		public string adName;
		public UnityEvent OnAdComplete;

		public void HandleResultsRewarded(ShowResult result)
		{
			switch (result)
			{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully finished , give reward!");
				PlayerPrefManager.setAdWatchCount(PlayerPrefManager.getAdWatchCount() + 1);
				OnAdComplete.Invoke();
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
			}
		}
	}
	#endregion
	#region INITIALISE
	public Text debugText;
	private void Awake()
	{
		if (_instance != null) { Destroy (gameObject); return ; }
		_instance = this;
		DontDestroyOnLoad (_instance);
	}

	private void Start(){
		string appId =
			#if UNITY_ANDROID
			androidAppID
		#elif UNITY_IOS
			iosAppID
		#else
			"unexpected_platform"
		#endif
		;

		MobileAds.SetiOSAppPauseOnBackground (true);
		MobileAds.Initialize (appId);

		StartCoroutine (LoadAllInterstitialAdsAtStart ());

		foreach (RewardedAds ad in allRewardedAds) {
			ad.theRewardedAd = RewardBasedVideoAd.Instance;
		}
		allRewardedAds [0].theRewardedAd.OnAdClosed += HandleRewardBasedVideoClosed;
		allRewardedAds [0].theRewardedAd.OnAdRewarded += HandleGivingRewardOnAdCompletion;
		RequestFirstRewarded ();
	}

	#endregion
	#region REWARDED_ADS
	private void RequestFirstRewarded(){
		RewardedAds adToShow = allRewardedAds [0];
		string adId =
			#if UNITY_ANDROID
			adToShow.adIDAndroid
		#elif UNITY_IOS
			adToShow.adIDIos
		#else
			"unexpected_platform"
		#endif
		;
		AdRequest requestNormal = new AdRequest.Builder().Build();
		adToShow.theRewardedAd.LoadAd (requestNormal, adId);
	}
	#endregion

	#region BANNER_ADS
	public void RequestBanner(int index)//our ads
	{
		if (allBannerAds.Length > 0) {
			BannerAds adToShow = allBannerAds [index];
			//destroy previous
			if (adToShow.theBannerView != null) {
				adToShow.theBannerView.Destroy ();
			}
			string adId =
				#if UNITY_ANDROID
				adToShow.adIDAndroid
			#elif UNITY_IOS
				adToShow.adIDIos
			#else
				"unexpected_platform"
			#endif
			;
			AdSize adSize = AdSize.Banner;
			switch (adToShow.bannerSize) {
			case theAdSizes.Banner:
				adSize = AdSize.Banner;
				break;
			case theAdSizes.FullBanner:
				adSize = AdSize.IABBanner;
				break;
			case theAdSizes.LargeBanner:
				adSize = new AdSize (320, 100);
				break;
			case theAdSizes.MediumRectangle:
				adSize = AdSize.MediumRectangle;
				break;
			case theAdSizes.SmartBanner:
				adSize = AdSize.SmartBanner;
				break;
			}

			adToShow.theBannerView = new BannerView(adId, adSize, adToShow.position);
			AdRequest requestNormal = new AdRequest.Builder().Build();
			adToShow.theBannerView.LoadAd(requestNormal);
			adToShow.bannerRequested = true;
			Debug.Log ("Banner view shown : " + adToShow.adName);
			adToShow.debugText.text = "Banner view shown : " + adToShow.adName;

		} else {
			Debug.LogError ("Please Add Some Banner Ads before Requesting!");
		}

	}

	public void RequestBanner(string name)//our ads
	{
		int i = -1;
		for (int x = 0; x < allBannerAds.Length; x++) {
			if (allBannerAds [x].adName == name) {
				i = x;
			}
		}
		if (i == -1) {
			Debug.LogError ("Can not find banner ad: " + name);
		} else {
			RequestBanner (i);
		}

	}

	public void DestroyBanner(int i)
	{
		BannerAds adToShow = allBannerAds [i];
		if (adToShow.bannerRequested) {
			adToShow.bannerRequested = false;
			adToShow.theBannerView.Destroy();
			Debug.Log ("Destroying Banner : " + adToShow.adName);
		} else {
			Debug.Log ("Can't destroy Banner : " + adToShow.adName + ", as it was not requested!");
		}

	}
	#endregion
	#region INTERSTITIAL_ADS
	//Show Your Interstitial Ads Here with index
	public void ShowInterstitialAd(int index){
		InterstitialAds adToShow = allInterstitialAds [index];
		if (adToShow.theInterstitial != null && adToShow.theInterstitial.IsLoaded ()) {
			lastInterstitialAdIndex = index;
			Debug.Log (adToShow.adName + " was loaded! Showing it now!");
			adToShow.debugText.text = adToShow.adName + " was loaded! Showing it now!";
			adToShow.theInterstitial.Show ();
		} else {
			if (!adToShow.migrateToUnityAds) {

				Debug.Log (adToShow.adName + " was not loaded! Requesting it now!");
				adToShow.debugText.text = adToShow.adName + " was not loaded! Requesting it now!";
				RequestInterstitial (index);
			}else{
				Debug.Log (adToShow.adName + " was not loaded! Showing unity normal!");
				adToShow.debugText.text = adToShow.adName + " was not loaded! Showing unity normal!";
				RequestInterstitial (index);
				ShowUnityNormalAd ();
			}
		}
	}

	public void RequestInterstitial(int index)
	{
		InterstitialAds adToShow = allInterstitialAds [index];

		string adId =
			#if UNITY_ANDROID
			adToShow.adIDAndroid
		#elif UNITY_IOS
			adToShow.adIDIos
		#else
			"unexpected_platform"
		#endif
		;
		if (adToShow.theInterstitial != null) {
			adToShow.theInterstitial.Destroy ();
		}
		adToShow.theInterstitial = new InterstitialAd (adId);
		adToShow.theInterstitial.OnAdLoaded += HandleOnAdLoadedInterstitial;
		adToShow.theInterstitial.OnAdClosed += HandleOnAdClosed;
		AdRequest request = new AdRequest.Builder().Build();
		adToShow.theInterstitial.LoadAd(request);

		Debug.Log ("Requested Interstitial : " + adToShow.adName);
	}

	public void HandleOnAdLoadedInterstitial(object sender, EventArgs args)
	{
		Debug.Log("Interstitial Ad Loaded Successfuly!");

		allInterstitialAds [0].debugText.text = "Interstitial Ad Loaded successfully";
	}
	public void HandleOnAdClosed(object sender, EventArgs args){
		wasInterstitialJustClosed = true;
	}

	//show ads by name
	public void ShowInterstitialAd(string name)
	{
		int i = -1;
		for (int x = 0; x < allInterstitialAds.Length; x++) {
			if (allInterstitialAds [x].adName == name) {
				i = x;
			}
		}
		if (i == -1) {
			Debug.LogError ("Can not find interstitial ad: " + name);
		} else {
			ShowInterstitialAd (i);
		}
	}

	private IEnumerator LoadAllInterstitialAdsAtStart(){
		debugText.text = "Starting Loading of interstitals at Start!";
		Debug.Log("Starting Loading of interstitals at Start!");

		for (int i = 0; i < allInterstitialAds.Length; i++) {
			bool failed = false;
			RequestInterstitial (i);
			allInterstitialAds [i].theInterstitial.OnAdFailedToLoad += (sender, args) => failed = true;
			while (!failed && !allInterstitialAds [i].theInterstitial.IsLoaded ()) {
				yield return null;
			}
		}
		Debug.Log("Completing Loading of interstitals at Start!");
		debugText.text = "Completing Loading of interstitals at Start!";
	}
	#endregion
	#region REWARDED_VIDEO

	// Show Rewarded Video Ad With Index
	public void ShowRewardedAd(int index){
		RewardedAds adToShow = allRewardedAds [index];
		if (adToShow.theRewardedAd.IsLoaded ()) {
			lastRewardedAdIndex = index;
			Debug.Log ("Showing Rewarded ad : " + adToShow.adName + " as it was loaded!");
			adToShow.debugText.text = "Showing Rewarded ad : " + adToShow.adName + " as it was loaded!";
			adToShow.theRewardedAd.Show();
		} else {
			if (adToShow.migrateToUnityAdIndex == -1) {
				Debug.Log ("Requesting Rewarded ad : " + adToShow.adName + " again, as it was not loaded!");
				adToShow.debugText.text = "Requesting Rewarded ad : " + adToShow.adName + " again, as it was not loaded!";
				RequestFirstRewarded ();
			} else {
				Debug.Log ("Showing unity ad for : " + adToShow.adName + ", as it was not loaded!");
				adToShow.debugText.text = "Showing unity ad for : " + adToShow.adName + ", as it was not loaded!";
				ShowUnityRewardedAd (adToShow.migrateToUnityAdIndex);
				RequestFirstRewarded();
			}

		}
	}

	public void HandleGivingRewardOnAdCompletion(object sender, Reward args){
		rewardedAdCompleted = true;
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		rewardedAdClosed = true;
	}
	#endregion

	#region UNITY_ADS
	public Action _unityRewardEvent = delegate { };

	public void ShowUnityRewardedAd(){
		if (Advertisement.IsReady("rewardedVideo"))
			Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result => { if (result == ShowResult.Finished) { PlayerPrefManager.setAdWatchCount(PlayerPrefManager.getAdWatchCount() + 1); _unityRewardEvent(); } } });
		else
			Debug.Log("Advertisement not ready");
	}

	//Calll Ads with index
	public void ShowUnityRewardedAd(int index){

		UnityRewardedAds adToShow = allUnityRewardedAds [index];
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = adToShow.HandleResultsRewarded };
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			Debug.Log("Advertisement not ready");
		}
	}
	public void ShowUnityNormalAd()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			Debug.Log("Advertisement not ready");
		}
	}
	#endregion
	private void Update(){
		if (wasInterstitialJustClosed) {
			wasInterstitialJustClosed = false;
			InterstitialAds adThatWasClosed = allInterstitialAds [lastInterstitialAdIndex];
			Debug.Log ("Ad was closed : " + adThatWasClosed.adName + ", re - requesting it!");
			debugText.text = "Ad was closed : " + adThatWasClosed.adName + ", re - requesting it!";
			RequestInterstitial (lastInterstitialAdIndex);
		}

		if (rewardedAdClosed && !rewardedAdCompleted) {
			rewardedAdClosed = false;
			Debug.Log ("Since Rewarded Ad: " + allRewardedAds [lastRewardedAdIndex].adName + " was closed , we need to reload it!");
			debugText.text = "Since Rewarded Ad: " + allRewardedAds [lastRewardedAdIndex].adName + " was closed , we need to reload it!";
			RequestFirstRewarded ();
		}

		if (rewardedAdCompleted) {
			rewardedAdCompleted = false;
			rewardedAdClosed = false;
			Debug.Log ("Giving Reward for : " + allRewardedAds [lastRewardedAdIndex].adName);
			debugText.text = "Giving Reward for : " + allRewardedAds [lastRewardedAdIndex].adName;
			PlayerPrefManager.setAdWatchCount(PlayerPrefManager.getAdWatchCount() + 1);
			allRewardedAds [lastRewardedAdIndex].OnReward.Invoke ();
			RequestFirstRewarded ();
		}
	}

	private void OnApplicationExit(){
		foreach (BannerAds ad in allBannerAds) {
			if (ad.bannerRequested) {
				ad.theBannerView.Destroy();
			}
		}
		foreach (InterstitialAds ad in allInterstitialAds) {
			if (ad.theInterstitial.IsLoaded()) {
				ad.theInterstitial.Destroy ();
			}
		}
	}
}
