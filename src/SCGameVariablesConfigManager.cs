/*
 * A single shared object holds game-wide tuning values from the variables config and hands them
 * out through plain getters. InitFromJSON reads the base config and passes each value's current
 * setting as the default, so values build up across calls. It ends with three group readers (order
 * logic, order-now, sales), which the SegTar override methods reuse to rewrite just their own
 * group and then report the segment's name to analytics. Cash prices come from dividing an amount
 * by a configured "per cash" rate and rounding up. Level and friend tables are sorted
 * dictionaries, which the next-tier lookups walk in ascending key order.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Game-wide switches and limits from the variables config: video ad caps per day for payers
	/// and non-payers, which video networks are on, the level the video ad TV appears at, the
	/// event currency of in-app prices and SegTar events, the prices of time, coins and goodies in
	/// cash, catering, order-now, food truck and chef store settings, help requests and social
	/// links. Until the config is read, every network and feature is off and every value is 0.
	/// SegTar segment files may override the order logic (catering), order-now and sales values.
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

		protected int mCatBonusCoinFactor = 0;

		protected int mCatBonusXpFactor = 0;

		protected int mCatEvtCancelCashVal = 0;

		protected double mCatTimeExtensionVal = 0.0;

		protected int mCateringCountToUnlockExtendedArea = 0;

		protected int mCateringVanCoolDownDuration = 0;

		protected int mOrderNowBreakTime = 0;

		protected int mOrderNowShortBreakTime = 0;

		protected int mJoeExtraPercentLevel = 0;

		protected int mJoeExtraPercentToAdd = 0;

		/// <summary>
		/// Keyed by purpose, with a price per purpose in seconds per one cash. It is merged entry
		/// by entry from "seconds_per_cash", so a purpose priced by an earlier config keeps its
		/// price when a later one leaves it out.
		/// </summary>
		protected Dictionary<SCTimeLinearType, double> mSecondsPerCash = new Dictionary<SCTimeLinearType, double>();

		protected double mCoinsPerCash = 0.0;

		protected double mGoodiesPerCash = 0.0;

		protected int mShouldShowFoodTruckDiscountPercent = 0;

		protected int mFoodTruckMinimumDiscountPercent = 0;

		protected int mFoodTruckMaximumDiscountPercent = 0;

		protected bool mIsStrictPurchaseFromFoodTruck = false;

		protected bool mIsChefStoreDisabled = false;

		protected int mCashToEmptyChefStoreSlot = 0;

		/// <summary>
		/// Maps friends needed to total slots, in ascending order of friends.
		/// GetNextFBChefStoreSlotInfo relies on this order to return the lowest qualifying tier.
		/// </summary>
		protected SortedDictionary<uint, uint> mFBChefStoreSlots = new SortedDictionary<uint, uint>();

		/// <summary>
		/// Maps player level to the goodies limit, in ascending order of level. This order lets
		/// GetNextGoodiesMaxLimitTier return the nearest higher level.
		/// </summary>
		protected SortedDictionary<uint, uint> mGoodiesMaxLimitForLevel = new SortedDictionary<uint, uint>();

		protected uint mCashValueToIncreaseMaxLimit = 0;

		protected bool mIsHelpRequestEnabled = false;

		protected int mHelpRequestUnlockLevel = 0;

		/// <summary>
		/// Maps Facebook friends count to help requests per day, in ascending order of friends
		/// count.
		/// </summary>
		protected SortedDictionary<uint, uint> mFBHelpRequests = new SortedDictionary<uint, uint>();

		protected int mTableCntToUnlkThirdWaiter = 0;

		protected bool mIsChristmasRecipeEnabled = false;

		protected bool mShouldShowFreshDeskSupportPage = false;

		protected string mFBShareLink = string.Empty;

		protected string mFbLikeURL = string.Empty;

		protected uint mFbLikeLevel = 0;

		private static SCGameVariablesConfigManager sInstance = null;

		/// <summary>
		/// The object is created on the first call and returned on every later one. So base values,
		/// overrides and reloads all act on one set of fields.
		/// </summary>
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
			// This field is declared near the end of the class, but field initializers run before
			// any method, so it already holds 0 when the first read happens.
			mChefHatsLevel = SCJsonValue.GetInt(inJsonValue, "chef_hats_level", mChefHatsLevel);
			mIsEventIAPPriceConversionEnabled = SCJsonValue.GetBool(inJsonValue, "event_iap_price_conversion", mIsEventIAPPriceConversionEnabled);
			mEventIAPCurrencyCode = SCJsonValue.GetString(inJsonValue, "event_iap_currency_code", mEventIAPCurrencyCode);
			mIsSetTarEventsEnabled = SCJsonValue.GetBool(inJsonValue, "segtar_events_enabled", mIsSetTarEventsEnabled);
			mCoinsPerCash = SCJsonValue.GetDouble(inJsonValue, "coins_per_cash", mCoinsPerCash);
			mGoodiesPerCash = SCJsonValue.GetDouble(inJsonValue, "goodies_per_cash", mGoodiesPerCash);
			// The section is used only if it is a JSON object. Any other type makes the cast give
			// null, so the section is skipped and the prices loaded before are kept.
			Dictionary<string, object> aSecondsPerCashJson = SCJsonValue.Get(inJsonValue, "seconds_per_cash") as Dictionary<string, object>;
			if (aSecondsPerCashJson != null)
			{
				foreach (KeyValuePair<string, object> aItem in aSecondsPerCashJson)
				{
					mSecondsPerCash[(SCTimeLinearType)Enum.Parse(typeof(SCTimeLinearType), aItem.Key)] = Convert.ToDouble(aItem.Value);
				}
			}
			mIsChefStoreDisabled = SCJsonValue.GetBool(inJsonValue, "chef_store_disabled", mIsChefStoreDisabled);
			mCashToEmptyChefStoreSlot = SCJsonValue.GetInt(inJsonValue, "cash_to_empty_chef_store_slot", mCashToEmptyChefStoreSlot);
			// A null table keeps the one already loaded. A non-null table replaces it whole, so
			// tiers missing from the new table are dropped, unlike seconds_per_cash, which merges.
			mFBChefStoreSlots = SCJsonValue.GetLevelTable(inJsonValue, "fb_chef_store_slots") ?? mFBChefStoreSlots;
			mGoodiesMaxLimitForLevel = SCJsonValue.GetLevelTable(inJsonValue, "goodies_max_limit") ?? mGoodiesMaxLimitForLevel;
			mCashValueToIncreaseMaxLimit = SCJsonValue.GetUInt(inJsonValue, "cash_to_increase_max_limit", mCashValueToIncreaseMaxLimit);
			mIsHelpRequestEnabled = SCJsonValue.GetBool(inJsonValue, "help_request_enabled", mIsHelpRequestEnabled);
			mHelpRequestUnlockLevel = SCJsonValue.GetInt(inJsonValue, "help_request_unlock_level", mHelpRequestUnlockLevel);
			mFBHelpRequests = SCJsonValue.GetLevelTable(inJsonValue, "fb_help_requests") ?? mFBHelpRequests;
			mTableCntToUnlkThirdWaiter = SCJsonValue.GetInt(inJsonValue, "tables_to_unlock_third_waiter", mTableCntToUnlkThirdWaiter);
			mIsChristmasRecipeEnabled = SCJsonValue.GetBool(inJsonValue, "christmas_recipe_enabled", mIsChristmasRecipeEnabled);
			mShouldShowFreshDeskSupportPage = SCJsonValue.GetBool(inJsonValue, "show_support_page", mShouldShowFreshDeskSupportPage);
			mFBShareLink = SCJsonValue.GetString(inJsonValue, "fb_share_link", mFBShareLink);
			mFbLikeURL = SCJsonValue.GetString(inJsonValue, "fb_like_url", mFbLikeURL);
			mFbLikeLevel = SCJsonValue.GetUInt(inJsonValue, "fb_like_level", mFbLikeLevel);
			// These run last. If InitFromJSON runs again after a SegTar override, any of these
			// keys present in the base config overwrite the override's values.
			ReadOrderLogicVariables(inJsonValue);
			ReadOrderNowVariables(inJsonValue);
			ReadSalesVariables(inJsonValue);
		}

		/// <summary>
		/// A segment file holds the variables config's keys for what it overrides, and may name
		/// itself ("config_name") for the analytics.
		/// </summary>
		public void LoadSegTarOverrideForOrderLogic(Dictionary<string, object> inJsonValue)
		{
			// This rewrites only the catering fields. A key the segment leaves out keeps the value
			// from the base config or from an earlier override.
			ReadOrderLogicVariables(inJsonValue);
			SetSegTarConfigName(inJsonValue);
		}

		public void LoadSegTarOverrideForOrderNow(Dictionary<string, object> inJsonValue)
		{
			ReadOrderNowVariables(inJsonValue);
			SetSegTarConfigName(inJsonValue);
		}

		public void LoadSegTarOverrideForSales(Dictionary<string, object> inJsonValue)
		{
			ReadSalesVariables(inJsonValue);
			SetSegTarConfigName(inJsonValue);
		}

		private void ReadOrderLogicVariables(Dictionary<string, object> inJsonValue)
		{
			mCatBonusCoinFactor = SCJsonValue.GetInt(inJsonValue, "cat_bonus_coin_factor", mCatBonusCoinFactor);
			mCatBonusXpFactor = SCJsonValue.GetInt(inJsonValue, "cat_bonus_xp_factor", mCatBonusXpFactor);
			mCatEvtCancelCashVal = SCJsonValue.GetInt(inJsonValue, "cat_event_cancel_cash", mCatEvtCancelCashVal);
			mCatTimeExtensionVal = SCJsonValue.GetDouble(inJsonValue, "cat_time_extension", mCatTimeExtensionVal);
			mCateringCountToUnlockExtendedArea = SCJsonValue.GetInt(inJsonValue, "catering_count_to_unlock_area", mCateringCountToUnlockExtendedArea);
			mCateringVanCoolDownDuration = SCJsonValue.GetInt(inJsonValue, "catering_van_cool_down", mCateringVanCoolDownDuration);
		}

		private void ReadOrderNowVariables(Dictionary<string, object> inJsonValue)
		{
			mOrderNowBreakTime = SCJsonValue.GetInt(inJsonValue, "order_now_break_time", mOrderNowBreakTime);
			mOrderNowShortBreakTime = SCJsonValue.GetInt(inJsonValue, "order_now_short_break_time", mOrderNowShortBreakTime);
			mJoeExtraPercentLevel = SCJsonValue.GetInt(inJsonValue, "joe_extra_percent_level", mJoeExtraPercentLevel);
			mJoeExtraPercentToAdd = SCJsonValue.GetInt(inJsonValue, "joe_extra_percent", mJoeExtraPercentToAdd);
		}

		private void ReadSalesVariables(Dictionary<string, object> inJsonValue)
		{
			mShouldShowFoodTruckDiscountPercent = SCJsonValue.GetInt(inJsonValue, "show_food_truck_discount", mShouldShowFoodTruckDiscountPercent);
			mFoodTruckMinimumDiscountPercent = SCJsonValue.GetInt(inJsonValue, "food_truck_min_discount", mFoodTruckMinimumDiscountPercent);
			mFoodTruckMaximumDiscountPercent = SCJsonValue.GetInt(inJsonValue, "food_truck_max_discount", mFoodTruckMaximumDiscountPercent);
			mIsStrictPurchaseFromFoodTruck = SCJsonValue.GetBool(inJsonValue, "strict_food_truck_purchase", mIsStrictPurchaseFromFoodTruck);
		}

		private void SetSegTarConfigName(Dictionary<string, object> inJsonValue)
		{
			// The null default means analytics is called only when the segment has a "config_name"
			// key.
			string aConfigName = SCJsonValue.GetString(inJsonValue, "config_name", null);
			if (aConfigName != null)
			{
				SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension(aConfigName);
			}
		}

		/// <summary>
		/// The payer and non-payer caps are both kept. Choosing between them is up to the caller.
		/// </summary>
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

		public int GetCatBonusCoinFactor()
		{
			return mCatBonusCoinFactor;
		}

		public int GetCatBonusXpFactor()
		{
			return mCatBonusXpFactor;
		}

		public int GetCatEvtCancelCashVal()
		{
			return mCatEvtCancelCashVal;
		}

		public double GetCatTimeExtensionVal()
		{
			return mCatTimeExtensionVal;
		}

		public int GetCateringCountToUnlockExtendedArea()
		{
			return mCateringCountToUnlockExtendedArea;
		}

		public int GetCateringVanCoolDownDuration()
		{
			return mCateringVanCoolDownDuration;
		}

		public int GetOrderNowBreakTime()
		{
			return mOrderNowBreakTime;
		}

		public int GetOrderNowShortBreakTime()
		{
			return mOrderNowShortBreakTime;
		}

		public int GetJoeExtraPercentLevel()
		{
			return mJoeExtraPercentLevel;
		}

		public int GetJoeExtraPercentToAdd()
		{
			return mJoeExtraPercentToAdd;
		}

		/// <summary>
		/// The cash price of inSeconds for inPurpose, rounded up; a purpose without its own price
		/// uses the general one, and time without a price is free.
		/// </summary>
		public uint GetEquivalentCashForTime(uint inSeconds, SCTimeLinearType inPurpose)
		{
			double aSecondsPerCash;
			// If the purpose has no price, the general price is used. If the general price is
			// missing too, TryGetValue leaves aSecondsPerCash at 0, and GetCashFor then returns 0.
			if (!mSecondsPerCash.TryGetValue(inPurpose, out aSecondsPerCash))
			{
				mSecondsPerCash.TryGetValue(SCTimeLinearType.eSCPurposeGeneral, out aSecondsPerCash);
			}
			// For example, 100 seconds at 30 seconds per cash gives a cash price of 4.
			return GetCashFor(inSeconds, aSecondsPerCash);
		}

		public uint GetEquivalentCashForCoins(uint inCoins)
		{
			return GetCashFor(inCoins, mCoinsPerCash);
		}

		public uint GetEquivalentCashForGoodies(uint inGoodies)
		{
			return GetCashFor(inGoodies, mGoodiesPerCash);
		}

		private uint GetCashFor(uint inAmount, double inAmountPerCash)
		{
			// inAmount becomes a double before the division, so fractions survive to Math.Ceiling.
			// For example, 250 coins at 100 coins per cash gives 2.5, which rounds up to 3. A rate
			// of 0 or below makes the result free rather than dividing by zero.
			return (inAmountPerCash > 0.0) ? (uint)Math.Ceiling(inAmount / inAmountPerCash) : 0;
		}

		public int GetShouldShowFoodTruckDiscountPercent_New()
		{
			return mShouldShowFoodTruckDiscountPercent;
		}

		public int GetFoodTruckMinimumDiscountPercent()
		{
			return mFoodTruckMinimumDiscountPercent;
		}

		public int GetFoodTruckMaximumDiscountPercent()
		{
			return mFoodTruckMaximumDiscountPercent;
		}

		public bool IsStrictPurchaseFromFoodTruck()
		{
			return mIsStrictPurchaseFromFoodTruck;
		}

		public bool IsChefStoreDisabled()
		{
			return mIsChefStoreDisabled;
		}

		public int GetCashToEmptyChefStoreSlot()
		{
			return mCashToEmptyChefStoreSlot;
		}

		/// <summary>
		/// The first tier of the Facebook store slots (friends needed, slots in all) that gives more
		/// than inSlotsTaken slots; (0, 0) when every tier is reached.
		/// </summary>
		public KeyValuePair<int, int> GetNextFBChefStoreSlotInfo(int inSlotsTaken)
		{
			// The tier is chosen by its slot total, not by friends. For example, with tiers {5:2,
			// 10:4, 20:6} and 3 slots taken, 2 is not above 3, so the result is (10, 4). With 6 or
			// more taken, the result is (0, 0).
			foreach (KeyValuePair<uint, uint> aTier in mFBChefStoreSlots)
			{
				if (aTier.Value > inSlotsTaken)
				{
					return new KeyValuePair<int, int>((int)aTier.Key, (int)aTier.Value);
				}
			}
			// (0, 0) is what callers see when no tier is left, so a real tier with 0 slots would
			// look the same.
			return new KeyValuePair<int, int>(0, 0);
		}

		/// <summary>
		/// The most goodies a player can hold at inLevel.
		/// </summary>
		public uint GetGoodiesMaxLimit(uint inLevel)
		{
			return SCJsonValue.GetForLevel(mGoodiesMaxLimitForLevel, inLevel);
		}

		/// <summary>
		/// The goodies limit of the first level above the player's that raises the player's limit.
		/// </summary>
		public uint GetNextGoodiesMaxLimit()
		{
			// This and GetNextGoodiesMaxLimitLevel each run the tier search on their own. Each
			// call reads the player's level and limit at that moment.
			return GetNextGoodiesMaxLimitTier().Value;
		}

		public uint GetNextGoodiesMaxLimitLevel()
		{
			return GetNextGoodiesMaxLimitTier().Key;
		}

		private KeyValuePair<uint, uint> GetNextGoodiesMaxLimitTier()
		{
			// A tier qualifies only if it is above the player's level and also raises the limit
			// the player has now. For example, at level 7 with limit 150 and table {5:100, 10:150,
			// 15:200}, tier 10 is skipped because 150 is not above 150, so the result is (15,
			// 200).
			uint aLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			uint aLimit = (uint)SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
			foreach (KeyValuePair<uint, uint> aTier in mGoodiesMaxLimitForLevel)
			{
				if (aTier.Key > aLevel && aTier.Value > aLimit)
				{
					return aTier;
				}
			}
			// When no tier qualifies, (0, 0) makes both the next limit and the next level read as
			// 0.
			return new KeyValuePair<uint, uint>(0, 0);
		}

		public uint GetCashValueToIncreaseMaxLimit()
		{
			return mCashValueToIncreaseMaxLimit;
		}

		public bool IsHelpRequestEnabled()
		{
			return mIsHelpRequestEnabled;
		}

		public int GetHelpRequestUnlockLevel()
		{
			return mHelpRequestUnlockLevel;
		}

		/// <summary>
		/// The help requests a day of the highest tier that inFriendCount Facebook friends reach.
		/// </summary>
		public int GetFBHelpRequestsPerDay(int inFriendCount)
		{
			return (int)SCJsonValue.GetForLevel(mFBHelpRequests, (uint)inFriendCount);
		}

		/// <summary>
		/// The first tier (friends needed, requests a day) above inFriendCount; (0, 0) after the last.
		/// </summary>
		public KeyValuePair<int, int> GetNextFBHelpRequestInfo(int inFriendCount)
		{
			// The tier is chosen by friends needed, and the comparison is strict. For example,
			// with tiers {0:1, 5:2, 10:3} and 5 friends, the 5 tier counts as reached and the
			// result is (10, 3). At 10 or more friends the result is (0, 0).
			foreach (KeyValuePair<uint, uint> aTier in mFBHelpRequests)
			{
				if (aTier.Key > inFriendCount)
				{
					return new KeyValuePair<int, int>((int)aTier.Key, (int)aTier.Value);
				}
			}
			return new KeyValuePair<int, int>(0, 0);
		}

		public int GetTableCntToUnlktirdWaiter()
		{
			return mTableCntToUnlkThirdWaiter;
		}

		public bool IsChristmasRecipeEnabled()
		{
			return mIsChristmasRecipeEnabled;
		}

		public bool ShouldShowFreshDeskSupportPage()
		{
			return mShouldShowFreshDeskSupportPage;
		}

		public string GetFBShareLink()
		{
			return mFBShareLink;
		}

		public string GetFbLikeURL()
		{
			return mFbLikeURL;
		}

		public uint GetFbLikeLeve()
		{
			return mFbLikeLevel;
		}

		/// <summary>
		/// InitFromJSON reads this field along with the video ad settings, from "chef_hats_level".
		/// </summary>
		protected int mChefHatsLevel = 0;

		/// <summary>
		/// The level from which video ads may give chef hats ("chef_hats_level").
		/// </summary>
		public int GetChefHatsLevel()
		{
			return mChefHatsLevel;
		}
	}
}
