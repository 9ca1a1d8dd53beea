using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Holds the configured ad placements ("ad_configs" list of the misc config) and finds one by
	/// its AdMob ad unit id, and the native ad placements ("native_ads" list) by id.
	/// </summary>
	public partial class SCAdConfigManager
	{
		private List<SCAdConfig> mAdConfigs = new List<SCAdConfig>();

		private List<SCNativeAdInfo> mNativeAdInfos = new List<SCNativeAdInfo>();

		private static readonly SCAdConfigManager instance = new SCAdConfigManager();

		public static SCAdConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Each ad config row has "name", "type" (SCAdConfigType), "network" (SCAdNetworkType) and
		/// "unit_id".
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mAdConfigs = SCJsonValue.GetRows(inJsonValue, "ad_configs", aRow => new SCAdConfig(SCJsonValue.GetString(aRow, "name", string.Empty),
				(SCAdConfigType)SCJsonValue.GetInt(aRow, "type", 0), (SCAdNetworkType)SCJsonValue.GetInt(aRow, "network", 0), SCJsonValue.GetString(aRow, "unit_id", string.Empty)));
			mNativeAdInfos = SCJsonValue.GetRows(inJsonValue, "native_ads", aRow => new SCNativeAdInfo(aRow));
		}

		/// <summary>
		/// The native ad placement inId, or null.
		/// </summary>
		public SCNativeAdInfo GetNativeAdInfoWithId(int inId)
		{
			return mNativeAdInfos.Find(aInfo => aInfo.GetId() == inId);
		}

		public SCAdConfig GetInterstitialAdConfigWithAdMobAdUnitId(string inAdUnitId)
		{
			return GetAdConfig(SCAdConfigType.SCAdConfigTypeInterstitial, inAdUnitId);
		}

		public SCAdConfig GetInterstitialAdConfigWithName(string inName)
		{
			return GetAdConfigWithName(SCAdConfigType.SCAdConfigTypeInterstitial, inName);
		}

		public SCAdConfig GetBannerAdConfigWithName(string inName)
		{
			return GetAdConfigWithName(SCAdConfigType.SCAdConfigTypeBanner, inName);
		}

		public SCAdConfig GetBannerAdConfigWithAdMobAdUnitId(string inAdUnitId)
		{
			return GetAdConfig(SCAdConfigType.SCAdConfigTypeBanner, inAdUnitId);
		}

		private SCAdConfig GetAdConfig(SCAdConfigType inAdConfigType, string inAdUnitId)
		{
			return mAdConfigs.Find(aAdConfig => aAdConfig.GetAdConfigType() == inAdConfigType && aAdConfig.GetAdNetworkType() == SCAdNetworkType.SCAdNetworkAdMob
				&& aAdConfig.GetAdUnitId() == inAdUnitId);
		}

		private SCAdConfig GetAdConfigWithName(SCAdConfigType inAdConfigType, string inName)
		{
			return mAdConfigs.Find(aAdConfig => aAdConfig.GetAdConfigType() == inAdConfigType && aAdConfig.GetName() == inName);
		}
	}
}
