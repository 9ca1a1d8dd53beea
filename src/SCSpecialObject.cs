using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A special object placed in the restaurant that processes items in slots (the wine counter,
	/// the insta-finish station): each slot takes a supply of the item it asks for, works for a
	/// while and then pays its coins when collected.
	/// </summary>
	public class SCSpecialObject : SCGameObject
	{
		private List<SCSlotProcessInfo> mSlotProcessInfos = new List<SCSlotProcessInfo>();

		private int mCurrentSlotLevel;

		private int mCurrentStageLevel;

		private SCSpecialObjectStates mCurrentWorkingState;

		public SCSpecialObject(uint inObjectID, SCGameEntity inGameEntity, Neuron.CPoint inTilePosition, SCGameObjectStates inObjectState, bool inIsFlipped) : base(inObjectID, inGameEntity, inTilePosition, inObjectState, inIsFlipped)
		{
			// One process entry a slot; the first slot is open from the start, the others are
			// unlocked for cash.
			List<SCSlotInfo> aSlotInfos = ((SCUtilityItem)inGameEntity).GetSlotInfos();
			for (int aCtr = 0; aCtr < aSlotInfos.Count; ++aCtr)
			{
				SCSlotProcessInfo aProcessInfo = new SCSlotProcessInfo();
				aProcessInfo.mIsUnlocked = (aSlotInfos[aCtr].mUnlockCash == 0);
				mSlotProcessInfos.Add(aProcessInfo);
				GenerateIngredientForSlot(aCtr);
			}
		}

		public List<SCSlotProcessInfo> GetSlotProcessInfos()
		{
			return mSlotProcessInfos;
		}

		/// <summary>
		/// With its slots, its slot and stage levels and its working state.
		/// </summary>
		public override Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = base.ToJson();
			aJson["slot_level"] = mCurrentSlotLevel;
			aJson["stage_level"] = mCurrentStageLevel;
			aJson["working_state"] = (int)mCurrentWorkingState;
			aJson["slots"] = mSlotProcessInfos.ConvertAll(aProcessInfo => (object)aProcessInfo.ToJson());
			return aJson;
		}

		public override void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			base.LoadFromJson(inJsonValue);
			mCurrentSlotLevel = SCJsonValue.GetInt(inJsonValue, "slot_level", mCurrentSlotLevel);
			mCurrentStageLevel = SCJsonValue.GetInt(inJsonValue, "stage_level", mCurrentStageLevel);
			mCurrentWorkingState = (SCSpecialObjectStates)SCJsonValue.GetInt(inJsonValue, "working_state", (int)mCurrentWorkingState);
			List<Dictionary<string, object>> aSlotsJson = SCJsonValue.GetRows(inJsonValue, "slots", aRow => aRow);
			for (int i = 0; i < aSlotsJson.Count && i < mSlotProcessInfos.Count; i++)
			{
				mSlotProcessInfos[i].LoadFromJson(aSlotsJson[i]);
			}
		}

		public int GetCurrentSlotLevel()
		{
			return mCurrentSlotLevel;
		}

		public void SetCurrentSlotLevel(int inLevel)
		{
			mCurrentSlotLevel = inLevel;
		}

		public int GetCurrentStageLevel()
		{
			return mCurrentStageLevel;
		}

		public void SetCurrentStageLevel(int inLevel)
		{
			mCurrentStageLevel = inLevel;
		}

		public void SetCurrentWorkingState(SCSpecialObjectStates inState)
		{
			mCurrentWorkingState = inState;
		}

		/// <summary>
		/// Picks what the slot asks for next among the items the object takes (its associated
		/// items) that the player's level has unlocked: dishes for a kitchen slot, fruit and farm
		/// items for the others; the count is the item's associated count.
		/// </summary>
		public void GenerateIngredientForSlot(int inIndex)
		{
			SCSlotInfo aSlotInfo = ((SCUtilityItem)GetGameEntityRef()).GetSlotInfos()[inIndex];
			bool aTakesRecipes = (aSlotInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionKitchen);
			int aLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			List<SCAssociatedItemInfo> aItems = GetGameEntityRef().GetAssociatedItems().FindAll(aInfo =>
			{
				SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity((uint)aInfo.mItemID);
				return aEntity != null && aEntity.GetUnlockLevel() <= aLevel && (aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) == aTakesRecipes;
			});
			if (aItems.Count > 0)
			{
				SCAssociatedItemInfo aItem = aItems[Random.Range(0, aItems.Count)];
				mSlotProcessInfos[inIndex].mSelectedNextIngreID = (uint)aItem.mItemID;
				mSlotProcessInfos[inIndex].mSelectedCountToProcess = (uint)aItem.mCount;
			}
		}

		/// <summary>
		/// Counts down the working slots; a slot that has just run out is marked with a negative
		/// remaining time, which the counter's dialog turns into its completion.
		/// </summary>
		public void Update(float inDeltaTime)
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			foreach (SCSlotProcessInfo aProcessInfo in mSlotProcessInfos)
			{
				if (aProcessInfo.mIsUnlocked && aProcessInfo.mProcessStartTime > 0)
				{
					int aRemaining = (int)(aProcessInfo.mProcessStartTime + aProcessInfo.mTotalProcessTime - aNow);
					if (aRemaining > 0)
					{
						aProcessInfo.mRemainingTime = aRemaining;
					}
					else if (aProcessInfo.mRemainingTime > 0)
					{
						aProcessInfo.mRemainingTime = -1;
					}
				}
			}
		}

		/// <summary>
		/// Pays the slot's coins with the collecting animation from inPosition and empties the
		/// slot; the open counter dialog then shows the slot ready for new supply.
		/// </summary>
		public void CollectValues(Vector3 inPosition, int inIndex)
		{
			SCSlotProcessInfo aProcessInfo = mSlotProcessInfos[inIndex];
			int aCoins = (int)aProcessInfo.mTotalGainCount;
			aProcessInfo.mProcessStartTime = 0;
			aProcessInfo.mSelectedIngreID = 0;
			aProcessInfo.mTotalGainCount = 0;
			aProcessInfo.mRemainingTime = 0;
			SCUserDetailsManager.Instance.AddToCoinsCount(aCoins);
			DebugLog.Log(string.Format("Special object {0} paid {1} coins from slot {2}", GetObjectID(), aCoins, inIndex));
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCoinsCollectingAnimation(inPosition, aCoins, () =>
			{
				WineCounterUIScene aScene = Object.FindObjectOfType<WineCounterUIScene>();
				if (aScene != null)
				{
					aScene.UpdateUiForCollectionEnd();
				}
			});
		}

		/// <summary>
		/// The object's look on the terrain follows its slots; nothing is drawn here.
		/// </summary>
		public void UpdateTheTerrainUI(bool inAnimate)
		{
			DebugLog.Log(string.Format("Special object {0} is {1}", GetObjectID(), mCurrentWorkingState));
		}
	}
}
