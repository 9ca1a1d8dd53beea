using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Game-wide switches and limits from the variables config: video ad caps per day for payers
	/// and non-payers, which video networks are on, the level the video ad TV appears at, the
	/// event currency of in-app prices and SegTar events. Until the config is read, every network
	/// is off and every cap is 0.
	/// </summary>
	public partial class SCGameVariablesConfigManager
	{
		protected int mSuperSonicAdCountPerDayForPayers = 0;

		protected int mSuperSonicAdCountPerDayForNonPayers = 0;

		protected int mFBRewardedVideoAdCountPerDayForPayers = 0;

		protected int mFBRewardedVideoAdCountPerDayForNonPayers = 0;

		protected int mAdMobRewardedVideoAdCountPerDayForPayers = 0;

		protected int mAdMobRewardedVideoAdCountPerDayForNonPayers = 0;

		protected bool mShouldShowSuperSonicVideoAds = false;

		protected bool mCanShowFBRewardedVideoAds = false;

		protected bool mCanShowAdMobRewardedVideoAds = false;

		protected int mVideoAdShowLevel = 0;

		protected bool mIsEventIAPPriceConversionEnabled = false;

		protected string mEventIAPCurrencyCode = string.Empty;

		protected bool mIsSetTarEventsEnabled = false;

		private static SCGameVariablesConfigManager sInstance = null;

		public static SCGameVariablesConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCGameVariablesConfigManager();
			}
			return sInstance;
		}

		/// <summary>
		/// A missing key keeps the value it had.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mSuperSonicAdCountPerDayForPayers = SCJsonValue.GetInt(inJsonValue, "supersonic_ads_per_day_payers", mSuperSonicAdCountPerDayForPayers);
			mSuperSonicAdCountPerDayForNonPayers = SCJsonValue.GetInt(inJsonValue, "supersonic_ads_per_day_non_payers", mSuperSonicAdCountPerDayForNonPayers);
			mFBRewardedVideoAdCountPerDayForPayers = SCJsonValue.GetInt(inJsonValue, "fb_video_ads_per_day_payers", mFBRewardedVideoAdCountPerDayForPayers);
			mFBRewardedVideoAdCountPerDayForNonPayers = SCJsonValue.GetInt(inJsonValue, "fb_video_ads_per_day_non_payers", mFBRewardedVideoAdCountPerDayForNonPayers);
			mAdMobRewardedVideoAdCountPerDayForPayers = SCJsonValue.GetInt(inJsonValue, "admob_video_ads_per_day_payers", mAdMobRewardedVideoAdCountPerDayForPayers);
			mAdMobRewardedVideoAdCountPerDayForNonPayers = SCJsonValue.GetInt(inJsonValue, "admob_video_ads_per_day_non_payers", mAdMobRewardedVideoAdCountPerDayForNonPayers);
			mShouldShowSuperSonicVideoAds = SCJsonValue.GetBool(inJsonValue, "show_supersonic_video_ads", mShouldShowSuperSonicVideoAds);
			mCanShowFBRewardedVideoAds = SCJsonValue.GetBool(inJsonValue, "show_fb_video_ads", mCanShowFBRewardedVideoAds);
			mCanShowAdMobRewardedVideoAds = SCJsonValue.GetBool(inJsonValue, "show_admob_video_ads", mCanShowAdMobRewardedVideoAds);
			mVideoAdShowLevel = SCJsonValue.GetInt(inJsonValue, "video_ad_show_level", mVideoAdShowLevel);
			mIsEventIAPPriceConversionEnabled = SCJsonValue.GetBool(inJsonValue, "event_iap_price_conversion", mIsEventIAPPriceConversionEnabled);
			mEventIAPCurrencyCode = SCJsonValue.GetString(inJsonValue, "event_iap_currency_code", mEventIAPCurrencyCode);
			mIsSetTarEventsEnabled = SCJsonValue.GetBool(inJsonValue, "segtar_events_enabled", mIsSetTarEventsEnabled);
		}

		public int GetSuperSonicAdCountPerDayForPayers()
		{
			return mSuperSonicAdCountPerDayForPayers;
		}

		public int GetSuperSonicAdCountPerDayForNonPayers()
		{
			return mSuperSonicAdCountPerDayForNonPayers;
		}

		public int GetFBRewardedVideoAdCountPerDayForPayers()
		{
			return mFBRewardedVideoAdCountPerDayForPayers;
		}

		public int GetFBRewardedVideoAdCountPerDayForNonPayers()
		{
			return mFBRewardedVideoAdCountPerDayForNonPayers;
		}

		public int GetAdMobRewardedVideoAdCountPerDayForPayers()
		{
			return mAdMobRewardedVideoAdCountPerDayForPayers;
		}

		public int GetAdMobRewardedVideoAdCountPerDayForNonPayers()
		{
			return mAdMobRewardedVideoAdCountPerDayForNonPayers;
		}

		public bool ShouldShowSuperSonicVideoAds()
		{
			return mShouldShowSuperSonicVideoAds;
		}

		public bool CanShowFBRewardedVideoAds()
		{
			return mCanShowFBRewardedVideoAds;
		}

		public bool CanShowAdMobRewardedVideoAds()
		{
			return mCanShowAdMobRewardedVideoAds;
		}

		public int GetVideoAdShowLevel()
		{
			return mVideoAdShowLevel;
		}

		public bool IsEventIAPPriceConversionEnabled()
		{
			return mIsEventIAPPriceConversionEnabled;
		}

		public string GetEventIAPCurrencyCode()
		{
			return mEventIAPCurrencyCode;
		}

		public bool IsSetTarEventsEnabled()
		{
			return mIsSetTarEventsEnabled;
		}
	}
}
