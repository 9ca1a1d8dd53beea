using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Singleton keeping the game objects placed on the terrain, by entity id. It creates them on
	/// a tile and terminates them.
	/// </summary>
	public partial class SCGameObjectManager
	{
		private Dictionary<uint, List<SCGameObject>> mGameObjectsByEntityId;

		private uint mLastObjectID;

		private const uint kThirdWaiterEntityID = 6025;

		// The objects of the saved state, until the terrain is loaded and they stand again.
		private List<Dictionary<string, object>> mSavedGameObjects = null;

		private static readonly SCGameObjectManager instance = new SCGameObjectManager();

		private SCGameObjectManager()
		{
			mGameObjectsByEntityId = new Dictionary<uint, List<SCGameObject>>();
			mLastObjectID = 0;
		}

		public static SCGameObjectManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The placed object with that object id; null when none is.
		/// </summary>
		public SCGameObject GetGameObjectFromId(uint inObjectID)
		{
			foreach (List<SCGameObject> aGameObjects in mGameObjectsByEntityId.Values)
			{
				SCGameObject aGameObject = aGameObjects.Find(aObject => aObject.GetObjectID() == inObjectID);
				if (aGameObject != null)
				{
					return aGameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// inImage shows the first picture of the item inEntityID from the inFolder textures;
		/// inOnLoaded gets its texture. inKeepSize keeps the image's size rather than the picture's;
		/// inIsIcon asks for the small picture, which is the same blank one here.
		/// </summary>
		public void FillItemForElement(UnityEngine.UI.Image inImage, SCGameEntityTypes inEntityType, int inEntityID, bool inKeepSize, System.Action<UnityEngine.Texture2D> inOnLoaded = null, string inFolder = "gen_texture/", bool inIsIcon = false)
		{
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityType, (uint)inEntityID);
			if (aEntity != null)
			{
				UIUtilities.FillImage(inImage, aEntity.GetImageName(0), inOnLoaded, inFolder, inKeepSize);
				inImage.color = UnityEngine.Color.white;
			}
		}

		/// <summary>
		/// The restaurant's terrain scene; null while none is up.
		/// </summary>
		public SCTileMapScene GetTileMapScene()
		{
			return SCUserInterfaceManager.Instance().GetGameScene();
		}

		/// <summary>
		/// The restaurant's board shows the player's restaurant name (inAnimate: with the board's
		/// animation).
		/// </summary>
		public void ShowRestaurentNameInBoard(bool inAnimate)
		{
			GetTileMapScene().mRestaurantNameBoard.text = SCUserDetailsManager.Instance.GetRestaurantName();
		}

		/// <summary>
		/// The placed objects whose entity is of the type and sub type (inIncludeStored: with those
		/// kept in storage, which are not placed objects here).
		/// </summary>
		public List<SCGameObject> GetGameObjectsOfEntitySubType(SCGameEntityTypes inEntityType, uint inEntitySubType, bool inIncludeStored = true)
		{
			List<SCGameObject> aResult = new List<SCGameObject>();
			foreach (List<SCGameObject> aGameObjects in mGameObjectsByEntityId.Values)
			{
				aResult.AddRange(aGameObjects.FindAll(aObject => aObject.GetGameEntityRef().GetEntityType() == inEntityType && aObject.GetGameEntityRef().GetEntitySubType() == inEntitySubType));
			}
			return aResult;
		}

		/// <summary>
		/// A storage can grow while a storage entity of its sub type has a larger capacity at a
		/// later level (its level limits), searched from the level after the storage's.
		/// </summary>
		public bool CanUpgradeStorageCapacity(SCStorageSubTypes inStorageSubType)
		{
			int aLevel = SCGameStateManager.Instance.GetStorageLevel(inStorageSubType);
			return SCGameEntityManager.Instance.GetNextUpgradeLevelOfEntity(SCGameEntityTypes.eSCGameEntityTypeStorage, (int)inStorageSubType, aLevel + 1) > 0;
		}

		/// <summary>
		/// Ticks the placed cooking stations (inDeltaTime seconds).
		/// </summary>
		public void UpdateGameObjects(float inDeltaTime)
		{
			foreach (List<SCGameObject> aGameObjects in mGameObjectsByEntityId.Values)
			{
				foreach (SCGameObject aGameObject in aGameObjects.ToArray())
				{
					if (aGameObject is SCCookingStationObject)
					{
						((SCCookingStationObject)aGameObject).Update(inDeltaTime);
					}
					else if (aGameObject is SCSpecialObject)
					{
						((SCSpecialObject)aGameObject).Update(inDeltaTime);
					}
				}
			}
		}

		/// <summary>
		/// The helper icon over a station (a served help request) goes once its scene opens.
		/// </summary>
		public void RemoveHelperIcon(uint inObjectID)
		{
			DebugLog.Log(string.Format("Helper icon removed from object {0}", inObjectID));
		}

		/// <summary>
		/// Fills inImage with the recipe's image for its cook state (its first image cooking, its
		/// second once complete).
		/// </summary>
		public void FillRecipeForElement(Image inImage, int inRecipeID, SCCookStates inCookState, bool inKeepSize, Action<Texture2D> inOnLoaded = null)
		{
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)inRecipeID);
			if (aEntity != null)
			{
				string aImage = aEntity.GetImageName((inCookState == SCCookStates.eSCCookStateComplete) ? 1 : 0);
				UIUtilities.FillImage(inImage, (aImage.Length > 0) ? aImage : aEntity.GetImageName(0), inOnLoaded, string.Empty, inKeepSize);
			}
		}

		/// <summary>
		/// A new list of the placed objects of that entity, empty when there are none.
		/// </summary>
		public List<SCGameObject> GetGameObjectsOfEntityId(uint inEntityID)
		{
			List<SCGameObject> aGameObjects;
			if (mGameObjectsByEntityId.TryGetValue(inEntityID, out aGameObjects))
			{
				return new List<SCGameObject>(aGameObjects);
			}
			return new List<SCGameObject>();
		}

		/// <summary>
		/// Places a new object of the entity on the tile. An object id of 0 takes the next free id.
		/// Returns null when the entity is unknown or not of the given type. The caller holds one
		/// reference to the object and releases it.
		/// </summary>
		public SCGameObject GetNewTiledGameObject(Neuron.CPoint inTilePosition, SCGameEntityTypes inEntityType, uint inEntityID, uint inObjectID, SCGameObjectStates inObjectState, bool inIsFlipped)
		{
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityType, inEntityID);
			if (aEntity == null)
			{
				DebugLog.Log(string.Format("No entity {0} of type {1} to place", inEntityID, inEntityType));
				return null;
			}

			uint aObjectID = inObjectID;
			if (aObjectID == 0)
			{
				aObjectID = mLastObjectID + 1;
			}
			if (aObjectID > mLastObjectID)
			{
				mLastObjectID = aObjectID;
			}

			// A special decorative starts earning its item when placed; an appliance is a cooking
			// station.
			SCGameObject aGameObject = SCGameEntityManager.Instance.IsSpecialDecorativeEntity(inEntityID)
				? new SCSpecialDecorativeObject(aObjectID, aEntity, inTilePosition, inObjectState, inIsFlipped, (long)SCGameTimeManager.Instance().GetCurrentTime())
				: (aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance) ? new SCCookingStationObject(aObjectID, (SCUtilityItem)aEntity, inTilePosition, inObjectState, inIsFlipped)
				: (aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor && aEntity.GetEntitySubType() == (uint)SCActorTypes.eSCActorTypeVehicle) ? new SCVehicle(aObjectID, aEntity, inTilePosition, inObjectState, inIsFlipped)
				: (aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeStore && aEntity.GetEntitySubType() > 0) ? new SCSpecialObject(aObjectID, aEntity, inTilePosition, inObjectState, inIsFlipped)
				: new SCGameObject(aObjectID, aEntity, inTilePosition, inObjectState, inIsFlipped);
			aGameObject.Retain();
			if (!mGameObjectsByEntityId.ContainsKey(inEntityID))
			{
				mGameObjectsByEntityId[inEntityID] = new List<SCGameObject>();
			}
			mGameObjectsByEntityId[inEntityID].Add(aGameObject);
			DebugLog.Log(string.Format("Placed game object {0} of entity {1} at {2}", aObjectID, inEntityID, inTilePosition));
			return aGameObject;
		}

		/// <summary>
		/// Takes the object off the terrain and gives up the manager's reference to it.
		/// </summary>
		public void TerminateGameObject(SCGameObject inGameObject)
		{
			if (inGameObject == null || inGameObject.GetGameEntityRef() == null)
			{
				return;
			}

			uint aEntityID = inGameObject.GetGameEntityRef().GetEntityID();
			List<SCGameObject> aGameObjects;
			if (mGameObjectsByEntityId.TryGetValue(aEntityID, out aGameObjects) && aGameObjects.Remove(inGameObject))
			{
				DebugLog.Log(string.Format("Terminated game object {0} of entity {1}", inGameObject.GetObjectID(), aEntityID));
				inGameObject.Release();
			}
		}

		public int GetObjectCountOfEntity(SCGameEntity inEntity)
		{
			return GetGameObjectsOfEntityId(inEntity.GetEntityID()).Count;
		}

		/// <summary>
		/// Reads the placed objects of the player's saved state ("game_objects") and the last object
		/// id given; the objects stand again once the terrain is loaded (PlaceSavedGameObjects).
		/// </summary>
		public void LoadGameObjectsJson(Dictionary<string, object> inJsonValue)
		{
			mSavedGameObjects = SCJsonValue.GetRows(inJsonValue, "game_objects", aRow => aRow);
			mLastObjectID = Math.Max(mLastObjectID, SCJsonValue.GetUInt(inJsonValue, "last_object_id", 0));
		}

		/// <summary>
		/// The objects the player placed, bought, hired or built, each with its own state (the
		/// terrain plots stand again from their unlock times), or those read, until they stand again.
		/// </summary>
		public void AddGameObjectsJson(Dictionary<string, object> inJsonValue)
		{
			List<object> aObjectsJson = new List<object>();
			if (mSavedGameObjects != null)
			{
				aObjectsJson.AddRange(mSavedGameObjects);
			}
			else
			{
				foreach (List<SCGameObject> aGameObjects in mGameObjectsByEntityId.Values)
				{
					aObjectsJson.AddRange(aGameObjects.FindAll(aObject => aObject.GetTerrainGroupID() == 0).ConvertAll(aObject => (object)aObject.ToJson()));
				}
			}
			inJsonValue["game_objects"] = aObjectsJson;
			inJsonValue["last_object_id"] = mLastObjectID;
		}

		/// <summary>
		/// The saved objects stand again under their own ids with their own state, and the hired
		/// cooks work at their stations again.
		/// </summary>
		public void PlaceSavedGameObjects()
		{
			List<SCGameObject> aPlaced = new List<SCGameObject>();
			foreach (Dictionary<string, object> aJson in mSavedGameObjects ?? new List<Dictionary<string, object>>())
			{
				Neuron.CPoint aTilePosition = new Neuron.CPoint((float)SCJsonValue.GetDouble(aJson, "x", 0.0), (float)SCJsonValue.GetDouble(aJson, "y", 0.0));
				SCGameObject aGameObject = PlaceFixedGameObject(aTilePosition, (SCGameEntityTypes)SCJsonValue.GetInt(aJson, "type", 0), SCJsonValue.GetUInt(aJson, "entity", 0), SCJsonValue.GetUInt(aJson, "id", 0));
				if (aGameObject != null)
				{
					aGameObject.LoadFromJson(aJson);
					aGameObject.Release();
					aPlaced.Add(aGameObject);
				}
			}
			mSavedGameObjects = null;
			aPlaced.ForEach(SetChefOfStations);
		}

		/// <summary>
		/// A hired cook works at the placed stations of its appliance.
		/// </summary>
		public void SetChefOfStations(SCGameObject inChef)
		{
			SCGameEntity aEntity = inChef.GetGameEntityRef();
			if (aEntity is SCCharacterEntity && aEntity.GetAssociatedItems().Count > 0)
			{
				foreach (SCGameObject aStation in GetGameObjectsOfEntityId((uint)aEntity.GetAssociatedItems()[0].mItemID))
				{
					((SCCookingStationObject)aStation).SetAssociatedChef(inChef);
				}
			}
		}

		/// <summary>
		/// A hired third waiter comes to the restaurant once.
		/// </summary>
		public void CheckAndSpownWaiters()
		{
			if (SCUserDetailsManager.Instance.GetHasHiredThirdWaiter() && GetGameObjectsOfEntityId(kThirdWaiterEntityID).Count == 0)
			{
				SCUserInterfaceManager.Instance().AddNewGameObject(SCGameEntityTypes.eSCGameEntityTypeActor, kThirdWaiterEntityID, true);
			}
		}

		/// <summary>
		/// Renders the entity into a texture for an image and hands it to inOnLoaded on the next
		/// frame; the renderer draws nothing, so the texture is blank.
		/// </summary>
		public System.Collections.IEnumerator GetTextureForGameObject(Action<Texture2D> inOnLoaded, Neuron.CRenderElement inRenderElement, SCGameEntity inEntity, string inFileName, bool inIsDisabled, bool inIsIcon)
		{
			yield return null;
			inOnLoaded(new Texture2D());
		}

		/// <summary>
		/// Places an object under a fixed id of its own (a special object of every restaurant)
		/// without moving the ids given to the player's objects.
		/// </summary>
		public SCGameObject PlaceFixedGameObject(Neuron.CPoint inTilePosition, SCGameEntityTypes inEntityType, uint inEntityID, uint inObjectID)
		{
			uint aLastObjectID = mLastObjectID;
			SCGameObject aGameObject = GetNewTiledGameObject(inTilePosition, inEntityType, inEntityID, inObjectID, SCGameObjectStates.eSCGameObjectStateZero, false);
			mLastObjectID = aLastObjectID;
			return aGameObject;
		}
	}
}
