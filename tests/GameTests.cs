/*
 * Drives the example start with button names and key=value arguments, captures everything logged,
 * and checks saved values, the static ad handler, the Chartboost cache and the order of logged
 * lines. Play must open each test, since it resets the statics that Engine.Reset leaves alone and
 * replaces the console output. Says then searches the log as it builds up across later presses and
 * loads in the same test.
 */
using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that the tests, which share the engine's state, never run in parallel.
public class GameTests
{
	StringWriter log = new();

	// Runs the start from afresh, with no handler and no Chartboost ad left from another test.
	void Play(params string[] args)
	{
		Console.SetOut(log);
		AD_SDK_Requirments_Handler.adSdk = null;
		Chartboost.Started = false;
		Chartboost.Cached.Clear();
		Program.Main(args);
	}

	// The log holds these lines in this order.
	void Says(params string[] lines)
	{
		var at = 0;
		// Each search starts one character past the previous match, so a missing line gives
		// IndexOf -1, sets at to 0 and fails with that line as the message; a match at 10 makes
		// the next search start at 11.
		foreach (var line in lines) Assert.True((at = log.ToString().IndexOf(line, at) + 1) > 0, line);
	}

	[Theory]
	[InlineData("PersonalAdsPressed", "Yes", false)]
	[InlineData("NonPersonalAdsPressed", "No", true)]
	public void ConsentIsStoredThenApplied(string button, string stored, bool restricted)
	{
		Play(button);
		Assert.Equal(stored, PlayerPrefs.GetString("Personal", null));
		Says("Scene MainMenu loaded", "restricted: " + restricted);
	}

	[Theory]
	[InlineData("personalAds", false)]
	[InlineData("NonpersonalAds", true)]
	public void ConsentAppliedAtOnceStoresNothing(string button, bool restricted)
	{
		Play(button);
		Assert.Null(PlayerPrefs.GetString("Personal", null));
		Says("restricted: " + restricted, "Scene MainMenu loaded", "restricted: True");
	}

	[Fact]
	public void PrivacyPolicyOpensAndLoadsMainMenu()
	{
		Play("PrivacyPolicy");
		Says("https://privacy-policy.example/", "Scene MainMenu loaded");
	}

	[Fact]
	public void HandlerStartsTheSdksAndTheFirstIsAdSdk()
	{
		Play("PersonalAdsPressed");
		var first = AD_SDK_Requirments_Handler.adSdk;
		Says("banner loaded: ca-app-pub-1000/1", "Id = ca-app-pub-1000/1", "Id = ca-app-pub-1000/2", "unityAd_ID = 1000");
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
		// Loading MainMenu again builds a second handler, and the asserts below require the static
		// handler to remain the first one.
		SceneManager.LoadScene("MainMenu");
		Engine.Run(1);
		Assert.NotNull(first);
		Assert.Same(first, AD_SDK_Requirments_Handler.adSdk);
	}

	[Theory]
	[InlineData("LoadChartboostExample", "ChartboostExample")]
	[InlineData("LaodAD_SDK_Example", "AD_SDK_Example")]
	public void KeptHandlerShowsThenDestroysTheBanner(string button, string scene)
	{
		Play("PersonalAdsPressed", button, "displayBanner_Ad", "destroyBannerAd");
		Says("Scene " + scene, "banner shown", "banner hidden", "banner destroyed");
	}

	[Fact]
	public void InterstitialsShowAgainElseFallBack()
	{
		Play("PersonalAdsPressed", "displayAdMob_Inter", "showVideoAds", "displayChartboost_Interstatial", "displayChartboost_Interstatial");
		Says("AdMob interstitial shown", "AdMob interstitial shown", "Chartboost interstitial", "Chartboost interstitial");
		// With the cache empty, the Chartboost button is expected to fall back to an AdMob
		// interstitial.
		Chartboost.Cached.Clear();
		Program.Press("displayChartboost_Interstatial");
		Says("Chartboost interstitial", "Failed to be loaded = False", "AdMob interstitial shown");
		// A handler added with no Inspector values gets no ad ids, and the stub's InterstitialAd
		// never loads a blank id.
		new GameObject("Blank").AddComponent<AD_SDK_Requirments_Handler>().displayAdMob_Inter();
		Says("IsLoaded() status = False");
	}

	[Fact]
	public void ShowAdWaitsThreeSeconds()
	{
		Play("PersonalAdsPressed");
		SceneManager.LoadScene("Level1");
		Engine.Run(3);
		Assert.DoesNotContain("Showing ads", log.ToString());
		Engine.Run(1);
		Says("Showing ads", "AdMob interstitial shown");
		AD_SDK_Requirments_Handler.adSdk = null;
		SceneManager.LoadScene("Level3");
		Engine.Run(4);
		Says("AdsSdk is null");
	}

	[Fact]
	public void StartGameLoadsTheSelectedLevel()
	{
		Play("Coins=120", "SelectedLevel=2", "PersonalAdsPressed", "StartGame");
		Assert.Equal(120, PlayerPrefs.GetInt("AllScoreTemp"));
		Says("Scene Level2");
		// Without SelectedLevel, GetInt gives 0, so the test expects a request for Level0, which
		// is not in the build and leaves Loading active.
		Play("PersonalAdsPressed", "StartGame");
		Says("Level0 is not in the build");
		Assert.True(Engine.Objects.Find(o => o.name == "Loading").activeSelf);
	}
}
