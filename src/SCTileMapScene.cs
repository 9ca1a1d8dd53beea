using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The game scene: the restaurant's terrain with its placed objects.
	/// </summary>
	public partial class SCTileMapScene : MonoBehaviour
	{
		private const string kUserInterfacePrefabPath = "Prefabs/SCUserInterfaceScene";

		private bool mIsGameLoadingCompleted;

		// Whether the restaurant is drawn; a full-screen shop stops it.
		private bool mCanRender = true;

		/// <summary>
		/// inAfterDialogShown: the stop waits for the dialog to be up, as nothing is drawn here it
		/// takes effect at once.
		/// </summary>
		public void CanRender(bool inCanRender, bool inAfterDialogShown = false)
		{
			mCanRender = inCanRender;
		}

		// The name on the restaurant's board.
		public Text mRestaurantNameBoard;

		/// <summary>
		/// A tap on the terrain plot of that group: a built catering van's plot (33 to 35) opens its
		/// order; other built plots tell what they are; being built, its
		/// construction shows; locked at the player's level, its construction is offered; else it
		/// tells at which level or star it unlocks.
		/// </summary>
		public void OnTerrainPlotTapped(int inTerrainGroupID)
		{
			if (inTerrainGroupID == kCommunityTruckPlotID)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventDialog();
				return;
			}
			SCGameObject aPlot = SCTerrainUnlockManager.Instance.GetTerrainPlotObject(inTerrainGroupID);
			SCUserInterfaceScene aUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if (aPlot == null)
			{
				return;
			}
			int aUnlockLevel = SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot(inTerrainGroupID);
			// The second van's plot opens once the first van's is built and enough catering orders are completed.
			bool aOrdersDone = inTerrainGroupID != 34 || (SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(33) && SCUserDetailsManager.Instance.GetCompletedCateringOrderCount() >= SCGameVariablesConfigManager.Instance().GetCateringCountToUnlockExtendedArea());
			bool aUnlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(inTerrainGroupID);
			if (aUnlocked && inTerrainGroupID >= 33 && inTerrainGroupID <= 35)
			{
				aUserInterfaceScene.ShowCateringOrderScene(inTerrainGroupID);
			}
			else if (aUnlocked)
			{
				SCGameEntity aPlotEntity = aPlot.GetGameEntityRef();
				aUserInterfaceScene.ShowTerrainItemInfoBigScene(aPlotEntity.GetEntityName(), CLocalizationManager.Instance().GetLocalizedStringForKey(aPlotEntity.GetDescription(), string.Empty));
			}
			else if (aPlot.GetObjectStateStartTime() > 0.0)
			{
				aUserInterfaceScene.ShowTerrainConstructingScene((int)aPlot.GetObjectID());
			}
			else if (aOrdersDone && aUnlockLevel <= SCUserDetailsManager.Instance.GetCurrentLevelNumber())
			{
				aUserInterfaceScene.ShowTerrainConstructScene(aPlot.GetObjectID(), new CPoint(inTerrainGroupID, 0f));
			}
			else
			{
				aUserInterfaceScene.ShowTerrainItemInfoScene(inTerrainGroupID, 0, aUnlockLevel, 0);
			}
		}

		/// <summary>
		/// After a level up: what the new level brings to the restaurant, such as the video-ad TV,
		/// is placed.
		/// </summary>
		public void UpdateGameSceneOnEnteringNewLevel()
		{
			DebugLog.Log("Restaurant at level " + SCUserDetailsManager.Instance.GetCurrentLevelNumber());
			SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain();
		}

		public bool IsGameLoadingCompleted()
		{
			return mIsGameLoadingCompleted;
		}

		/// <summary>
		/// A placed object was tapped: an appliance still being delivered shows its delivery, a
		/// cooking station opens its recipe scene, a special decorative pays what it earned once its
		/// round is over and else shows its reward status, the pool
		/// and the parking lot open the dialog their state calls for, the video-ad TV offers a video.
		/// </summary>
		public void OnGameObjectTapped(int inObjectID)
		{
			SCGameObject aGameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
			if (aGameObject is SCCookingStationObject && !((SCCookingStationObject)aGameObject).IsAvailableForCooking())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowApplianceDeliveryStatusScene(inObjectID);
			}
			else if (aGameObject is SCCookingStationObject)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeCookScene(inObjectID);
			}
			else if (aGameObject is SCSpecialDecorativeObject)
			{
				if (!((SCSpecialDecorativeObject)aGameObject).CollectEarnedItem())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSplDecorativeStatusScene(inObjectID);
				}
			}
			else if (aGameObject != null && aGameObject.GetGameEntityRef().GetEntityID() == SCPoolPartyManager.kPoolEntityID)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyScene();
			}
			else if (aGameObject != null && aGameObject.GetGameEntityRef().GetEntityID() == SCParkingLotManager.kParkingLotEntityID)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowParkingLotScene();
			}

			else if (aGameObject != null && aGameObject.GetGameEntityRef().GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdVideoAdTV)
			{
				SCVideoAdManager.Instance.ShowVideoAdBeginDialog();
			}

			else if (aGameObject is SCSpecialObject)
			{
				SCUserInterfaceManager.Instance().ShowSpecialObjectOfType(aGameObject.GetGameEntityRef().GetEntitySubType(), (uint)inObjectID);
			}
		}

		private void Update()
		{
			SCGameObjectManager.Instance.UpdateGameObjects(Time.deltaTime);
		}

		/// <summary>
		/// Called once the config has been read: the game is loaded, the terrain's video-ad TV is
		/// placed or removed now that it can be, and the HUD comes up over the restaurant (once),
		/// with a level-up not yet collected.
		/// </summary>
		public void GameConfiLoadingCompleted()
		{
			mIsGameLoadingCompleted = true;
			DebugLog.Log("Game loading completed");
			SCGameObjectManager.Instance.PlaceSavedGameObjects();
			if (SCGameObjectManager.Instance.GetGameObjectFromId(SCDefaults.SC_STARTER_STATION_OBJECT_ID) == null)
			{
				SCGameObjectManager.Instance.GetNewTiledGameObject(SCDefaults.SC_STARTER_STATION_POSITION, SCGameEntityTypes.eSCGameEntityTypeAppliance, SCDefaults.SC_STARTER_STATION_ENTITY_ID, SCDefaults.SC_STARTER_STATION_OBJECT_ID, SCGameObjectStates.eSCGameObjectStateZero, false);
			}
			SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain();
			PlaceSpecialObjects();
			SCGameObjectManager.Instance.ShowRestaurentNameInBoard(false);
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() == null)
			{
				Instantiate(Resources.Load<GameObject>(kUserInterfacePrefabPath), transform.parent);
			}
			if (!SCUserDetailsManager.Instance.HasTappedLevelUpDialog())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowLevelUpScene();
			}
			CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageCompleted);
		}

		/// <summary>
		/// The community truck stands on this terrain group.
		/// </summary>
		public const int kCommunityTruckPlotID = 35;
		public const uint kBasicBoardEntityID = 10086;
		/// <summary>
		/// The wine counter, the call booth, the pool, the parking lot and the kitchen storages stand
		/// in every restaurant (their object id is their entity id), and so does a restaurant board:
		/// the basic one until another takes its place.
		/// </summary>
		private void PlaceSpecialObjects()
		{
			foreach (uint aEntityID in new uint[] { SCDefaults.SC_WINE_COUNTER_ENTITY_ID, SCDefaults.SC_CALL_BOOTH_ENTITY_ID, SCPoolPartyManager.kPoolEntityID, SCParkingLotManager.kParkingLotEntityID, SCDefaults.SC_PANTRY_ENTITY_ID, SCDefaults.SC_REFRIGERATOR_ENTITY_ID, SCDefaults.SC_WOODEN_CABINET_ENTITY_ID })
			{
				if (SCGameObjectManager.Instance.GetGameObjectFromId(aEntityID) == null)
				{
					SCGameObjectManager.Instance.PlaceFixedGameObject(new CPoint(2f, aEntityID % 100), SCGameEntity.GetGameEntityType(aEntityID), aEntityID, aEntityID);
				}
			}
			if (SCGameEntityManager.Instance.GetRestaurantBoardGameObjectsList().Count == 0)
			{
				SCGameObjectManager.Instance.PlaceFixedGameObject(new CPoint(2f, kBasicBoardEntityID % 100), SCGameEntityTypes.eSCGameEntityTypeTerrain, kBasicBoardEntityID, kBasicBoardEntityID);
			}
		}

		/// <summary>
		/// The delivery guy walks off to rest; nothing is drawn.
		/// </summary>
		public void MoveDeliveryGuyToTakeRest()
		{
			DebugLog.Log("Delivery guy takes a rest");
		}

		/// <summary>
		/// Back at the booth after his break, the delivery guy brings the special offer.
		/// </summary>
		public void MoveDeliveryGuyToBoothAfterBreak()
		{
			DebugLog.Log("Delivery guy is back at the booth");
			SCUserDetailsManager.Instance.SetOrderNowBreakStartTime(0);
			SCOrderNowManager.Instance.SetOrderOfferStatus(true);
		}

		/// <summary>
		/// The call booth lights up while it takes orders.
		/// </summary>
		public void UpdateCallBooth(bool inIsAvailable)
		{
			DebugLog.Log("Call booth " + (inIsAvailable ? "available" : "closed"));
		}

		/// <summary>
		/// The order wheels over the tables show the stock of dishes; nothing is drawn.
		/// </summary>
		public void UpdateOrderWheelOnTerrain()
		{
		}

		/// <summary>
		/// The storages on the terrain show how full they are; nothing is drawn.
		/// </summary>
		public void UpdateStorages()
		{
		}

		/// The chef store's items changed.
		/// </summary>
		public void ChefStoreItemsUpdated(object inObject)
		{
			DebugLog.Log("Chef store items: " + SCChefStoreManager.Instance.GetSaleItems().Count + " for sale");
		}
	}
}
