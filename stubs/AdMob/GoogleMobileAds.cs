// Stand-in for AdMob (GoogleMobileAds.Api), an ad service: prints what it is asked and answers at once;
// an interstitial closes as soon as it is shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) {}
		public void LoadAd(AdRequest request) {}
		public void Show() { Engine.Log("AdMob: banner shown"); }
		public void Hide() { Engine.Log("AdMob: banner hidden"); }
		public void Destroy() { Engine.Log("AdMob: banner destroyed"); }
	}

	public class InterstitialAd
	{
		readonly string id;
		bool loaded;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId) { id = adUnitId; }

		/// <summary>
		/// Loading never fails here, so AdFailedToLoad is never raised; the real SDK loads over the
		/// network and raises it when a load fails.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Engine.Log("AdMob: interstitial " + id + " loaded");
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Engine.Log("AdMob: interstitial " + id + " shown");
			loaded = false;
			Engine.Log("AdMob: interstitial " + id + " closed");
			if (AdClosing != null) AdClosing(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
