using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Finds the HUD and the game scene that are up now.
	/// </summary>
	public partial class SCUserInterfaceManager
	{
		private static SCUserInterfaceManager sInstance = null;

		private SCUserInterfaceScene mUserInterfaceScene = null;
		private SCTileMapScene mGameScene = null;

		/// <summary>
		/// The shops check their limits and locks; switched off, anything can be bought.
		/// </summary>
		public static bool ShouldCheck = true;

		// How long the shops' bottom panel takes to move in or out, in seconds.
		public const float kUIBottomPanelMoveUpDownSpeed = 0.3f;

		/// <summary>
		/// A new object of the entity is placed on the terrain (inIsNew: bought or given now). An
		/// appliance, a decorative or a restaurant board is paid for first (PayForGameObject), and a
		/// board takes the place of the board that stood; the staff and backyard
		/// shops pay before they place. A new appliance is delivered once its build time has passed;
		/// a cook works at its station. The state is saved with the object.
		/// </summary>
		public void AddNewGameObject(SCGameEntityTypes inEntityType, uint inEntityID, bool inIsNew = false)
		{
			SCGameEntity aShopEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityType, inEntityID);
			bool aIsBoard = SCGameEntityManager.Instance.IsEntityIdRestaurantBoard(inEntityID);
			if (aShopEntity != null && (inEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance || inEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative || aIsBoard) && !PayForGameObject(aShopEntity))
			{
				return;
			}
			if (aShopEntity != null && aIsBoard)
			{
				SCGameEntityManager.Instance.GetRestaurantBoardGameObjectsList().ForEach(aBoardID => SCGameObjectManager.Instance.GetGameObjectsOfEntityId(aBoardID).ForEach(SCGameObjectManager.Instance.TerminateGameObject));
			}
			SCGameObject aGameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(new Neuron.CPoint(0f, 0f), inEntityType, inEntityID, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
			if (aGameObject != null)
			{
				SCGameEntity aEntity = aGameObject.GetGameEntityRef();
				if (aGameObject is SCCookingStationObject && aEntity.GetBuildTime() > 0)
				{
					aGameObject.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());
				}
				SCGameObjectManager.Instance.SetChefOfStations(aGameObject);
				aGameObject.Release();
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
				SCUserDetailsManager.Instance.CheckForStarGoal();
			}
		}

		/// <summary>
		/// The appliance, table and decorative shops leave the purchase to the placement. With the
		/// shops' checks on (ShouldCheck), a locked item and one at its maximum (an appliance's own
		/// count, a table's count of its kind; other decoratives have none) are refused. Else the
		/// price the shop shows is taken: the first of its coins, cash or chef hats, less the running
		/// sale's percent (tables have none). Short of it, the out-of-currency dialog (coins; the
		/// purchase is tried again once they are covered) or the store at that currency opens, and
		/// nothing is taken.
		/// </summary>
		private bool PayForGameObject(SCGameEntity inEntity)
		{
			SCGameEntityTypes aEntityType = inEntity.GetEntityType();
			uint aEntityID = inEntity.GetEntityID();
			uint aSubType = inEntity.GetEntitySubType();
			int aLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			int aUnlockStar = SCStarRatingConfigManager.Instance().GetUnlockStarLevel((int)aEntityID);
			bool aIsTable = aEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (aSubType == (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE || aSubType == (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE);
			int aCount = aIsTable ? SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(aEntityType, aSubType, false).Count : SCGameObjectManager.Instance.GetObjectCountOfEntity(inEntity);
			bool aIsLocked = (aUnlockStar == 0 && SCGameStateManager.Instance.GetGameEntityUnlockLevel(inEntity) > aLevel) || aUnlockStar > (int)SCUserDetailsManager.Instance.GetStarRating();
			bool aIsAtMaximum = (aIsTable || aEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance) && aCount >= SCGameEntityManager.Instance.GetMaxQuantityOfEntity(aEntityType, (int)aSubType, aLevel);
			if (ShouldCheck && (aIsLocked || aIsAtMaximum))
			{
				DebugLog.Log(string.Format("Entity {0} not placed: locked or at its maximum", aEntityID));
				return false;
			}

			SCCurrencyType aCurrency = SCCurrencyType.eSCCurrencyCoins;
			int aPrice = inEntity.GetPriceCoins();
			if (aPrice == 0 && inEntity.GetPriceCash() > 0)
			{
				aCurrency = SCCurrencyType.eSCCurrencyCash;
				aPrice = inEntity.GetPriceCash();
			}
			else if (aPrice == 0)
			{
				aCurrency = SCCurrencyType.eSCCurrencyChefHats;
				aPrice = inEntity.GetChefHatsRequired();
			}
			int aOfferPercent = aIsTable ? 0 : (aEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance) ? SCSalesManager.Instance.GetOfferPercentForApplianceWithId((int)aEntityID) : SCSalesManager.Instance.GetOfferPercentForDecorativeWithId((int)aEntityID);
			aPrice = ((100 - aOfferPercent) * aPrice) / 100;

			SCUserDetailsManager aUser = SCUserDetailsManager.Instance;
			int aHeld = (aCurrency == SCCurrencyType.eSCCurrencyCoins) ? aUser.GetCoinsCount() : (aCurrency == SCCurrencyType.eSCCurrencyCash) ? aUser.GetCashCount() : aUser.GetChefHats(1);
			if (aHeld < aPrice && aCurrency == SCCurrencyType.eSCCurrencyCoins)
			{
				GetUserInterfaceScene().ShowOutOfCurrencyDialog(aCurrency, (uint)aPrice, new Neuron.CSelectorWithParam(aDialog => AddNewGameObject(aEntityType, aEntityID, true)), null);
			}
			else if (aHeld < aPrice)
			{
				GetUserInterfaceScene().ShowInAppScene(aCurrency);
			}
			else if (aCurrency == SCCurrencyType.eSCCurrencyCoins)
			{
				aUser.SpendCoins(aPrice);
			}
			else if (aCurrency == SCCurrencyType.eSCCurrencyCash)
			{
				aUser.SpendCash(aPrice);
			}
			else
			{
				aUser.SpendChefHats(1, aPrice);
			}
			return aHeld >= aPrice;
		}

		public static SCUserInterfaceManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SCUserInterfaceManager();
			}
			return sInstance;
		}

		// What the screens keep between openings (their selections), by screen name.
		private Dictionary<string, Dictionary<string, object>> mSaveStates = new Dictionary<string, Dictionary<string, object>>();

		public Dictionary<string, object> GetSaveState(string inSceneName)
		{
			Dictionary<string, object> aState;
			return mSaveStates.TryGetValue(inSceneName, out aState) ? aState : null;
		}

		public void SaveState(string inSceneName, Dictionary<string, object> inState)
		{
			mSaveStates[inSceneName] = inState;
		}

		/// <summary>
		/// Opens the storage object inObjectID (inCanUpgrade: with its upgrade offer).
		/// </summary>
		public void ShowStorageUIWithID(uint inObjectID, bool inCanUpgrade)
		{
			StorageUIScene aDialog = (StorageUIScene)SceneHandler.Instance().ShowDialogScene("StorageUIScene", (int)eDialogID.eDialogID_StorageUI, GetUserInterfaceScene().transform, true);
			aDialog.SetupStorage(inObjectID, inCanUpgrade);
		}

		/// <summary>
		/// The HUD; null while none is up.
		/// </summary>
		public SCUserInterfaceScene GetUserInterfaceScene()
		{
			if(mUserInterfaceScene == null)
			{
				mUserInterfaceScene = Object.FindObjectOfType<SCUserInterfaceScene>();
			}
			return mUserInterfaceScene;
		}

		/// <summary>
		/// The restaurant's terrain scene; null while none is up.
		/// </summary>
		public SCTileMapScene GetGameScene()
		{
			if(mGameScene == null)
			{
				mGameScene = Object.FindObjectOfType<SCTileMapScene>();
			}
			return mGameScene;
		}

		public Neuron.CSize GetUIScreenSize()
		{
			return new Neuron.CSize(Screen.width, Screen.height);
		}

		/// <summary>
		/// The screen of a special object on the terrain, by its kind.
		/// </summary>
		public void ShowSpecialObjectOfType(uint inSubType, uint inObjectID)
		{
			if (inSubType == (uint)SCSpecialObjectTypes.eSCSpecialObjectTypeWineCounter)
			{
				GetUserInterfaceScene().ShowWineCounterUIScene((int)inObjectID);
			}
			else if (inSubType == (uint)SCSpecialObjectTypes.eSCSpecialObjectTypeCallBooth)
			{
				GetUserInterfaceScene().ShowOrderNowScene();
			}
		}
	}
}
