using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The player's state: cash, coins, level, what was bought in the store and not yet collected,
	/// the offers made to the player, the booster pack and the day's video ad counts. It is loaded
	/// from the saved state (SCUserStateManager) at first use.
	/// </summary>
	public partial class SCUserDetailsManager
	{
		/// <summary>
		/// Where cash came from, for the cash-source event.
		/// </summary>
		public enum CashSource
		{
			SC_CASH_SOURCE_LEVEL_UP = 1
		}

		// XP earned in all, against each level's goal.
		private int mXpCount = 0;

		private float mStarRating = 0f;

		private bool mHasTappedLevelUpDialog = true;

		private int mFBLikeDialogShowCount = 0;

		// The player's progress on each achievement, by achievement id.
		private Dictionary<string, SCUserAchievementInfo> mUserAchievementInfos = new Dictionary<string, SCUserAchievementInfo>();

		// When each terrain plot group's construction started, by group id.
		private Dictionary<string, object> mTerrainUnlockStartTimes = new Dictionary<string, object>();

		private int mCompletedCateringOrderCount = 0;

		public int GetCompletedCateringOrderCount()
		{
			return mCompletedCateringOrderCount;
		}

		/// <summary>
		/// One more catering order completed, saved.
		/// </summary>
		public void IncrementCompletedCateringOrderCount()
		{
			mCompletedCateringOrderCount++;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public double GetTerrainUnlockStartTime(int inTerrainGroupID)
		{
			return SCJsonValue.GetDouble(mTerrainUnlockStartTimes, inTerrainGroupID.ToString(), 0.0);
		}

		public void SetTerrainUnlockStartTime(int inTerrainGroupID, double inStartTime)
		{
			mTerrainUnlockStartTimes[inTerrainGroupID.ToString()] = inStartTime;
		}

		/// <summary>
		/// The state is saved.
		/// </summary>
		public void SpendCoins(int inCoins)
		{
			AddToCoinsCount(-inCoins, false, true);
		}

		public int GetXpCount()
		{
			return mXpCount;
		}

		/// <summary>
		/// XP earned is raised while an XP booster pack is active.
		/// </summary>
		public void AddXP(int inXP)
		{
			mXpCount += mCurrentBoosterPackInfo.GetBoostedXP(inXP);
			CheckForLevelUp();
		}

		/// <summary>
		/// Once the XP reaches the goal of the player's level and a next level is configured, the
		/// player moves up one level and the HUD shows the level-up dialog.
		/// </summary>
		public void CheckForLevelUp()
		{
			SCGameLevel aLevel = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(mLevelNumber);
			if (aLevel != null && mXpCount >= aLevel.GetGoalXP() && SCGameLevelConfigManager.Instance().GetDetailsOfLevel(mLevelNumber + 1) != null)
			{
				mLevelNumber++;
				mHasTappedLevelUpDialog = false;
				SCUserStateManager.Instance.SaveUserStateForPlayer(true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowLevelUpScene();
			}
		}

		public float GetStarRating()
		{
			return mStarRating;
		}

		/// <summary>
		/// Once the player meets the next star's goal, the star rating rises by one, saved, and the
		/// HUD shows the goal dialog.
		/// </summary>
		public void CheckForStarGoal()
		{
			Dictionary<string, object> aGoal = SCStarRatingConfigManager.Instance().GetMetGoalForStar((int)mStarRating + 1);
			if (aGoal != null)
			{
				mStarRating++;
				SCUserStateManager.Instance.SaveUserStateForPlayer(true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGoalAchievedDialog(SCJsonValue.GetString(aGoal, "image", string.Empty), SCJsonValue.GetString(aGoal, "goal_type", string.Empty), SCJsonValue.GetInt(aGoal, "count", 0), string.Empty);
			}
		}

		/// <summary>
		/// Saved, so that a level-up not yet collected shows again at the next start.
		/// </summary>
		public void SetHasTappedLevelUpDialog(bool inHasTapped)
		{
			mHasTappedLevelUpDialog = inHasTapped;
			SCUserStateManager.Instance.SaveUserStateForPlayer(true);
		}

		public bool HasTappedLevelUpDialog()
		{
			return mHasTappedLevelUpDialog;
		}

		public int GetFBLikeDialogShowCount()
		{
			return mFBLikeDialogShowCount;
		}

		public void IncrementFBLikeDialogShowCount()
		{
			mFBLikeDialogShowCount++;
		}

		/// <summary>
		/// inShowAnimation shows the "+N" on the HUD; inSave saves the player's state.
		/// </summary>
		public void AddToCoinsCount(int inCoins, bool inShowAnimation, bool inSave)
		{
			mCoinsCount += inCoins;
			CurrencyAdded(inShowAnimation, inSave, () => SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCoinsCollectingAnimation(UnityEngine.Vector3.zero, inCoins));
		}

		public void AddToCashCount(int inCash, bool inShowAnimation, bool inSave)
		{
			AddToCashCount(inCash);
			CurrencyAdded(inShowAnimation, inSave, () => SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCashCollectingAnimation(UnityEngine.Vector3.zero, inCash));
		}

		public void AddToGoodiesCount(int inGoodies, bool inSave)
		{
			mGoodiesCount += inGoodies;
			CurrencyAdded(false, inSave, null);
		}

		private void CurrencyAdded(bool inShowAnimation, bool inSave, Action inShow)
		{
			if (inShowAnimation)
			{
				inShow();
			}
			if (inSave)
			{
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
		}

		/// <summary>
		/// The goodies the player holds, made in the backyard or given.
		/// </summary>
		public int GetGeneratedGoodiesCount()
		{
			return GetGoodiesCount();
		}

		/// <summary>
		/// The most goodies the player can hold at the current level (inAtCurrentLevel) or at the
		/// level before, or the limit bought with cash when that is higher.
		/// </summary>
		public int GetMaxLimitOfGoodies(bool inAtCurrentLevel)
		{
			return Math.Max((int)SCGameVariablesConfigManager.Instance().GetGoodiesMaxLimit(inAtCurrentLevel ? mLevelNumber : mLevelNumber - 1), mBoughtGoodiesMaxLimit);
		}

		public void SetBoughtGoodiesMaxLimit(int inLimit)
		{
			mBoughtGoodiesMaxLimit = inLimit;
		}

		/// <summary>
		/// The player's progress on the achievement; a new record at 0 for an achievement of the
		/// config not started yet, null for an unknown id.
		/// </summary>
		public SCUserAchievementInfo GetUserAchievementInfoWithId(string inId)
		{
			SCUserAchievementInfo aInfo;
			if (!mUserAchievementInfos.TryGetValue(inId, out aInfo) && SCGameCenterConfig.Instance.GetAchievementInfoWithId(inId) != null)
			{
				aInfo = new SCUserAchievementInfo(inId, null);
				mUserAchievementInfos[inId] = aInfo;
			}
			return aInfo;
		}

		/// <summary>
		/// Whether every achievement of the group is completed.
		/// </summary>
		public bool IsAchievementGroupCompleted(int inGroupId)
		{
			List<SCAchievementInfo> aInfos = SCGameCenterConfig.Instance.GetAchievementInfos(inGroupId);
			return aInfos != null && aInfos.TrueForAll(aInfo => GetUserAchievementInfoWithId(aInfo.GetId()).IsCompleted());
		}

		private int mCashCount = 0;

		private int mCoinsCount = 0;

		private int mGoodiesCount = 0;

		// The goodies limit bought with cash; 0 before one is.
		private int mBoughtGoodiesMaxLimit = 0;

		// The chef hats of each kind (by its id) the player has.
		private Dictionary<int, int> mChefHats = new Dictionary<int, int>();

		private bool mHasHiredThirdWaiter = false;

		// The servings the waiters still serve on skates.
		private int mSpeedyServiceCount = 0;

		// When the player's appliance sale began; 0 before it is offered.
		private double mApplianceOfferStartTime = 0.0;

		// The counts before a purchase, for the HUD to show what it added; -1 when none is kept.
		private int mCoinsCountForAnimation = -1;

		private int mGoodiesCountForAnimation = -1;

		private uint mLevelNumber = 1;

		private string mRestaurantName = "My Restaurant";

		private bool mHasMadeInApp = false;

		// Bought in the store and not yet collected into the player's cash, coins and goodies.
		private int mInAppPurchasedCash = 0;

		private int mInAppPurchasedCoins = 0;

		private int mInAppPurchasedGoodies = 0;

		// Pack type of the purchase under way, kept in case the store answers after a restart.
		private int mCurrIAPPackType = 0;

		// Purchase details the game would sync with the server.
		private int mInAppPurchaseCount = 0;

		private int mOfferPackPurchaseCount = 0;

		private double mInAppPurchaseTotal = 0.0;

		private string mLastInAppPackId = string.Empty;

		private SCUserOfferStore mPersonalOfferPack = new SCUserOfferStore();

		private SCUserOfferStore mComboOfferPack = new SCUserOfferStore();

		private SCOfferStore mInAppOfferInfo = null;

		private SCUserBoosterPackInfo mCurrentBoosterPackInfo = new SCUserBoosterPackInfo();

		private List<string> mCompletedOfferPackIds = new List<string>();

		private Dictionary<string, double> mOfferPackStartTimes = new Dictionary<string, double>();

		private double mSuperSonicAdTime = 0.0;

		private int mSuperSonicAdCountPerDay = 0;

		private int mSuperSonicStoreAdCountPerDay = 0;

		private int mFBRewardedVideoAdCountPerDay = 0;

		private int mAdMobRewardedVideoAdCountPerDay = 0;

		private double mTapjoyAddTime = 0.0;

		private int mTapjoyUserViewedAdCountPerDay = 0;

		private int mVideoAdPlacement = 0;

		private SCVideoAdItemRewardInfo mVideoAdItemRewardInfo = new SCVideoAdItemRewardInfo();

		private static SCUserDetailsManager instance = null;

		public static SCUserDetailsManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new SCUserDetailsManager();
					instance.LoadUserStateJson(SCUserStateManager.Instance.LoadUserStateForPlayer());
				}
				return instance;
			}
		}

		#region Saved state

		/// <summary>
		/// A null state (nothing saved yet) or a missing key keeps the starting value.
		/// </summary>
		private void LoadUserStateJson(Dictionary<string, object> inJsonValue)
		{
			mXpCount = SCJsonValue.GetInt(inJsonValue, "xp", mXpCount);
			mStarRating = (float)SCJsonValue.GetDouble(inJsonValue, "star_rating", mStarRating);
			mHasTappedLevelUpDialog = SCJsonValue.GetBool(inJsonValue, "level_up_tapped", mHasTappedLevelUpDialog);
			mFBLikeDialogShowCount = SCJsonValue.GetInt(inJsonValue, "fb_like_count", mFBLikeDialogShowCount);
			mCompletedCateringOrderCount = SCJsonValue.GetInt(inJsonValue, "catering_orders_completed", mCompletedCateringOrderCount);
			mTerrainUnlockStartTimes = SCJsonValue.Get(inJsonValue, "terrain_unlocks") as Dictionary<string, object> ?? mTerrainUnlockStartTimes;
			Dictionary<string, object> aAchievementsJson = SCJsonValue.Get(inJsonValue, "achievements") as Dictionary<string, object>;
			if (aAchievementsJson != null)
			{
				foreach (KeyValuePair<string, object> aItem in aAchievementsJson)
				{
					mUserAchievementInfos[aItem.Key] = new SCUserAchievementInfo(aItem.Key, aItem.Value as Dictionary<string, object>);
				}
			}
			mCashCount = SCJsonValue.GetInt(inJsonValue, "cash", mCashCount);
			mCoinsCount = SCJsonValue.GetInt(inJsonValue, "coins", mCoinsCount);
			SCGameStateManager.Instance.LoadStockJson(inJsonValue);
			SCGameObjectManager.Instance.LoadGameObjectsJson(inJsonValue);
			SCCateringOrderManager.Instance.LoadStateJson(SCJsonValue.Get(inJsonValue, "catering") as Dictionary<string, object>);
			SCChefStoreManager.Instance.LoadStoreJson(inJsonValue);
			mFBChefStoreSlotsCount = SCJsonValue.GetInt(inJsonValue, "fb_chef_store_slots", mFBChefStoreSlotsCount);
			mGoodiesCount = SCJsonValue.GetInt(inJsonValue, "goodies", mGoodiesCount);
			mBoughtGoodiesMaxLimit = SCJsonValue.GetInt(inJsonValue, "goodies_max_limit", mBoughtGoodiesMaxLimit);
			Dictionary<string, object> aChefHatsJson = SCJsonValue.Get(inJsonValue, "chef_hats") as Dictionary<string, object>;
			if (aChefHatsJson != null)
			{
				foreach (KeyValuePair<string, object> aItem in aChefHatsJson)
				{
					mChefHats[Convert.ToInt32(aItem.Key)] = Convert.ToInt32(aItem.Value);
				}
			}
			mHasHiredThirdWaiter = SCJsonValue.GetBool(inJsonValue, "third_waiter", mHasHiredThirdWaiter);
			mSpeedyServiceCount = SCJsonValue.GetInt(inJsonValue, "speedy_service", mSpeedyServiceCount);
			mApplianceOfferStartTime = SCJsonValue.GetDouble(inJsonValue, "appliance_offer_time", mApplianceOfferStartTime);
			mDecorativeOfferStartTime = SCJsonValue.GetDouble(inJsonValue, "decor_offer_time", mDecorativeOfferStartTime);
			mSpecialEventDecors = SCJsonValue.GetLevelTable(inJsonValue, "special_decors") ?? mSpecialEventDecors;
			mLevelNumber = SCJsonValue.GetUInt(inJsonValue, "level", mLevelNumber);
			mRestaurantName = SCJsonValue.GetString(inJsonValue, "restaurant_name", mRestaurantName);
			mHasMadeInApp = SCJsonValue.GetBool(inJsonValue, "has_made_inapp", mHasMadeInApp);
			mInAppPurchasedCash = SCJsonValue.GetInt(inJsonValue, "inapp_cash", mInAppPurchasedCash);
			mInAppPurchasedCoins = SCJsonValue.GetInt(inJsonValue, "inapp_coins", mInAppPurchasedCoins);
			mInAppPurchasedGoodies = SCJsonValue.GetInt(inJsonValue, "inapp_goodies", mInAppPurchasedGoodies);
			mCurrIAPPackType = SCJsonValue.GetInt(inJsonValue, "iap_pack_type", mCurrIAPPackType);
			mInAppPurchaseCount = SCJsonValue.GetInt(inJsonValue, "inapp_count", mInAppPurchaseCount);
			mOfferPackPurchaseCount = SCJsonValue.GetInt(inJsonValue, "offer_pack_count", mOfferPackPurchaseCount);
			mInAppPurchaseTotal = SCJsonValue.GetDouble(inJsonValue, "inapp_total", mInAppPurchaseTotal);
			mLastInAppPackId = SCJsonValue.GetString(inJsonValue, "last_inapp_pack", mLastInAppPackId);
			mPersonalOfferPack.LoadFromJson(SCJsonValue.Get(inJsonValue, "personal_offer") as Dictionary<string, object>);
			mComboOfferPack.LoadFromJson(SCJsonValue.Get(inJsonValue, "combo_offer") as Dictionary<string, object>);
			Dictionary<string, object> aInAppOfferJson = SCJsonValue.Get(inJsonValue, "inapp_offer") as Dictionary<string, object>;
			if (aInAppOfferJson != null)
			{
				mInAppOfferInfo = new SCOfferStore();
				mInAppOfferInfo.LoadFromJson(aInAppOfferJson);
			}
			mCurrentBoosterPackInfo.LoadFromJson(SCJsonValue.Get(inJsonValue, "booster_pack") as Dictionary<string, object>);
			List<object> aCompletedJson = SCJsonValue.Get(inJsonValue, "completed_offers") as List<object>;
			if (aCompletedJson != null)
			{
				mCompletedOfferPackIds = aCompletedJson.ConvertAll(aId => aId.ToString());
			}
			Dictionary<string, object> aStartTimesJson = SCJsonValue.Get(inJsonValue, "offer_start_times") as Dictionary<string, object>;
			if (aStartTimesJson != null)
			{
				foreach (KeyValuePair<string, object> aItem in aStartTimesJson)
				{
					mOfferPackStartTimes[aItem.Key] = Convert.ToDouble(aItem.Value);
				}
			}
			mSuperSonicAdTime = SCJsonValue.GetDouble(inJsonValue, "ss_ad_time", mSuperSonicAdTime);
			mSuperSonicAdCountPerDay = SCJsonValue.GetInt(inJsonValue, "ss_ad_count", mSuperSonicAdCountPerDay);
			mSuperSonicStoreAdCountPerDay = SCJsonValue.GetInt(inJsonValue, "ss_store_ad_count", mSuperSonicStoreAdCountPerDay);
			mFBRewardedVideoAdCountPerDay = SCJsonValue.GetInt(inJsonValue, "fb_ad_count", mFBRewardedVideoAdCountPerDay);
			mAdMobRewardedVideoAdCountPerDay = SCJsonValue.GetInt(inJsonValue, "admob_ad_count", mAdMobRewardedVideoAdCountPerDay);
			mTapjoyAddTime = SCJsonValue.GetDouble(inJsonValue, "tapjoy_ad_time", mTapjoyAddTime);
			mTapjoyUserViewedAdCountPerDay = SCJsonValue.GetInt(inJsonValue, "tapjoy_ad_count", mTapjoyUserViewedAdCountPerDay);
			mVideoAdPlacement = SCJsonValue.GetInt(inJsonValue, "video_ad_placement", mVideoAdPlacement);
			mVideoAdItemRewardInfo.LoadFromJson(SCJsonValue.Get(inJsonValue, "video_ad_rewards") as Dictionary<string, object>);
			SCCommunityEventManager.Instance().LoadFromJson(SCJsonValue.Get(inJsonValue, "community_event") as Dictionary<string, object>);
			mPoolPartyInfo.LoadFromJson(SCJsonValue.Get(inJsonValue, "pool_party") as Dictionary<string, object>);
			mParkingLotInfo.LoadFromJson(SCJsonValue.Get(inJsonValue, "parking_lot") as Dictionary<string, object>);
			List<object> aClaimedJson = SCJsonValue.Get(inJsonValue, "claimed_rewards") as List<object>;
			if (aClaimedJson != null)
			{
				mClaimedSpecialRewardIds = aClaimedJson.ConvertAll(aId => Convert.ToInt32(aId));
			}
			LoadOrderNowJson(SCJsonValue.Get(inJsonValue, "order_now") as Dictionary<string, object>);
		}

		/// <summary>
		/// The state as LoadUserStateJson reads it.
		/// </summary>
		public Dictionary<string, object> GetUserStateJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["xp"] = mXpCount;
			aJson["star_rating"] = mStarRating;
			aJson["level_up_tapped"] = mHasTappedLevelUpDialog;
			aJson["fb_like_count"] = mFBLikeDialogShowCount;
			aJson["catering_orders_completed"] = mCompletedCateringOrderCount;
			aJson["terrain_unlocks"] = mTerrainUnlockStartTimes;
			Dictionary<string, object> aAchievementsJson = new Dictionary<string, object>();
			foreach (KeyValuePair<string, SCUserAchievementInfo> aItem in mUserAchievementInfos)
			{
				aAchievementsJson[aItem.Key] = aItem.Value.ToJson();
			}
			aJson["achievements"] = aAchievementsJson;
			aJson["cash"] = mCashCount;
			aJson["coins"] = mCoinsCount;
			SCGameStateManager.Instance.AddStockJson(aJson);
			SCGameObjectManager.Instance.AddGameObjectsJson(aJson);
			aJson["catering"] = SCCateringOrderManager.Instance.GetStateJson();
			SCChefStoreManager.Instance.AddStoreJson(aJson);
			aJson["fb_chef_store_slots"] = mFBChefStoreSlotsCount;
			aJson["goodies"] = mGoodiesCount;
			aJson["goodies_max_limit"] = mBoughtGoodiesMaxLimit;
			aJson["chef_hats"] = mChefHats;
			aJson["third_waiter"] = mHasHiredThirdWaiter;
			aJson["speedy_service"] = mSpeedyServiceCount;
			aJson["appliance_offer_time"] = mApplianceOfferStartTime;
			aJson["decor_offer_time"] = mDecorativeOfferStartTime;
			aJson["level"] = mLevelNumber;
			aJson["restaurant_name"] = mRestaurantName;
			aJson["has_made_inapp"] = mHasMadeInApp;
			aJson["inapp_cash"] = mInAppPurchasedCash;
			aJson["inapp_coins"] = mInAppPurchasedCoins;
			aJson["inapp_goodies"] = mInAppPurchasedGoodies;
			aJson["iap_pack_type"] = mCurrIAPPackType;
			aJson["inapp_count"] = mInAppPurchaseCount;
			aJson["offer_pack_count"] = mOfferPackPurchaseCount;
			aJson["inapp_total"] = mInAppPurchaseTotal;
			aJson["last_inapp_pack"] = mLastInAppPackId;
			aJson["personal_offer"] = mPersonalOfferPack.ToJson();
			aJson["combo_offer"] = mComboOfferPack.ToJson();
			aJson["inapp_offer"] = (mInAppOfferInfo != null) ? mInAppOfferInfo.ToJson() : null;
			aJson["booster_pack"] = mCurrentBoosterPackInfo.ToJson();
			aJson["completed_offers"] = mCompletedOfferPackIds;
			aJson["offer_start_times"] = mOfferPackStartTimes;
			aJson["ss_ad_time"] = mSuperSonicAdTime;
			aJson["ss_ad_count"] = mSuperSonicAdCountPerDay;
			aJson["ss_store_ad_count"] = mSuperSonicStoreAdCountPerDay;
			aJson["fb_ad_count"] = mFBRewardedVideoAdCountPerDay;
			aJson["admob_ad_count"] = mAdMobRewardedVideoAdCountPerDay;
			aJson["tapjoy_ad_time"] = mTapjoyAddTime;
			aJson["tapjoy_ad_count"] = mTapjoyUserViewedAdCountPerDay;
			aJson["video_ad_placement"] = mVideoAdPlacement;
			aJson["video_ad_rewards"] = mVideoAdItemRewardInfo.ToJson();
			aJson["community_event"] = SCCommunityEventManager.Instance().ToJson();
			aJson["pool_party"] = mPoolPartyInfo.GetJson();
			aJson["parking_lot"] = mParkingLotInfo.GetJson();
			aJson["claimed_rewards"] = mClaimedSpecialRewardIds;
			aJson["order_now"] = GetOrderNowJson();
			return aJson;
		}

		#endregion

		#region Currencies and level

		public int GetCashCount()
		{
			return mCashCount;
		}

		public int GetCoinsCount()
		{
			return mCoinsCount;
		}

		public int GetGoodiesCount()
		{
			return mGoodiesCount;
		}

		public uint GetCurrentLevelNumber()
		{
			return mLevelNumber;
		}

		public uint GetCurrentUserLevelNumber()
		{
			return GetCurrentLevelNumber();
		}

		public string GetRestaurantName()
		{
			return mRestaurantName;
		}

		public void SetRestaurantNameOfUser(string inName)
		{
			mRestaurantName = inName;
		}

		#endregion

		#region In-app purchases

		public bool HasMadeInApp()
		{
			return mHasMadeInApp;
		}

		public void SetHasMadeInApp(bool inHasMadeInApp)
		{
			mHasMadeInApp = inHasMadeInApp;
		}

		public int GetCurrIAPPackType()
		{
			return mCurrIAPPackType;
		}

		public void SetCurrIAPPackType(int inIAPPackType)
		{
			mCurrIAPPackType = inIAPPackType;
		}

		public int GetInAppPurchasedCash()
		{
			return mInAppPurchasedCash;
		}

		public int GetInAppPurchasedCoins()
		{
			return mInAppPurchasedCoins;
		}

		public int GetInAppPurchasedGoodies()
		{
			return mInAppPurchasedGoodies;
		}

		/// <summary>
		/// The cash bought and not yet claimed goes into the player's cash, once.
		/// </summary>
		public void CreditInAppPurchasedCash()
		{
			mCashCount += mInAppPurchasedCash;
			mInAppPurchasedCash = 0;
		}

		public void CreditInAppPurchasedCoins()
		{
			mCoinsCount += mInAppPurchasedCoins;
			mInAppPurchasedCoins = 0;
		}

		public void CreditInAppPurchasedGoodies()
		{
			mGoodiesCount += mInAppPurchasedGoodies;
			mInAppPurchasedGoodies = 0;
		}

		public void AddToInAppPurchasedCash(int inCash)
		{
			mInAppPurchasedCash += inCash;
		}

		public void AddToInAppPurchasedCoins(int inCoins)
		{
			mInAppPurchasedCoins += inCoins;
		}

		public void AddToInAppPurchasedGoodies(int inGoodies)
		{
			mInAppPurchasedGoodies += inGoodies;
		}

		/// <summary>
		/// The game server has no message for purchase details, so they are kept with the player's
		/// state: the purchase count, the amount spent in the event currency and the last pack.
		/// </summary>
		public void SyncInAppPurchaseDetails(string inPackId, double inCost, bool inIsOfferPack)
		{
			mInAppPurchaseCount++;
			mInAppPurchaseTotal += inCost;
			mLastInAppPackId = inPackId;
			if (inIsOfferPack)
			{
				mOfferPackPurchaseCount++;
			}
			DebugLog.Log("In-app purchase " + inPackId + " for " + inCost + ", " + mInAppPurchaseCount + " in all");
		}

		#endregion

		#region Offers

		public SCUserOfferStore GetPersonalOfferPack()
		{
			return mPersonalOfferPack;
		}

		public SCUserOfferStore GetComboOfferPack()
		{
			return mComboOfferPack;
		}

		/// <summary>
		/// The in-app offer shown to the player, or null when none is.
		/// </summary>
		public SCOfferStore GetInAppOfferInfo()
		{
			return mInAppOfferInfo;
		}

		public void RemoveInAppOfferInfo()
		{
			mInAppOfferInfo = null;
		}

		public SCUserBoosterPackInfo GetCurrentBoosterPackInfo()
		{
			return mCurrentBoosterPackInfo;
		}

		public void AddCompletedOfferPackWithId(string inOfferId)
		{
			if (!mCompletedOfferPackIds.Contains(inOfferId))
			{
				mCompletedOfferPackIds.Add(inOfferId);
			}
		}

		/// <summary>
		/// When the offer was first shown to the player; 0 when it was not.
		/// </summary>
		public double GetOfferStartTimeWithId(string inOfferId)
		{
			double aStartTime = 0.0;
			mOfferPackStartTimes.TryGetValue(inOfferId, out aStartTime);
			return aStartTime;
		}

		public void RemoveOfferPackStartTimeWithId(string inOfferId)
		{
			mOfferPackStartTimes.Remove(inOfferId);
		}

		#endregion

		#region Video ads

		/// <summary>
		/// Video ads are offered from the configured level on.
		/// </summary>
		public bool CanShowVideoAds()
		{
			return GetCurrentLevelNumber() >= SCGameVariablesConfigManager.Instance().GetVideoAdShowLevel();
		}

		public double GetSuperSonicAdTime()
		{
			return mSuperSonicAdTime;
		}

		public void SetSuperSonicAdTime(double inTime)
		{
			mSuperSonicAdTime = inTime;
		}

		public int GetSuperSonicAdCountPerDay()
		{
			return mSuperSonicAdCountPerDay;
		}

		public void SetSuperSonicAdCountPerDay(int inCount)
		{
			mSuperSonicAdCountPerDay = inCount;
		}

		public int GetSuperSonicStoreAdCountPerDay()
		{
			return mSuperSonicStoreAdCountPerDay;
		}

		public void SetSuperSonicStoreAdCountPerDay(int inCount)
		{
			mSuperSonicStoreAdCountPerDay = inCount;
		}

		public int GetFBRewardedVideoAdCountPerDay()
		{
			return mFBRewardedVideoAdCountPerDay;
		}

		public void SetFBRewardedVideoAdCountPerDay(int inCount)
		{
			mFBRewardedVideoAdCountPerDay = inCount;
		}

		public int GetAdMobRewardedVideoAdCountPerDay()
		{
			return mAdMobRewardedVideoAdCountPerDay;
		}

		public void SetAdMobRewardedVideoAdCountPerDay(int inCount)
		{
			mAdMobRewardedVideoAdCountPerDay = inCount;
		}

		public void SetTapjoyAddTime(double inTime)
		{
			mTapjoyAddTime = inTime;
		}

		public void SetTapjoyUserViewedAdCountPerDay(int inCount)
		{
			mTapjoyUserViewedAdCountPerDay = inCount;
		}

		public void SetVideoAdPlacement(int inPlacement)
		{
			mVideoAdPlacement = inPlacement;
		}

		public SCVideoAdItemRewardInfo GetVideoAdItemRewardInfo()
		{
			return mVideoAdItemRewardInfo;
		}

		#endregion

		public void AddToCashCount(int inCash)
		{
			mCashCount += inCash;
		}

		/// <summary>
		/// The state is saved; inSaveNow also writes it to disk at once.
		/// </summary>
		public void SpendCash(int inCash, bool inSaveNow = false)
		{
			mCashCount -= inCash;
			SCUserStateManager.Instance.SaveUserStateForPlayer(inSaveNow);
		}

		/// <summary>
		/// The chef hats of the kind inId.
		/// </summary>
		public int GetChefHats(int inId)
		{
			int aCount;
			return mChefHats.TryGetValue(inId, out aCount) ? aCount : 0;
		}

		public void AddToChefHats(int inId, int inCount)
		{
			mChefHats[inId] = GetChefHats(inId) + inCount;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public void SpendChefHats(int inId, int inCount)
		{
			AddToChefHats(inId, -inCount);
		}

		public bool GetHasHiredThirdWaiter()
		{
			return mHasHiredThirdWaiter;
		}

		public void SetHasHiredThirdWaiter(bool inHasHired)
		{
			mHasHiredThirdWaiter = inHasHired;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public int GetSpeedyServiceCount()
		{
			return mSpeedyServiceCount;
		}

		public void AddToSpeedyService(int inServings)
		{
			mSpeedyServiceCount += inServings;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public double GetApplianceOfferStartTime()
		{
			return mApplianceOfferStartTime;
		}

		public void SetApplianceOfferStartTime(double inTime)
		{
			mApplianceOfferStartTime = inTime;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public void SaveCoinsCountForAnimation()
		{
			mCoinsCountForAnimation = mCoinsCount;
		}

		public void SaveGoodiesCountForAnimation()
		{
			mGoodiesCountForAnimation = mGoodiesCount;
		}

		/// <summary>
		/// The state is saved; after SaveCoinsCountForAnimation, the HUD shows the coins added.
		/// </summary>
		public void AddToCoinsCount(int inCoins)
		{
			AddToCoinsCount(inCoins, mCoinsCountForAnimation >= 0, true);
			mCoinsCountForAnimation = -1;
		}

		/// <summary>
		/// The state is saved; after SaveGoodiesCountForAnimation, the HUD shows the goodies added.
		/// </summary>
		public void AddToGoodiesCount(int inGoodies)
		{
			mGoodiesCount += inGoodies;
			CurrencyAdded(mGoodiesCountForAnimation >= 0, true, () => SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGoodiesCollectionAnimation(inGoodies));
			mGoodiesCountForAnimation = -1;
		}

		private SCUserPoolPartyInfo mPoolPartyInfo = new SCUserPoolPartyInfo();

		private SCUserParkingLotInfo mParkingLotInfo = new SCUserParkingLotInfo();

		// The special rewards the player has claimed, by id.
		private List<int> mClaimedSpecialRewardIds = new List<int>();

		public SCUserPoolPartyInfo GetPoolPartyInfo()
		{
			return mPoolPartyInfo;
		}

		public SCUserParkingLotInfo GetParkingLotInfo()
		{
			return mParkingLotInfo;
		}

		/// <summary>
		/// Records the special reward claimed (once) and saves.
		/// </summary>
		public void AddClaimedSpecialRewardId(int inRewardId)
		{
			if (!mClaimedSpecialRewardIds.Contains(inRewardId))
			{
				mClaimedSpecialRewardIds.Add(inRewardId);
			}
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public bool IsSpecialRewardClaimed(int inRewardId)
		{
			return mClaimedSpecialRewardIds.Contains(inRewardId);
		}

		/// <summary>
		/// Chef hats won (of the kind inId) are added and saved.
		/// </summary>
		public void AddChefHats(int inId, int inCount)
		{
			AddToChefHats(inId, inCount);
		}

		/// <summary>
		/// The video-ad rewards, by the kind given (VideoAdEndDialog picks and credits them).
		/// </summary>
		public enum VideoAdReward
		{
			eVideoAdRwd_Coins = 1,
			eVideoAdRwd_Goodie,
			eVideoAdRwd_Chefhats,
			eVideoAdRwd_IngredntRp,
			eVideoAdRwd_Ingredients
		}

		public int GetVideoAdPlacement()
		{
			return mVideoAdPlacement;
		}

		/// <summary>
		/// One reward of the draw, picked by its weight; null when the draw is missing or empty.
		/// </summary>
		public SCRewardItemInfo GetChefHatsRewardItemInfo(SCRewardProbabilityInfo inProbabilityInfo)
		{
			if (inProbabilityInfo == null)
			{
				return null;
			}
			int aTotalWeight = 0;
			foreach (uint aWeight in inProbabilityInfo.mWeights)
			{
				aTotalWeight += (int)aWeight;
			}
			int aPick = UnityEngine.Random.Range(0, aTotalWeight);
			for (int i = 0; i < inProbabilityInfo.mWeights.Count && i < inProbabilityInfo.mItemIds.Count && i < inProbabilityInfo.mAmounts.Count; i++)
			{
				aPick -= (int)inProbabilityInfo.mWeights[i];
				if (aPick < 0)
				{
					return new SCRewardItemInfo((int)inProbabilityInfo.mItemIds[i], (int)inProbabilityInfo.mAmounts[i]);
				}
			}
			return null;
		}

		/// <summary>
		/// Spends goodies; inSave saves the state at once.
		/// </summary>
		public void UseGoodies(int inGoodies, bool inSave)
		{
			AddToGoodiesCount(-inGoodies, inSave);
		}

		private double mDecorativeOfferStartTime = 0.0;

		public double GetDecorativeOfferStartTime()
		{
			return mDecorativeOfferStartTime;
		}

		public void SetDecorativeOfferStartTime(double inTime)
		{
			mDecorativeOfferStartTime = inTime;
		}

		/// <summary>
		/// The special event decoratives the player won, by entity id, with the level they were
		/// won at ("special_decors" of the saved state).
		/// </summary>
		private SortedDictionary<uint, uint> mSpecialEventDecors = new SortedDictionary<uint, uint>();

		public bool HasGotSpecialEventDecorWithId(int inEntityID)
		{
			return mSpecialEventDecors.ContainsKey((uint)inEntityID);
		}

		public int GetSpecialEventDecorLevelForId(int inEntityID)
		{
			uint aLevel;
			return mSpecialEventDecors.TryGetValue((uint)inEntityID, out aLevel) ? (int)aLevel : 0;
		}

		private int mOrderNowState;

		private double mOrderNowBreakStartTime;

		private int mOrderedItem;

		private SCUserOrderDeliveryOfferInfo mOrderDeliveryOfferInfo = new SCUserOrderDeliveryOfferInfo();

		private void LoadOrderNowJson(Dictionary<string, object> inJsonValue)
		{
			mOrderNowState = SCJsonValue.GetInt(inJsonValue, "state", mOrderNowState);
			mOrderNowBreakStartTime = SCJsonValue.GetDouble(inJsonValue, "break_start", mOrderNowBreakStartTime);
			mOrderedItem = SCJsonValue.GetInt(inJsonValue, "item", mOrderedItem);
			mOrderDeliveryOfferInfo.LoadFromJson(SCJsonValue.Get(inJsonValue, "offer") as Dictionary<string, object>);
		}

		private Dictionary<string, object> GetOrderNowJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["state"] = mOrderNowState;
			aJson["break_start"] = mOrderNowBreakStartTime;
			aJson["item"] = mOrderedItem;
			aJson["offer"] = mOrderDeliveryOfferInfo.ToJson();
			return aJson;
		}

		/// <summary>
		/// An SCOrderNowState.
		/// </summary>
		public int GetOrderNowState()
		{
			return mOrderNowState;
		}

		/// <summary>
		/// The state is saved.
		/// </summary>
		public void SetOrderNowState(int inState)
		{
			mOrderNowState = inState;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public double GetOrderNowBreakStartTime()
		{
			return mOrderNowBreakStartTime;
		}

		public void SetOrderNowBreakStartTime(double inTime)
		{
			mOrderNowBreakStartTime = inTime;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		/// <summary>
		/// The entity id of the item the delivery brought; 0 for none.
		/// </summary>
		public int GetOrderedItem()
		{
			return mOrderedItem;
		}

		public void SetOrderedItem(int inEntityID)
		{
			mOrderedItem = inEntityID;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public SCUserOrderDeliveryOfferInfo GetOrderDeliveryOfferInfo()
		{
			return mOrderDeliveryOfferInfo;
		}

		// The chef store slots that friends have unlocked, and the cash last spent on a slot.
		private int mFBChefStoreSlotsCount = 0;
		private int mChefStoreSpentAmountForPlot = 0;

		public int GetFBChefStoreSlotsCount()
		{
			return mFBChefStoreSlotsCount;
		}

		public void AddToFBChefStoreSlotsCount(int inCount)
		{
			mFBChefStoreSlotsCount += inCount;
		}

		public void SetChefStoreSpentAmountForPlot(int inCash)
		{
			mChefStoreSpentAmountForPlot = inCash;
		}
	}
}
