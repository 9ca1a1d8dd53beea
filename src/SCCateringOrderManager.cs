using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The catering orders of the three trucks (0 to 2, on the terrain plots 33 to 35). A truck's
	/// order is an event of the catering config: its recipes fill three containers each, within the
	/// event's time. A finished or cancelled order sends the truck away; it rests for the cool-down,
	/// then its next event starts when the player next looks at it.
	/// </summary>
	public class SCCateringOrderManager
	{
		public const int kContainersPerRecipe = 3;

		private Dictionary<int, SCCateringTruckInfo> mTruckInfos = new Dictionary<int, SCCateringTruckInfo>();

		private Dictionary<int, double> mRestStartTimes = new Dictionary<int, double>();

		private Dictionary<int, string> mNextEventNames = new Dictionary<int, string>();

		private static readonly SCCateringOrderManager instance = new SCCateringOrderManager();

		public static SCCateringOrderManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The servings still wanted by the trucks' unfilled containers, by recipe id.
		/// </summary>
		public Dictionary<uint, int> GetRecipeListForOrderes()
		{
			Dictionary<uint, int> aOrderedRecipes = new Dictionary<uint, int>();
			foreach (int aTruckId in mTruckInfos.Keys)
			{
				foreach (KeyValuePair<int, int> aRecipe in GetEventInfo(aTruckId).mRecipes)
				{
					int aCount = aRecipe.Value * (kContainersPerRecipe - GetFilledContainerCountForTruckIdAndRecipeId(aTruckId, aRecipe.Key));
					int aOldCount;
					aOrderedRecipes.TryGetValue((uint)aRecipe.Key, out aOldCount);
					aOrderedRecipes[(uint)aRecipe.Key] = aOldCount + aCount;
				}
			}
			return aOrderedRecipes;
		}

		public int GetCountOfRecipeOrderedWithEntityId(int inRecipeID)
		{
			int aCount;
			return GetRecipeListForOrderes().TryGetValue((uint)inRecipeID, out aCount) ? aCount : 0;
		}

		/// <summary>
		/// Starts the truck's next event now when it has no order and is not resting. True when the
		/// truck has an order.
		/// </summary>
		public bool StartOrderIfDue(int inTruckId)
		{
			if (!mTruckInfos.ContainsKey(inTruckId) && !IsTruckResting(inTruckId))
			{
				SCCateringEventInfo aEvent = SCCateringOrderConfigManager.Instance.GetEventInfoForEventName(GetNxtEventNameForTruckId(inTruckId));
				if (aEvent == null)
				{
					return false;
				}
				mTruckInfos[inTruckId] = new SCCateringTruckInfo(aEvent.mName, SCGameTimeManager.Instance().GetCurrentTime(), aEvent.mDuration);
				mRestStartTimes.Remove(inTruckId);
				DebugLog.Log(string.Format("Catering truck {0} took the order {1}", inTruckId, aEvent.mName));
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
			return mTruckInfos.ContainsKey(inTruckId);
		}

		public bool IsTruckResting(int inTruckId)
		{
			double aRestStart = GetRestStartTimeForTruckId(inTruckId);
			return aRestStart > 0 && SCGameTimeManager.Instance().GetCurrentTime() - aRestStart < SCGameVariablesConfigManager.Instance().GetCateringVanCoolDownDuration();
		}

		/// <summary>
		/// The event of the truck's order; null when it has none.
		/// </summary>
		public SCCateringEventInfo GetEventInfo(int inTruckId)
		{
			SCCateringTruckInfo aInfo;
			return mTruckInfos.TryGetValue(inTruckId, out aInfo) ? SCCateringOrderConfigManager.Instance.GetEventInfoForEventName(aInfo.mEventName) : null;
		}

		public int GetRecipeIdAtIndexForTruck(int inTruckId, int inIndex)
		{
			SCCateringEventInfo aEvent = GetEventInfo(inTruckId);
			return (aEvent != null && inIndex < aEvent.mRecipes.Count) ? aEvent.mRecipes[inIndex].Key : 0;
		}

		public int GetRecipePerContainerCountForTruckIdAndRecipeId(int inTruckId, int inRecipeId)
		{
			SCCateringEventInfo aEvent = GetEventInfo(inTruckId);
			return (aEvent != null) ? aEvent.mRecipes.Find(aRecipe => aRecipe.Key == inRecipeId).Value : 0;
		}

		public List<int> GetFilledContainerIndexListForTruckIdAndRecipeId(int inTruckId, int inRecipeId)
		{
			SCCateringTruckInfo aInfo;
			List<int> aFilled;
			if (mTruckInfos.TryGetValue(inTruckId, out aInfo) && aInfo.mFilledContainers.TryGetValue(inRecipeId, out aFilled))
			{
				return new List<int>(aFilled);
			}
			return new List<int>();
		}

		public int GetFilledContainerCountForTruckIdAndRecipeId(int inTruckId, int inRecipeId)
		{
			return GetFilledContainerIndexListForTruckIdAndRecipeId(inTruckId, inRecipeId).Count;
		}

		/// <summary>
		/// The container inIndex of the recipe is filled; it is saved.
		/// </summary>
		public void FillContainerForTruckId(int inTruckId, int inRecipeId, int inIndex)
		{
			SCCateringTruckInfo aInfo;
			if (mTruckInfos.TryGetValue(inTruckId, out aInfo))
			{
				if (!aInfo.mFilledContainers.ContainsKey(inRecipeId))
				{
					aInfo.mFilledContainers[inRecipeId] = new List<int>();
				}
				if (!aInfo.mFilledContainers[inRecipeId].Contains(inIndex))
				{
					aInfo.mFilledContainers[inRecipeId].Add(inIndex);
				}
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
		}

		/// <summary>
		/// Every container of every recipe of the truck's order is filled.
		/// </summary>
		public bool IsOrderCompleteForTruckId(int inTruckId)
		{
			SCCateringEventInfo aEvent = GetEventInfo(inTruckId);
			return aEvent != null && aEvent.mRecipes.TrueForAll(aRecipe => GetFilledContainerCountForTruckIdAndRecipeId(inTruckId, aRecipe.Key) == kContainersPerRecipe);
		}

		public string GetEventNameForTruckId(int inTruckId)
		{
			SCCateringTruckInfo aInfo;
			return mTruckInfos.TryGetValue(inTruckId, out aInfo) ? aInfo.mEventName : string.Empty;
		}

		public double GetEventStartTimeForTruckId(int inTruckId)
		{
			SCCateringTruckInfo aInfo;
			return mTruckInfos.TryGetValue(inTruckId, out aInfo) ? aInfo.mStartTime : 0.0;
		}

		public double GetCateringEventDurationForTruckId(int inTruckId)
		{
			SCCateringTruckInfo aInfo;
			return mTruckInfos.TryGetValue(inTruckId, out aInfo) ? aInfo.mDuration : 0.0;
		}

		public void ExtendEventTimeForTruckId(int inTruckId, double inSeconds)
		{
			SCCateringTruckInfo aInfo;
			if (mTruckInfos.TryGetValue(inTruckId, out aInfo))
			{
				aInfo.mDuration += inSeconds;
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
		}

		public bool CheckIfXpRewarded(int inTruckId)
		{
			SCCateringTruckInfo aInfo;
			return mTruckInfos.TryGetValue(inTruckId, out aInfo) && aInfo.mXpRewarded;
		}

		public void SetXpRewardedInfo(int inTruckId)
		{
			SCCateringTruckInfo aInfo;
			if (mTruckInfos.TryGetValue(inTruckId, out aInfo))
			{
				aInfo.mXpRewarded = true;
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
		}

		/// <summary>
		/// When the truck's rest started; 0 when it never rested.
		/// </summary>
		public double GetRestStartTimeForTruckId(int inTruckId)
		{
			double aTime;
			return mRestStartTimes.TryGetValue(inTruckId, out aTime) ? aTime : 0.0;
		}

		/// <summary>
		/// The rest counts as started inSeconds earlier, so it ends that much sooner.
		/// </summary>
		public void ReduceRestStartTimeForTruckId(int inTruckId, double inSeconds)
		{
			if (mRestStartTimes.ContainsKey(inTruckId))
			{
				mRestStartTimes[inTruckId] -= inSeconds;
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
		}

		/// <summary>
		/// The event the truck takes next: the config's event after its last one.
		/// </summary>
		public string GetNxtEventNameForTruckId(int inTruckId)
		{
			string aName;
			return mNextEventNames.TryGetValue(inTruckId, out aName) ? aName : SCCateringOrderConfigManager.Instance.GetEventNameAfter(string.Empty);
		}

		public List<int> GetNxtEventRecipeListForTruck(int inTruckId)
		{
			SCCateringEventInfo aEvent = SCCateringOrderConfigManager.Instance.GetEventInfoForEventName(GetNxtEventNameForTruckId(inTruckId));
			return (aEvent != null) ? aEvent.mRecipes.ConvertAll(aRecipe => aRecipe.Key) : new List<int>();
		}

		/// <summary>
		/// The truck leaves for its next order: its rest starts now and its next event is the one
		/// after its current one.
		/// </summary>
		public void SendTruckToGetOrderForId(int inTruckId)
		{
			mRestStartTimes[inTruckId] = SCGameTimeManager.Instance().GetCurrentTime();
			mNextEventNames[inTruckId] = SCCateringOrderConfigManager.Instance.GetEventNameAfter(GetEventNameForTruckId(inTruckId));
			DebugLog.Log(string.Format("Catering truck {0} sent for its next order", inTruckId));
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public void RemoveTruckInfoForId(int inTruckId)
		{
			mTruckInfos.Remove(inTruckId);
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		public void LoadStateJson(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue == null)
			{
				return;
			}
			foreach (KeyValuePair<string, object> aItem in inJsonValue)
			{
				Dictionary<string, object> aTruckJson = aItem.Value as Dictionary<string, object>;
				int aTruckId = int.Parse(aItem.Key);
				if (SCJsonValue.Get(aTruckJson, "order") != null)
				{
					mTruckInfos[aTruckId] = new SCCateringTruckInfo(SCJsonValue.Get(aTruckJson, "order") as Dictionary<string, object>);
				}
				mRestStartTimes[aTruckId] = SCJsonValue.GetDouble(aTruckJson, "rest_start", 0.0);
				if (SCJsonValue.Get(aTruckJson, "next_event") != null)
				{
					mNextEventNames[aTruckId] = SCJsonValue.GetString(aTruckJson, "next_event", string.Empty);
				}
			}
		}

		/// <summary>
		/// The trucks as LoadStateJson reads them, by truck id.
		/// </summary>
		public Dictionary<string, object> GetStateJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			for (int aTruckId = 0; aTruckId < 3; aTruckId++)
			{
				Dictionary<string, object> aTruckJson = new Dictionary<string, object>();
				if (mTruckInfos.ContainsKey(aTruckId))
				{
					aTruckJson["order"] = mTruckInfos[aTruckId].ToJson();
				}
				aTruckJson["rest_start"] = GetRestStartTimeForTruckId(aTruckId);
				if (mNextEventNames.ContainsKey(aTruckId))
				{
					aTruckJson["next_event"] = mNextEventNames[aTruckId];
				}
				aJson[aTruckId.ToString()] = aTruckJson;
			}
			return aJson;
		}
	}
}
