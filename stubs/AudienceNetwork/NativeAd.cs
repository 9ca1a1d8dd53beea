// Stand-in for the Facebook Audience Network Unity SDK: a native ad that loads at once with a blank icon texture.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public class NativeAd
	{
		public Action NativeAdDidLoad { get; set; }

		public Texture2D IconImage { get; private set; }

		readonly string mPlacementId;

		public NativeAd(string placementId)
		{
			mPlacementId = placementId;
		}

		public void LoadAd()
		{
			IconImage = new Texture2D { name = mPlacementId + "_icon", width = 128, height = 128 };
			Debug.Log("[ad] audience network native ad " + mPlacementId + " loaded");
			if(NativeAdDidLoad != null)
			{
				NativeAdDidLoad();
			}
		}
	}
}
