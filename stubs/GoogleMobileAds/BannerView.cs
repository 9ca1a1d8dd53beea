// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: a banner that loads on the next frame (the caller registers the view after LoadAd) and shows once loaded.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		readonly string mAdUnitId;
		readonly AdSize mAdSize;
		readonly AdPosition mPosition;
		bool mLoaded = false;
		bool mDestroyed = false;

		public bool IsVisible { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			mAdUnitId = adUnitId;
			mAdSize = adSize;
			mPosition = position;
		}

		public void LoadAd(AdRequest request)
		{
			UnityEngine.EngineLoop.RunNextFrame(FinishLoad);
		}

		void FinishLoad()
		{
			// A destroyed view gets no more callbacks.
			if(mDestroyed)
			{
				return;
			}
			if(mAdSize == null)
			{
				if(OnAdFailedToLoad != null)
				{
					OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No ad size" });
				}
				return;
			}
			mLoaded = true;
			IsVisible = true;
			Debug.Log("[ad] banner " + mAdUnitId + " " + mAdSize.Width + "x" + mAdSize.Height + " shown at " + mPosition);
			if(OnAdLoaded != null)
			{
				OnAdLoaded(this, EventArgs.Empty);
			}
		}

		public void Show()
		{
			if(!mDestroyed && mLoaded && !IsVisible)
			{
				IsVisible = true;
				Debug.Log("[ad] banner " + mAdUnitId + " shown");
			}
		}

		public void Hide()
		{
			if(IsVisible)
			{
				IsVisible = false;
				Debug.Log("[ad] banner " + mAdUnitId + " hidden");
			}
		}

		public void Destroy()
		{
			mDestroyed = true;
			mLoaded = false;
			IsVisible = false;
		}
	}
}
