using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Holds the configured ad placements (filled from config) and finds one by its AdMob ad unit id.
	/// </summary>
	public partial class SCAdConfigManager
	{
		private List<SCAdConfig> mAdConfigs = new List<SCAdConfig>();

		private static readonly SCAdConfigManager instance = new SCAdConfigManager();

		public static SCAdConfigManager Instance
		{
			get { return instance; }
		}

		public SCAdConfig GetInterstitialAdConfigWithAdMobAdUnitId(string inAdUnitId)
		{
			return GetAdConfig(SCAdConfigType.SCAdConfigTypeInterstitial, inAdUnitId);
		}

		public SCAdConfig GetBannerAdConfigWithAdMobAdUnitId(string inAdUnitId)
		{
			return GetAdConfig(SCAdConfigType.SCAdConfigTypeBanner, inAdUnitId);
		}

		private SCAdConfig GetAdConfig(SCAdConfigType inAdConfigType, string inAdUnitId)
		{
			foreach(SCAdConfig aAdConfig in mAdConfigs)
			{
				if(aAdConfig.GetAdConfigType() == inAdConfigType && aAdConfig.GetAdNetworkType() == SCAdNetworkType.SCAdNetworkAdMob && aAdConfig.GetAdUnitId() == inAdUnitId)
				{
					return aAdConfig;
				}
			}
			return null;
		}
	}
}
