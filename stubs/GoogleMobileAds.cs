// Stand-in for the Google Mobile Ads plug-in, not the SDK: no ad network; each ad prints what it does.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder { public AdRequest Build() => new(); }
	}

	public class AdSize { public static readonly AdSize SmartBanner = new(); }

	public enum AdPosition { Top }

	public class BannerView
	{
		string id;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) => id = adUnitId;

		public void LoadAd(AdRequest request) => Say("loaded");
		public void Show() => Say("shown");
		public void Hide() => Say("hidden");
		public void Destroy() => Say("destroyed");
		void Say(string what) => Debug.Log("AdMob banner " + what + ": " + id);
	}

	public class InterstitialAd
	{
		string id;
		bool loaded;

		public InterstitialAd(string adUnitId) => id = adUnitId;

		// A blank ad unit id fails to load, as an invalid one does.
		public void LoadAd(AdRequest request) => loaded = !string.IsNullOrWhiteSpace(id);
		public bool IsLoaded() => loaded;

		public void Show()
		{
			Debug.Log("AdMob interstitial shown: " + id);
			loaded = false;
		}
	}
}

namespace GoogleMobileAds.Api.Mediation.UnityAds { }
