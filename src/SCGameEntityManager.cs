using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Singleton holding the virtual items of the virtual-items config by entity id, in config
	/// order, and answering questions about them: lists by type and sub type, what makes or holds
	/// an item, quantities allowed by level, restaurant boards and image folders.
	/// </summary>
	public partial class SCGameEntityManager
	{
		private static readonly uint[] kRestaurantBoardEntityIDs = { SCTileMapScene.kBasicBoardEntityID, (uint)SC_ENTITIES.SC_ENTITY_ID_BOARD_ADVANCED, 10185 };

		private Dictionary<uint, SCGameEntity> mGameEntities;

		private List<SCGameEntity> mGameEntityList;

		private static readonly SCGameEntityManager instance = new SCGameEntityManager();

		private SCGameEntityManager()
		{
			mGameEntities = new Dictionary<uint, SCGameEntity>();
			mGameEntityList = new List<SCGameEntity>();
		}

		public static SCGameEntityManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Replaces the held items with the config's list; each item is a dictionary with "id",
		/// "type" (the type's number or name) and the keys SCGameEntity.LoadFromJson reads.
		/// Placeable kinds (terrain, such as the restaurant boards, too) become SCUtilityItem, actors
		/// SCCharacterEntity.
		/// </summary>
		public void InitFromJSON(List<object> inItemList)
		{
			mGameEntities.Clear();
			mGameEntityList.Clear();
			foreach (object aItem in inItemList)
			{
				Dictionary<string, object> aItemInfo = (Dictionary<string, object>)aItem;
				uint aEntityID = Convert.ToUInt32(aItemInfo["id"]);
				SCGameEntityTypes aEntityType = (SCGameEntityTypes)Enum.Parse(typeof(SCGameEntityTypes), Convert.ToString(aItemInfo["type"]));
				SCGameEntity aEntity;
				switch (aEntityType)
				{
				case SCGameEntityTypes.eSCGameEntityTypeDecorative:
				case SCGameEntityTypes.eSCGameEntityTypeAppliance:
				case SCGameEntityTypes.eSCGameEntityTypeStorage:
				case SCGameEntityTypes.eSCGameEntityTypeStore:
				case SCGameEntityTypes.eSCGameEntityTypeTerrain:
					aEntity = new SCUtilityItem(aEntityID, aEntityType);
					break;
				case SCGameEntityTypes.eSCGameEntityTypeActor:
					aEntity = new SCCharacterEntity(aEntityID, aEntityType);
					break;
				default:
					aEntity = new SCGameEntity(aEntityID, aEntityType);
					break;
				}
				aEntity.LoadFromJson(aItemInfo);
				mGameEntities[aEntityID] = aEntity;
				mGameEntityList.Add(aEntity);
			}
			DebugLog.Log(string.Format("Loaded {0} virtual items", mGameEntities.Count));
		}

		public SCGameEntity GetGameEntity(uint inEntityID)
		{
			SCGameEntity aEntity;
			mGameEntities.TryGetValue(inEntityID, out aEntity);
			return aEntity;
		}

		/// <summary>
		/// The item inEntityID when it is of type inEntityType, else null.
		/// </summary>
		public SCGameEntity GetGameEntity(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			SCGameEntity aEntity = GetGameEntity(inEntityID);
			return (aEntity != null && aEntity.GetEntityType() == inEntityType) ? aEntity : null;
		}

		/// <summary>
		/// The items of the type and sub type, in config order.
		/// </summary>
		public List<SCGameEntity> GetGameEntityList(SCGameEntityTypes inEntityType, int inEntitySubType)
		{
			return mGameEntityList.FindAll(aEntity => aEntity.GetEntityType() == inEntityType && aEntity.GetEntitySubType() == inEntitySubType);
		}

		public List<SCGameEntity> GetGameEntityList(SCGameEntityTypes inEntityType, uint inEntitySubType)
		{
			return GetGameEntityList(inEntityType, (int)inEntitySubType);
		}

		public Dictionary<uint, SCGameEntity> GetGameEntities(SCGameEntityTypes inEntityType, int inEntitySubType)
		{
			Dictionary<uint, SCGameEntity> aEntities = new Dictionary<uint, SCGameEntity>();
			foreach (SCGameEntity aEntity in GetGameEntityList(inEntityType, inEntitySubType))
			{
				aEntities[aEntity.GetEntityID()] = aEntity;
			}
			return aEntities;
		}

		/// <summary>
		/// The items of the type that unlock at inLevel or below, in config order.
		/// </summary>
		public List<SCGameEntity> GetGameEntityListUnlockedToLevel(SCGameEntityTypes inEntityType, int inLevel)
		{
			return mGameEntityList.FindAll(aEntity => aEntity.GetEntityType() == inEntityType && aEntity.GetUnlockLevel() <= inLevel);
		}

		/// <summary>
		/// How early items of the type and sub type are listed: the highest "priority" among them.
		/// </summary>
		public int GetEntityPriority(SCGameEntityTypes inEntityType, int inEntitySubType)
		{
			int aPriority = 0;
			foreach (SCGameEntity aEntity in GetGameEntityList(inEntityType, inEntitySubType))
			{
				aPriority = Math.Max(aPriority, aEntity.GetPriority());
			}
			return aPriority;
		}

		/// <summary>
		/// The folder of the images of the type and sub type, e.g. "assets/images/ingredients/0".
		/// </summary>
		public string GetImagePath(SCGameEntityTypes inEntityType, int inEntitySubType)
		{
			return "assets/images/" + inEntityType.ToString().Replace("eSCGameEntityType", string.Empty).ToLowerInvariant() + "/" + inEntitySubType;
		}

		/// <summary>
		/// The name key of the station that makes inEntity (its first station); empty when it has
		/// none.
		/// </summary>
		public string GetIngredientGenerationPlaceForEntity(SCGameEntity inEntity)
		{
			SCGameEntity aPlace = (inEntity.GetStations().Count > 0) ? GetGameEntity(inEntity.GetStations()[0]) : null;
			return (aPlace != null) ? aPlace.GetEntityName() : string.Empty;
		}

		/// <summary>
		/// The appliance that cooks the recipe inEntity (holds it among its associated items), or
		/// null.
		/// </summary>
		public SCGameEntity GetRecipeAssociatedApplianceEntity(SCGameEntity inEntity)
		{
			return mGameEntityList.Find(aEntity => aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance
				&& aEntity.GetAssociatedItems().Exists(aItem => aItem.mItemID == inEntity.GetEntityID()));
		}

		/// <summary>
		/// The most items of the type and sub type allowed at inLevel: the largest limit among them.
		/// </summary>
		public int GetMaxQuantityOfEntity(SCGameEntityTypes inEntityType, int inEntitySubType, int inLevel)
		{
			int aMaxQuantity = 0;
			foreach (SCGameEntity aEntity in GetGameEntityList(inEntityType, inEntitySubType))
			{
				aMaxQuantity = Math.Max(aMaxQuantity, aEntity.GetRecentLimitForLevel(inLevel));
			}
			return aMaxQuantity;
		}

		public int GetMaxQuantityOfEntityId(int inEntityID, int inLevel)
		{
			SCGameEntity aEntity = GetGameEntity((uint)inEntityID);
			return (aEntity != null) ? aEntity.GetRecentLimitForLevel(inLevel) : 0;
		}

		/// <summary>
		/// The first level from inLevel on at which more items of the type and sub type are allowed
		/// than at the level before; 0 when none is.
		/// </summary>
		public int GetNextUpgradeLevelOfEntity(SCGameEntityTypes inEntityType, int inEntitySubType, int inLevel)
		{
			int aNextLevel = 0;
			foreach (SCGameEntity aEntity in GetGameEntityList(inEntityType, inEntitySubType))
			{
				int aLevel = aEntity.GetNextLimitLevelForLevel(inLevel - 1);
				if (aLevel > 0 && (aNextLevel == 0 || aLevel < aNextLevel))
				{
					aNextLevel = aLevel;
				}
			}
			return aNextLevel;
		}

		/// <summary>
		/// The seconds to make the item from scratch: its own build time and, for each associated
		/// item, its count times that item's total.
		/// </summary>
		public int GetTotalBuildTime(int inEntityID)
		{
			SCGameEntity aEntity = GetGameEntity((uint)inEntityID);
			if (aEntity == null)
			{
				return 0;
			}
			int aBuildTime = aEntity.GetBuildTime();
			foreach (SCAssociatedItemInfo aItem in aEntity.GetAssociatedItems())
			{
				aBuildTime += aItem.mCount * GetTotalBuildTime(aItem.mItemID);
			}
			return aBuildTime;
		}

		public bool IsEntityIdRestaurantBoard(uint inEntityID)
		{
			return Array.IndexOf(kRestaurantBoardEntityIDs, inEntityID) >= 0;
		}

		/// <summary>
		/// The restaurant boards that stand in the restaurant, by entity id.
		/// </summary>
		public List<uint> GetRestaurantBoardGameObjectsList()
		{
			List<uint> aBoardIDs = new List<uint>();
			foreach (uint aEntityID in kRestaurantBoardEntityIDs)
			{
				if (SCGameObjectManager.Instance.GetGameObjectsOfEntityId(aEntityID).Count > 0)
				{
					aBoardIDs.Add(aEntityID);
				}
			}
			return aBoardIDs;
		}

		/// <summary>
		/// A decorative that earns an item over time.
		/// </summary>
		public bool IsSpecialDecorativeEntity(uint inEntityID)
		{
			SCUtilityItem aItem = GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeDecorative, inEntityID) as SCUtilityItem;
			return aItem != null && aItem.GetQtyOfItemEarned() > 0;
		}
	}
}
