// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: the shared rewarded video, which loads at once and, shown, plays to the end, rewards and closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<Reward> OnAdRewarded;

		static readonly RewardBasedVideoAd sInstance = new RewardBasedVideoAd();

		string mAdUnitId = null;
		bool mLoaded = false;

		RewardBasedVideoAd()
		{
		}

		public static RewardBasedVideoAd Instance
		{
			get { return sInstance; }
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			mAdUnitId = adUnitId;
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

		public void Show()
		{
			if(!mLoaded)
			{
				return;
			}
			// One load serves one showing.
			mLoaded = false;
			Debug.Log("[ad] rewarded video " + mAdUnitId + " watched and closed");
			if(OnAdStarted != null)
			{
				OnAdStarted(this, EventArgs.Empty);
			}
			if(OnAdRewarded != null)
			{
				OnAdRewarded(this, new Reward());
			}
			if(OnAdClosed != null)
			{
				OnAdClosed(this, EventArgs.Empty);
			}
		}
	}
}
