using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api.Mediation.UnityAds;
using ChartboostSDK;

public class AD_SDK_Requirments_Handler : MonoBehaviour {

	#region admobAndRelatedIDs
	[SerializeField]
	private string Android_admob_bannerID;
	[SerializeField]
	private string Android_admob_InterID;
	[SerializeField]
	private string Android_unityAd_ID;

	[SerializeField]
	private string iOS_admob_bannerID;
	[SerializeField]
	private string iOS_admob_InterID;
	[SerializeField]
	private string iOS_unityAd_ID;

	public bool testMode_UnityAds = false;
	string admob_bannerID;
	string admob_InterID;
	string unityAd_ID;
	private InterstitialAd interstitial;
	private BannerView bannerView;
	#endregion

	//Invoking other scripts
	public static AD_SDK_Requirments_Handler adSdk;



	// Use this for initialization
	void Awake () {


		//Set Personalization Status
		if (PlayerPrefs.GetString ("Personal", "No").Equals ("Yes")) {
			// Only a stored "Yes" lifts the restriction; a missing key reads as "No".
			Chartboost.restrictDataCollection (false);

		} 
		else {
		Chartboost.restrictDataCollection (true);
		
		}


		//Request Admob ADs
		selectAdIds_Platform ();
		// selectAdIds_Platform must run first, because both requests read the IDs it sets.
		RequestBanner ();
		RequestInterstitial ();


		//Initialize and cache Chartboost interstitial.
		CBExternal.init ();
		Chartboost.setAutoCacheAds (true);
		// Caches the Default location, the only location the display methods check.
		Chartboost.cacheInterstitial (CBLocation.Default);

		//Debug logs after the function is done inorder to ensure that everything is working.
		Debug.Log(
			"Your AdMob Banner Id = " + admob_bannerID + 
			" -------------------------- Your AdMob Interstitial Id = " + admob_InterID + 
			" ------------------------------ Your unityAd_ID = " + unityAd_ID);

		//Keep track of all the loaded ads.
		DontDestroyOnLoad (this);

	}

	//Depending on the build setting, decide what ad IDs to use.
	private void selectAdIds_Platform()
	{

		#region Select_Android_Or_iOS
		#if UNITY_IOS
		admob_bannerID = iOS_admob_bannerID;
		admob_InterID = iOS_admob_InterID;
		unityAd_ID = iOS_unityAd_ID;
		#else
		admob_bannerID = Android_admob_bannerID;
		admob_InterID = Android_admob_InterID;
		unityAd_ID = Android_unityAd_ID;
		#endif
		#endregion
	}


	// Use this for initialization
	void Start () {
		
		//Keep track of ad functionns
		if(adSdk == null)
		{
			// The first instance to reach Start is kept; later instances leave adSdk unchanged.
			adSdk = this;
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//Destroys the AdMob Banner
	public void destroyBannerAd()
	{
		bannerView.Hide ();
		// RequestBanner runs only from Awake, so no new banner replaces this one.
		bannerView.Destroy ();
	}


	#region adMobFunctions
	//Creates and loads a new Banner asset
	private void RequestBanner()
	{
		
		bannerView = new BannerView(admob_bannerID, AdSize.SmartBanner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	//Creates and loads a new Interstitial asset
	private void RequestInterstitial()
	{
		interstitial = new InterstitialAd(admob_InterID);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd (request);
	}
		
	public void displayAdMob_Inter()
	{
		if (interstitial.IsLoaded()) 
		{
			interstitial.Show();
			Debug.Log ("Admob int is loaded..");
			// A shown InterstitialAd cannot be shown again, so a fresh one is loaded for the next
			// call.
			RequestInterstitial ();
		}
		else
		{
			Debug.Log ("Display Admob Interstitial was called but the interstitial.IsLoaded() status = "+interstitial.IsLoaded());
		}
	}

	public void displayBanner_Ad()
	{
		bannerView.Show ();
	}
	#endregion


	public void displayChartboost_Interstatial()
	{
		//Displays interstitial ad if available.
		if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
			// Re-caching after showing lets the next hasInterstitial check succeed.
			Chartboost.cacheInterstitial(CBLocation.Default);
		}

		//If Chartboost interstitial ad is not available, display AdMob interstitial
		else
		{
			Debug.Log ("Display Admob Interstitial because Chartboost Failed to be loaded = "+Chartboost.hasInterstitial (CBLocation.Default));
			// If AdMob has none loaded either, nothing is shown and only a log line is written.
			displayAdMob_Inter ();
		}

	}


	#region adMobInterstitial
	//Displays AdMob interstitial ad if available.
	public void showVideoAds()
	{
		displayAdMob_Inter ();
	}

	public void ShowRewardedAd()
	{
		
	}

	public void LoadChartboostExample()
	{
		SceneManager.LoadScene ("ChartboostExample");
	}

	public void LaodAD_SDK_Example()
	{
		SceneManager.LoadScene ("AD_SDK_Example");
	}
	#endregion

}
