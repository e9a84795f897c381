// Stand-in for the Google Mobile Ads plugin, an ad service: the banner only logs what is asked of
// it. No ad is ever served, so its events are never raised.
using System;
using UnityEngine;

#pragma warning disable CS0067
namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request) => Debug.Log("Banner loaded");
		public void Show() => Debug.Log("Banner shown");
		public void Hide() => Debug.Log("Banner hidden");
	}
}
