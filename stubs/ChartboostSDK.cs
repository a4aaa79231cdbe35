// Stand-in for the Chartboost plug-in, not the SDK: no ad network; it prints its settings and keeps its cached ads.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation { public static readonly CBLocation Default = new(); }

	public static class CBExternal { public static void init() => Chartboost.Started = true; }

	public static class Chartboost
	{
		public static bool Started;
		public static HashSet<CBLocation> Cached = new();

		public static void restrictDataCollection(bool restrict) => Debug.Log("Chartboost data collection restricted: " + restrict);

		public static void setAutoCacheAds(bool autoCache) { }

		public static void cacheInterstitial(CBLocation location)
		{
			if (Started) Cached.Add(location);
		}

		public static bool hasInterstitial(CBLocation location) => Cached.Contains(location);

		public static void showInterstitial(CBLocation location)
		{
			if (Cached.Remove(location)) Debug.Log("Chartboost interstitial shown");
		}
	}
}
