namespace StarChef
{
	/// <summary>
	/// Shows the game's ads by the place they are for, through the ad network of the place's
	/// config.
	/// </summary>
	public class SCAdManager
	{
		private static readonly SCAdManager instance = new SCAdManager();

		public static SCAdManager Instance
		{
			get { return instance; }
		}

		public void LoadInterstiaialAd(SCInterstitialAdConfigId inConfigId)
		{
			SCAdMobManager.Instance.LoadInterstitialAd(GetInterstitialAdUnitId(inConfigId));
		}

		/// <summary>
		/// Shows the place's interstitial once it has loaded; otherwise nothing is shown.
		/// </summary>
		public void ShowInterstiaialAd(SCInterstitialAdConfigId inConfigId)
		{
			SCAdMobManager.Instance.ShowInterstitialAd(GetInterstitialAdUnitId(inConfigId));
		}

		public void LoadBannerAd(SCBannerAdConfigId inConfigId)
		{
			SCAdMobManager.Instance.LoadBannerAd(GetBannerAdUnitId(inConfigId), GoogleMobileAds.Api.AdSize.Banner);
		}

		public void ShowBannerAd(SCBannerAdConfigId inConfigId)
		{
			SCAdMobManager.Instance.ShowBannerAd(GetBannerAdUnitId(inConfigId));
		}

		public void HideBannerAd(SCBannerAdConfigId inConfigId)
		{
			SCAdMobManager.Instance.HideBannerAd(GetBannerAdUnitId(inConfigId));
		}

		/// <summary>
		/// The ad unit of the banner config named after the screen; null without one.
		/// </summary>
		private string GetBannerAdUnitId(SCBannerAdConfigId inConfigId)
		{
			return GetAdUnitId(SCAdConfigManager.Instance.GetBannerAdConfigWithName(inConfigId.ToString()));
		}

		/// <summary>
		/// The ad unit of the interstitial config named after the place; null without one.
		/// </summary>
		private string GetInterstitialAdUnitId(SCInterstitialAdConfigId inConfigId)
		{
			return GetAdUnitId(SCAdConfigManager.Instance.GetInterstitialAdConfigWithName(inConfigId.ToString()));
		}

		private string GetAdUnitId(SCAdConfig inAdConfig)
		{
			return (inAdConfig != null) ? inAdConfig.GetAdUnitId() : null;
		}

		/// <summary>
		/// The Audience Network interstitial for the placement (11: leaving the achievements);
		/// the network's stand-in has no interstitials, so the request is logged.
		/// </summary>
		public void ShowFBInterstitialWithPlacement(int inPlacement)
		{
			DebugLog.Log("FB interstitial at placement " + inPlacement);
		}

		/// <summary>
		/// A native ad shows once its ad has loaded for its placement.
		/// </summary>
		public bool CanShowNativeAd(SCNativeAdInfo inInfo)
		{
			return inInfo != null && CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inInfo.GetPlacementId()) != null;
		}

		public void ShowNativeAdView(SCNativeAdInfo inInfo)
		{
			DebugLog.Log("Native ad shown for placement " + inInfo.GetPlacementId());
		}
	}
}
