using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The chef store: the player's own slots (saved with the player's state) and, while visiting,
	/// the other restaurant's slots. Items placed for sale leave storage; a bought stack goes into
	/// the buyer's storage for its coins.
	/// </summary>
	public class SCChefStoreManager
	{
		private List<SCChefStoreSlotInfo> mSlots = new List<SCChefStoreSlotInfo>();
		private List<SCChefStoreSlotInfo> mVisitedSlots = new List<SCChefStoreSlotInfo>();
		private List<SCChefStoreUpdateTarget> mUpdateTargets = new List<SCChefStoreUpdateTarget>();
		private string mVisitedUserId = string.Empty;

		private static readonly SCChefStoreManager instance = new SCChefStoreManager();

		public static SCChefStoreManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The slots of the store on screen: the player's own in the kitchen, else the visited one's.
		/// </summary>
		private List<SCChefStoreSlotInfo> CurrentSlots()
		{
			return (SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) ? mSlots : mVisitedSlots;
		}

		public int GetUnlockedSlotCount()
		{
			return CurrentSlots().Count;
		}

		public SCChefStoreSlotInfo GetSaleSlotInfo(int inSlotId)
		{
			List<SCChefStoreSlotInfo> aSlots = CurrentSlots();
			return (inSlotId >= 0 && inSlotId < aSlots.Count) ? aSlots[inSlotId] : null;
		}

		public List<SCChefStoreSlotInfo> GetSoldItems()
		{
			return CurrentSlots().FindAll(aSlot => aSlot.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSold);
		}

		public List<SCChefStoreSlotInfo> GetSaleItems()
		{
			return CurrentSlots().FindAll(aSlot => aSlot.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale);
		}

		public List<SCChefStoreSlotInfo> GetNonEmptySlots()
		{
			return CurrentSlots().FindAll(aSlot => aSlot.mSaleStatus != SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty);
		}

		/// <summary>
		/// Slots that friends have earned and that are not granted yet: none while no friend comes
		/// from the sign-in.
		/// </summary>
		public int GetUnlockedFBSlotsCount()
		{
			KeyValuePair<int, int> aNext = SCGameVariablesConfigManager.Instance().GetNextFBChefStoreSlotInfo(SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount());
			return (aNext.Key > 0 && SCFriendInfoManager.Instance.GetFBFriendInfos().Count >= aNext.Key) ? aNext.Value - SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount() : 0;
		}

		public bool CanUnlockFBSlots()
		{
			return GetUnlockedFBSlotsCount() > 0;
		}

		/// <summary>
		/// The friends' slots earned become the player's slots.
		/// </summary>
		public void CheckAndUnlockFBSlots()
		{
			int aCount = GetUnlockedFBSlotsCount();
			for(int i = 0; i < aCount; i++)
			{
				UnlockNextSlot();
			}
			SCUserDetailsManager.Instance.AddToFBChefStoreSlotsCount(aCount);
		}

		/// <summary>
		/// The locked friends' slot shows while the config has a further one to earn.
		/// </summary>
		public bool CanDisplayLockedFBSlot()
		{
			return SCGameVariablesConfigManager.Instance().GetNextFBChefStoreSlotInfo(SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount() + GetUnlockedFBSlotsCount()).Key > 0;
		}

		public void UnlockNextSlot()
		{
			SCChefStoreSlotInfo aSlot = new SCChefStoreSlotInfo();
			aSlot.mSlotID = mSlots.Count;
			mSlots.Add(aSlot);
		}

		/// <summary>
		/// inCount of the item leave storage and stand in the slot at inPrice.
		/// </summary>
		public void PlaceAnItemToSale(int inSlotId, int inEntityId, int inCount, int inPrice, CSelectorWithParam inSelector)
		{
			SCChefStoreSlotInfo aSlot = GetSaleSlotInfo(inSlotId);
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inEntityId);
			if(aSlot == null || aEntity == null || SCGameStateManager.Instance.GetAvailableCount((uint)inEntityId) < inCount)
			{
				return;
			}
			if(aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
			{
				SCGameStateManager.Instance.UseRecipe((uint)inEntityId, inCount);
			}
			else
			{
				SCGameStateManager.Instance.UseIngredient((uint)inEntityId, inCount);
			}
			aSlot.mItermID = inEntityId;
			aSlot.mSaleCount = inCount;
			aSlot.mSalePrice = inPrice;
			aSlot.mSaleTime = (int)SCGameTimeManager.Instance().GetCurrentTime();
			aSlot.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale;
			SaveAndUpdate(inSlotId, inSelector);
		}

		/// <summary>
		/// The slot becomes empty again.
		/// </summary>
		public void ClearAnItemKeptForSale(int inSlotId, CSelectorWithParam inSelector)
		{
			SCChefStoreSlotInfo aSlot = GetSaleSlotInfo(inSlotId);
			if(aSlot == null)
			{
				return;
			}
			CurrentSlots()[inSlotId] = new SCChefStoreSlotInfo();
			CurrentSlots()[inSlotId].mSlotID = inSlotId;
			SaveAndUpdate(inSlotId, inSelector);
		}

		/// <summary>
		/// The visitor asks the server for the stack; its price stays pending until the answer.
		/// Bought, the price is spent, the items go into storage and the slot is sold.
		/// </summary>
		public void RequestForPurchaseOfItem(int inSlotId, int inCoinCredited, CSelectorWithParam inSelector)
		{
			SCChefStoreSlotInfo aSlot = GetSaleSlotInfo(inSlotId);
			SCGameEntity aEntity = (aSlot != null) ? SCGameEntityManager.Instance.GetGameEntity((uint)aSlot.mItermID) : null;
			if(aEntity == null || aSlot.mSaleStatus != SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale || aSlot.mIsSentToServer)
			{
				return;
			}
			aSlot.mIsSentToServer = true;
			Dictionary<string, object> aRequest = new Dictionary<string, object>();
			aRequest["owner_id"] = mVisitedUserId;
			aRequest["slot"] = inSlotId;
			aRequest["player_id"] = SCUtilities.GetAndroidID();
			aRequest["name"] = SCUserDetailsManager.Instance.GetRestaurantName();
			SCNetworkInterface.Instance().PostRequest(aRequest, SC_MESSAGE_TYPE.SCM_CHEF_STORE_PURCHASE, this, null, (object inReply) => {
				aSlot.mIsSentToServer = false;
				Dictionary<string, object> aData = SCJsonValue.Get(inReply as Dictionary<string, object>, "message_data") as Dictionary<string, object>;
				if(SCJsonValue.GetInt(aData, "status", 0) != (int)eCHEF_ENUM.STATUS_OK)
				{
					return;
				}
				SCUserDetailsManager.Instance.AddToCoinsCount(-aSlot.mSalePrice, false, false);
				if(aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					SCGameStateManager.Instance.AddCookedRecipe((uint)aSlot.mItermID, (uint)aSlot.mSaleCount);
				}
				else
				{
					SCGameStateManager.Instance.AddIngredient((uint)aSlot.mItermID, (uint)aSlot.mSaleCount);
				}
				aSlot.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateSoldToOthers;
				DebugLog.Log("Chef store item " + aSlot.mItermID + " bought from " + mVisitedUserId);
				SaveAndUpdate(inSlotId, inSelector);
			}, (object inRequest) => {
				aSlot.mIsSentToServer = false;
			});
		}

		/// <summary>
		/// Coins promised to purchases still waiting on the server's answer.
		/// </summary>
		public int GetAllPendingItemsPriceCount()
		{
			int aPrice = 0;
			foreach(SCChefStoreSlotInfo aSlot in CurrentSlots().FindAll(aSlot => aSlot.mIsSentToServer))
			{
				aPrice += aSlot.mSalePrice;
			}
			return aPrice;
		}

		/// <summary>
		/// The player opened the own store: it comes from the server, as a visited one does. A sale
		/// that another player bought there reads sold, with its buyer, saved, and the store redraws.
		/// </summary>
		public void VisitChefStore()
		{
			DebugLog.Log("Chef store visited with " + GetSaleItems().Count + " items for sale");
			Dictionary<string, object> aRequest = new Dictionary<string, object>();
			aRequest["player_id"] = SCUtilities.GetAndroidID();
			SCNetworkInterface.Instance().PostRequest(aRequest, SC_MESSAGE_TYPE.SCM_CHEF_STORE_FETCH, this, null, (object inReply) => {
				List<SCChefStoreSlotInfo> aSold = ReadSlots(SCJsonValue.Get(inReply as Dictionary<string, object>, "message_data") as Dictionary<string, object>).FindAll(aSlot =>
					aSlot.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSold && aSlot.mSlotID < mSlots.Count && mSlots[aSlot.mSlotID].mItermID == aSlot.mItermID && mSlots[aSlot.mSlotID].mSaleTime == aSlot.mSaleTime);
				foreach(SCChefStoreSlotInfo aSlot in aSold)
				{
					mSlots[aSlot.mSlotID] = aSlot;
				}
				if(aSold.Count > 0)
				{
					SCUserStateManager.Instance.SaveUserStateForPlayer(false);
					ChefStoreScene aScene = UnityEngine.Object.FindObjectOfType<ChefStoreScene>();
					if(aScene != null)
					{
						aScene.UpdateItemAllItems(null);
					}
				}
			}, null);
		}

		public void RemoveAllUpdateSelectors()
		{
			mUpdateTargets.Clear();
		}

		/// <summary>
		/// The store of the restaurant being visited.
		/// </summary>
		public void SetVisitedSlots(List<SCChefStoreSlotInfo> inSlots)
		{
			mVisitedSlots = inSlots;
		}

		/// <summary>
		/// The visited restaurant's store, as the server keeps it, once it answers.
		/// </summary>
		public void LoadVisitedStore(string inUserId)
		{
			mVisitedUserId = inUserId;
			SetVisitedSlots(new List<SCChefStoreSlotInfo>());
			Dictionary<string, object> aRequest = new Dictionary<string, object>();
			aRequest["player_id"] = inUserId;
			SCNetworkInterface.Instance().PostRequest(aRequest, SC_MESSAGE_TYPE.SCM_CHEF_STORE_FETCH, this, null, (object inReply) => {
				Dictionary<string, object> aData = SCJsonValue.Get(inReply as Dictionary<string, object>, "message_data") as Dictionary<string, object>;
				if(mVisitedUserId == inUserId && aData != null)
				{
					SetVisitedSlots(ReadSlots(aData));
					DebugLog.Log("Chef store of " + inUserId + " has " + mVisitedSlots.Count + " slots");
				}
			}, null);
		}

		private void SaveAndUpdate(int inSlotId, CSelectorWithParam inSelector)
		{
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			if(CurrentSlots() == mSlots)
			{
				// Visitors read the own store from the server.
				Dictionary<string, object> aRequest = new Dictionary<string, object>();
				AddStoreJson(aRequest);
				aRequest["player_id"] = SCUtilities.GetAndroidID();
				SCNetworkInterface.Instance().PostRequest(aRequest, SC_MESSAGE_TYPE.SCM_CHEF_STORE_UPDATE, this, null, null, null);
			}
			if(inSelector != null)
			{
				inSelector(inSlotId);
			}
		}

		/// <summary>
		/// The own slots from the player's saved state; a new player has the config's first slots.
		/// </summary>
		public void LoadStoreJson(Dictionary<string, object> inJsonValue)
		{
			mSlots = ReadSlots(inJsonValue);
			AddInitialSlots();
		}

		/// <summary>
		/// A store with no slots yet (a new player's) gets the config's first slots; the player's
		/// state may load before the config does, so the config's load calls this again.
		/// </summary>
		public void AddInitialSlots()
		{
			if(mSlots.Count == 0)
			{
				for(int i = 0; i < SCChefStoreConfigManager.Instance.GetInitialSlotCount(); i++)
				{
					UnlockNextSlot();
				}
			}
		}

		private static List<SCChefStoreSlotInfo> ReadSlots(Dictionary<string, object> inJsonValue)
		{
			List<SCChefStoreSlotInfo> aSlots = SCJsonValue.GetRows(inJsonValue, "chef_store", aRow => {
				SCChefStoreSlotInfo aSlot = new SCChefStoreSlotInfo();
				aSlot.mItermID = SCJsonValue.GetInt(aRow, "item", 0);
				aSlot.mSaleCount = SCJsonValue.GetInt(aRow, "count", 0);
				aSlot.mSalePrice = SCJsonValue.GetInt(aRow, "price", 0);
				aSlot.mSaleTime = SCJsonValue.GetInt(aRow, "time", 0);
				aSlot.mSaleStatus = (SCChefStoreSlotStates)SCJsonValue.GetInt(aRow, "status", 0);
				aSlot.mPurchasedUserId = SCJsonValue.GetString(aRow, "buyer_id", string.Empty);
				aSlot.mPurchasedUserName = SCJsonValue.GetString(aRow, "buyer_name", string.Empty);
				return aSlot;
			});
			for(int i = 0; i < aSlots.Count; i++)
			{
				aSlots[i].mSlotID = i;
			}
			return aSlots;
		}

		public void AddStoreJson(Dictionary<string, object> inJsonValue)
		{
			inJsonValue["chef_store"] = mSlots.ConvertAll(aSlot => (object)new Dictionary<string, object> {
				{ "item", aSlot.mItermID }, { "count", aSlot.mSaleCount }, { "price", aSlot.mSalePrice },
				{ "time", aSlot.mSaleTime }, { "status", (int)aSlot.mSaleStatus } });
		}
	}
}
