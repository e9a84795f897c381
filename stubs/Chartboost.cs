// Stand-in for the Chartboost plugin, an ad service: interstitials are logged, not shown, and a
// rewarded video plays to its end at once.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default, MainMenu }

	public static class Chartboost
	{
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void cacheInterstitial(CBLocation location) => didCacheInterstitial?.Invoke(location);

		public static void showInterstitial(CBLocation location)
		{
			if (shouldDisplayInterstitial == null || shouldDisplayInterstitial(location))
				Debug.Log("Interstitial shown at " + location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			Debug.Log("Rewarded video played at " + location);
			didCompleteRewardedVideo?.Invoke(location, 0);
		}
	}
}
