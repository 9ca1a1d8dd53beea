using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A cooking station (a placed appliance): it is delivered when its build time has passed since
	/// it was placed (or at once for cash), then cooks, with one SCSlotCookInfo per slot of its
	/// appliance; a hired chef works at it, and it counts the recipes cooked on it.
	/// A slot cooks a recipe for its cook time; once done its servings are collected into stock.
	/// </summary>
	public class SCCookingStationObject : SCGameObject
	{
		private List<SCSlotCookInfo> mSlotCookInfos = new List<SCSlotCookInfo>();

		// The chef hired to work here; null until one is.
		private SCGameObject mAssociatedChef = null;

		// The recipes cooked here, which a cook for the station asks for before it is hired.
		private uint mNumberOfRecipesCooked = 0;

		/// <summary>
		/// The slots unlocked at level 0 (no unlock level) start bought, at their initial capacity.
		/// </summary>
		public SCCookingStationObject(uint inObjectID, SCUtilityItem inGameEntity, Neuron.CPoint inTilePosition, SCGameObjectStates inObjectState, bool inIsFlipped) : base(inObjectID, inGameEntity, inTilePosition, inObjectState, inIsFlipped)
		{
			foreach (SCSlotInfo aSlotInfo in inGameEntity.GetSlotInfos())
			{
				SCSlotCookInfo aCookInfo = new SCSlotCookInfo();
				aCookInfo.mIsUnlocked = aSlotInfo.mUnlockCash == 0;
				aCookInfo.mCurrentCapacity = Math.Max(1u, aSlotInfo.mInitialCapacity);
				mSlotCookInfos.Add(aCookInfo);
			}
		}

		public List<SCSlotCookInfo> GetSlotCookInfos()
		{
			return mSlotCookInfos;
		}

		/// <summary>
		/// With its slots and the recipes cooked here; the object manager finds its chef again.
		/// </summary>
		public override Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = base.ToJson();
			aJson["cooked"] = mNumberOfRecipesCooked;
			aJson["slots"] = mSlotCookInfos.ConvertAll(aCookInfo => (object)aCookInfo.ToJson());
			return aJson;
		}

		public override void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			base.LoadFromJson(inJsonValue);
			mNumberOfRecipesCooked = SCJsonValue.GetUInt(inJsonValue, "cooked", mNumberOfRecipesCooked);
			List<Dictionary<string, object>> aSlotsJson = SCJsonValue.GetRows(inJsonValue, "slots", aRow => aRow);
			for (int i = 0; i < aSlotsJson.Count && i < mSlotCookInfos.Count; i++)
			{
				mSlotCookInfos[i].LoadFromJson(aSlotsJson[i]);
			}
		}

		public SCGameObject GetAssociatedChef()
		{
			return mAssociatedChef;
		}

		public void SetAssociatedChef(SCGameObject inChef)
		{
			mAssociatedChef = inChef;
		}

		/// <summary>
		/// Delivered: its build is over.
		/// </summary>
		public bool IsAvailableForCooking()
		{
			return GetObjectStateStartTime() == 0 || SCGameTimeManager.Instance().GetCurrentTime() - GetObjectStateStartTime() >= GetGameEntityRef().GetBuildTime();
		}

		/// <summary>
		/// The delivery is finished now.
		/// </summary>
		public void ShowApplianceIsDelivered()
		{
			SetObjectStateStartTime(0);
		}

		public uint GetNumberOfRecipesCooked()
		{
			return mNumberOfRecipesCooked;
		}

		public void SetNumberOfRecipesCooked(int inCount)
		{
			mNumberOfRecipesCooked = (uint)inCount;
		}

		/// <summary>
		/// Starts the recipe in the slot for inCount servings: the recipe's build time for each
		/// serving, less the slot's reductions above one serving (as the recipe scene shows it).
		/// </summary>
		public void SetSelectedItemToCook(int inSlotIndex, uint inRecipeID, int inCount)
		{
			SCSlotCookInfo aCookInfo = mSlotCookInfos[inSlotIndex];
			SCGameEntity aRecipe = SCGameEntityManager.Instance.GetGameEntity(inRecipeID);
			aCookInfo.mSelectedRecipeID = inRecipeID;
			aCookInfo.mSelectedCountToCook = (uint)inCount;
			aCookInfo.mCookState = SCCookStates.eSCCookStateCooking;
			aCookInfo.mCookStartTime = SCGameTimeManager.Instance().GetCurrentTime();
			aCookInfo.mTotalCookTime = GetCookTime(((SCUtilityItem)GetGameEntityRef()).GetSlotInfos()[inSlotIndex], aRecipe.GetBuildTime(), inCount);
			aCookInfo.mCookStateNeedsUIUpdate = true;
			SCGameStateManager.Instance.AddCookedOnceRecipe((int)inRecipeID);
		}

		/// <summary>
		/// Build time × servings; above one serving the slot's reduction (percent) comes off, then
		/// its percent for each serving above the initial capacity, compounded and rounded up; the
		/// cook-time booster takes its share last.
		/// </summary>
		public static int GetCookTime(SCSlotInfo inSlotInfo, int inBuildTime, int inCount)
		{
			int aCookTime = inBuildTime * inCount;
			if (inCount > 1)
			{
				aCookTime -= (int)(aCookTime * (inSlotInfo.mCookTimeReduction / 100.0f));
				float aPercent = (float)inSlotInfo.mCookTimeReductionPercent / 100.0f;
				aCookTime = (int)Math.Ceiling(aCookTime * Math.Pow((double)(1.0f - aPercent), (double)(inCount - inSlotInfo.mInitialCapacity)));
			}
			SCUserBoosterPackInfo aBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			if (aBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime))
			{
				aCookTime = aBoosterPackInfo.GetReducedValue(aCookTime);
			}
			return aCookTime;
		}

		/// <summary>
		/// The slot's dish is done now: its start moves back by its whole cook time; it is saved.
		/// </summary>
		public void SpeedupCookForSlot(int inSlotIndex)
		{
			SCSlotCookInfo aCookInfo = mSlotCookInfos[inSlotIndex];
			aCookInfo.mCookStartTime = SCGameTimeManager.Instance().GetCurrentTime() - aCookInfo.mTotalCookTime;
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		/// <summary>
		/// A slot whose time is up becomes complete; an open recipe scene redraws it in its own Update.
		/// </summary>
		public void Update(float inDeltaTime)
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			foreach (SCSlotCookInfo aCookInfo in mSlotCookInfos)
			{
				if (aCookInfo.mCookState == SCCookStates.eSCCookStateCooking && aNow - aCookInfo.mCookStartTime >= aCookInfo.mTotalCookTime)
				{
					aCookInfo.mCookState = SCCookStates.eSCCookStateComplete;
					aCookInfo.mCookStateNeedsUIUpdate = true;
				}
			}
		}

		/// <summary>
		/// A completed slot's servings go to the cooked stock and the slot is free again. When they
		/// don't all fit in the pantry, its full warning opens and they stay in the slot.
		/// </summary>
		public void CollectRecipeWithSlotInfo(SCSlotCookInfo inCookInfo)
		{
			if (inCookInfo.mCookState != SCCookStates.eSCCookStateComplete)
			{
				return;
			}
			if (SCGameStateManager.Instance.GetAvailableRecipeCount() + (int)inCookInfo.mSelectedCountToCook > SCGameStateManager.Instance.GetMaxAvailableRecipeCount())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)SCStorageSubTypes.eSCStorageTypePantry);
				return;
			}
			SCGameStateManager.Instance.AddCookedRecipe(inCookInfo.mSelectedRecipeID, inCookInfo.mSelectedCountToCook);
			mNumberOfRecipesCooked += inCookInfo.mSelectedCountToCook;
			inCookInfo.mCookState = SCCookStates.eSCCookStateEmpty;
			inCookInfo.mSelectedRecipeID = 0;
			inCookInfo.mSelectedCountToCook = 0;
			inCookInfo.mTotalCookTime = 0;
			inCookInfo.mCookStartTime = 0;
			inCookInfo.mCookStateNeedsUIUpdate = true;
			SCUserStateManager.Instance.SaveUserStateForPlayer(true);
			RecipeCookScene aScene = SceneHandler.Instance().GetDialogScene<RecipeCookScene>((int)eDialogID.eDialogID_RecipeCookScene);
			if (aScene != null)
			{
				aScene.UpdateScene();
			}
		}
	}
}
