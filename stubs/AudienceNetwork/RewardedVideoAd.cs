// Stand-in for the Facebook Audience Network Unity SDK: a rewarded video that loads at once and, shown, plays to the end and closes.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public class RewardedVideoAd : IDisposable
	{
		public Action<string> RewardedVideoAdDidFailWithError { get; set; }
		public Action RewardedVideoAdDidClose { get; set; }
		public Action RewardedVideoAdComplete { get; set; }

		readonly string mPlacementId;
		GameObject mRegisteredObject = null;
		bool mValid = false;
		bool mDisposed = false;

		public RewardedVideoAd(string placementId)
		{
			mPlacementId = placementId;
		}

		// The object the ad is shown over (named in the log).
		public void Register(GameObject gameObject)
		{
			mRegisteredObject = gameObject;
		}

		public void LoadAd()
		{
			if(mDisposed)
			{
				if(RewardedVideoAdDidFailWithError != null)
				{
					RewardedVideoAdDidFailWithError("Ad was disposed");
				}
				return;
			}
			mValid = true;
		}

		public bool IsValid()
		{
			return mValid && !mDisposed;
		}

		public bool Show()
		{
			if(!IsValid())
			{
				return false;
			}
			// One load serves one showing.
			mValid = false;
			Debug.Log("[ad] audience network video " + mPlacementId + " watched and closed" + (mRegisteredObject != null ? " (on " + mRegisteredObject.name + ")" : string.Empty));
			if(RewardedVideoAdComplete != null)
			{
				RewardedVideoAdComplete();
			}
			if(RewardedVideoAdDidClose != null)
			{
				RewardedVideoAdDidClose();
			}
			return true;
		}

		public void Dispose()
		{
			mDisposed = true;
			mValid = false;
			mRegisteredObject = null;
		}
	}
}
