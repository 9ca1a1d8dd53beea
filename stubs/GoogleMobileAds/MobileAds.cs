// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: SDK start-up.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId)
		{
			Debug.Log("MobileAds: initialized for " + appId);
		}
	}
}
