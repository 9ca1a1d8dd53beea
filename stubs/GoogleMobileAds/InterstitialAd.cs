// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: a single-use full-screen ad that loads at once and, shown, reports itself seen and closed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;

		readonly string mAdUnitId;
		bool mLoaded = false;
		bool mShown = false;
		bool mDestroyed = false;

		public InterstitialAd(string adUnitId)
		{
			mAdUnitId = adUnitId;
		}

		/// <summary>
		/// OnAdLoaded fires within this call; the SDK loads over the network and answers later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			if(mDestroyed || mShown)
			{
				if(OnAdFailedToLoad != null)
				{
					OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = mDestroyed ? "Ad was destroyed" : "Ad was already shown" });
				}
				return;
			}
			mLoaded = true;
			if(OnAdLoaded != null)
			{
				OnAdLoaded(this, EventArgs.Empty);
			}
		}

		public bool IsLoaded()
		{
			return mLoaded;
		}

		/// <summary>
		/// OnAdClosed fires at once, not on dismissal.
		/// </summary>
		public void Show()
		{
			if(!mLoaded)
			{
				return;
			}
			mLoaded = false;
			mShown = true;
			Debug.Log("[ad] interstitial " + mAdUnitId + " shown and closed");
			if(OnAdOpening != null)
			{
				OnAdOpening(this, EventArgs.Empty);
			}
			if(OnAdClosed != null)
			{
				OnAdClosed(this, EventArgs.Empty);
			}
		}

		public void Destroy()
		{
			mDestroyed = true;
			mLoaded = false;
		}
	}
}
