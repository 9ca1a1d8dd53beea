using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The state of the game's connections (Facebook counts as enabled while its session is open),
	/// which unlocked items are new to the player, and the restaurant's stock, saved with the
	/// player's state: cooked recipes and available ingredients by entity id, the recipes cooked at
	/// least once, the level each storage was bought up to, and the ingredient requests of the cart,
	/// by recipe and slot.
	/// </summary>
	public class SCGameStateManager
	{
		private Dictionary<uint, uint> mCookedRecipes = new Dictionary<uint, uint>();

		private Dictionary<uint, uint> mAvailableIngredients = new Dictionary<uint, uint>();

		private List<int> mCookedOnceRecipes = new List<int>();

		private List<int> mCookedOnceSubRecipes = new List<int>();

		private List<int> mNewRecipes = new List<int>();

		// Cart requests: "recipe_slot_ingredient" to the count asked for.
		private Dictionary<string, int> mIngredientRequests = new Dictionary<string, int>();

		private static readonly SCGameStateManager instance = new SCGameStateManager();

		// The items the player looked at in the shops since they unlocked.
		private const string kVisitedEntitiesKey = "visited_entities";

		private const int kGardenTerrainGroup = 20;

		// The unlock level of what can't be unlocked yet.
		private const uint kLockedLevel = 99;

		// The items kept in storage, by entity id.
		private Dictionary<int, int> mStock = new Dictionary<int, int>();

		// The level whose size each storage (by sub type) was bought up to.
		private Dictionary<uint, uint> mStorageLevels = new Dictionary<uint, uint>();

		public static SCGameStateManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Reads the stock from the player's saved state; a missing key leaves it empty.
		/// </summary>
		public void LoadStockJson(Dictionary<string, object> inJsonValue)
		{
			mCookedRecipes = ReadCounts(inJsonValue, "recipes");
			mAvailableIngredients = ReadCounts(inJsonValue, "ingredients");
			mCookedOnceRecipes = SCJsonValue.GetUIntList(inJsonValue, "cooked_once").ConvertAll(aId => (int)aId);
			mStorageLevels = ReadCounts(inJsonValue, "storage_levels");
		}

		public void AddStockJson(Dictionary<string, object> inJsonValue)
		{
			inJsonValue["recipes"] = WriteCounts(mCookedRecipes);
			inJsonValue["ingredients"] = WriteCounts(mAvailableIngredients);
			inJsonValue["cooked_once"] = new List<int>(mCookedOnceRecipes);
			inJsonValue["storage_levels"] = WriteCounts(mStorageLevels);
		}

		private static Dictionary<uint, uint> ReadCounts(Dictionary<string, object> inJsonValue, string inKey)
		{
			Dictionary<uint, uint> aCounts = new Dictionary<uint, uint>();
			Dictionary<string, object> aJson = SCJsonValue.Get(inJsonValue, inKey) as Dictionary<string, object>;
			if (aJson != null)
			{
				foreach (KeyValuePair<string, object> aItem in aJson)
				{
					aCounts[Convert.ToUInt32(aItem.Key)] = Convert.ToUInt32(aItem.Value);
				}
			}
			return aCounts;
		}

		private static Dictionary<string, object> WriteCounts(Dictionary<uint, uint> inCounts)
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			foreach (KeyValuePair<uint, uint> aItem in inCounts)
			{
				aJson[aItem.Key.ToString()] = aItem.Value;
			}
			return aJson;
		}

		public Dictionary<uint, uint> GetCookedRecipes()
		{
			return mCookedRecipes;
		}

		public Dictionary<uint, uint> GetAvailableIngredients()
		{
			return mAvailableIngredients;
		}

		public void AddCookedRecipe(uint inRecipeID, uint inCount)
		{
			Add(mCookedRecipes, inRecipeID, inCount);
		}

		/// <summary>
		/// Takes inCount of the ingredient from stock, down to none.
		/// </summary>
		public void UseIngredient(uint inIngredientID, int inCount)
		{
			Use(mAvailableIngredients, inIngredientID, inCount);
		}

		public void UseRecipe(uint inRecipeID, int inCount)
		{
			Use(mCookedRecipes, inRecipeID, inCount);
		}

		private static void Use(Dictionary<uint, uint> inStock, uint inID, int inCount)
		{
			if (inStock.ContainsKey(inID))
			{
				inStock[inID] = (uint)Math.Max(0, (int)inStock[inID] - inCount);
			}
		}

		private static void Add(Dictionary<uint, uint> inStock, uint inID, uint inCount)
		{
			inStock[inID] = (inStock.ContainsKey(inID) ? inStock[inID] : 0) + inCount;
		}

		public List<int> GetCookedOnceRecipes()
		{
			return mCookedOnceRecipes;
		}

		public List<int> GetCookedOnceSubRecipes()
		{
			return mCookedOnceSubRecipes;
		}

		public void AddCookedOnceRecipe(int inRecipeID)
		{
			if (!mCookedOnceRecipes.Contains(inRecipeID))
			{
				mCookedOnceRecipes.Add(inRecipeID);
			}
		}

		/// <summary>
		/// Recipes unlocked at the player's last level up, shown as new.
		/// </summary>
		public List<int> GetNewRecipes()
		{
			return mNewRecipes;
		}

		public bool IsFacebookEnabled()
		{
			return CFacebookHandler.SharedManager().IsSessionOpen();
		}

		public int GetRequestedIngredientCountWithRecipeIDAndSlotID(int inRecipeID, int inSlotID, int inIngredientID)
		{
			int aCount;
			return mIngredientRequests.TryGetValue(inRecipeID + "_" + inSlotID + "_" + inIngredientID, out aCount) ? aCount : 0;
		}

		public void AddRequestForIngredient(int inRecipeID, int inSlotID, uint inIngredientID, int inCount)
		{
			mIngredientRequests[inRecipeID + "_" + inSlotID + "_" + inIngredientID] = GetRequestedIngredientCountWithRecipeIDAndSlotID(inRecipeID, inSlotID, (int)inIngredientID) + inCount;
		}

		/// <summary>
		/// Drops every cart request placed for the recipe, in any slot.
		/// </summary>
		public void RemoveAllRequestForIngredient(int inRecipeID)
		{
			foreach (string aKey in new List<string>(mIngredientRequests.Keys))
			{
				if (aKey.StartsWith(inRecipeID + "_"))
				{
					mIngredientRequests.Remove(aKey);
				}
			}
		}

		/// <summary>
		/// A garden table unlocks with the garden restaurant: its level counts from the garden's
		/// construction, and it stays locked (99) until then.
		/// </summary>
		public uint GetGameEntityUnlockLevel(SCGameEntity inEntity)
		{
			if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && inEntity.GetEntitySubType() == (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE)
			{
				int aGardenLevel = GetGardenRestaurantContructedLevel();
				return (aGardenLevel > 0) ? (uint)(inEntity.GetUnlockLevel() + aGardenLevel - 1) : kLockedLevel;
			}
			return (uint)inEntity.GetUnlockLevel();
		}

		/// <summary>
		/// Unlocked at the player's level and not looked at in a shop yet.
		/// </summary>
		public bool IsNewUnlockedItem(uint inEntityID)
		{
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityID);
			return aEntity != null && GetGameEntityUnlockLevel(aEntity) <= SCUserDetailsManager.Instance.GetCurrentLevelNumber()
				&& !GetVisitedEntities().Contains(inEntityID.ToString());
		}

		public void MarkAsVisitedForUnlockedEnity(uint inEntityID)
		{
			List<string> aVisited = GetVisitedEntities();
			if (!aVisited.Contains(inEntityID.ToString()))
			{
				aVisited.Add(inEntityID.ToString());
				PlayerPrefs.SetString(kVisitedEntitiesKey, string.Join(",", aVisited));
			}
		}

		/// <summary>
		/// How many items of the type and sub type are newly unlocked.
		/// </summary>
		public int GetCountOfUnlockedEntities(SCGameEntityTypes inEntityType, uint inEntitySubType)
		{
			return SCGameEntityManager.Instance.GetGameEntityList(inEntityType, inEntitySubType).FindAll(aEntity => IsNewUnlockedItem(aEntity.GetEntityID())).Count;
		}

		/// <summary>
		/// The items of inEntityID bought and kept in storage, not placed.
		/// </summary>
		public int GetCountInStock(int inEntityID)
		{
			int aCount;
			return mStock.TryGetValue(inEntityID, out aCount) ? aCount : 0;
		}

		/// <summary>
		/// The garden restaurant is built (level 1) once its terrain (group 20) is unlocked; 0
		/// before.
		/// </summary>
		public int GetGardenRestaurantContructedLevel()
		{
			return SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(kGardenTerrainGroup) ? 1 : 0;
		}

		private List<string> GetVisitedEntities()
		{
			string aVisited = PlayerPrefs.GetString(kVisitedEntitiesKey, string.Empty);
			return (aVisited.Length > 0) ? new List<string>(aVisited.Split(',')) : new List<string>();
		}

		/// <summary>
		/// Crops collected go into the stock of ingredients, saved.
		/// </summary>
		public void AddAvailableIngredient(uint inIngredientID, int inCount)
		{
			AddIngredient(inIngredientID, (uint)inCount);
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		/// <summary>
		/// The cooked recipes held in the pantry.
		/// </summary>
		public int GetAvailableRecipeCount()
		{
			int aCount = 0;
			foreach (uint aRecipeCount in mCookedRecipes.Values)
			{
				aCount += (int)aRecipeCount;
			}
			return aCount;
		}

		public int GetMaxAvailableRecipeCount()
		{
			return GetStorageLimit(SCStorageSubTypes.eSCStorageTypePantry);
		}

		/// <summary>
		/// The ingredients held in the refrigerator.
		/// </summary>
		public int GetAvailableRefrigeratorIngredientsCount()
		{
			return GetAvailableIngredientsCountOfType(SCGameEntityTypes.eSCGameEntityTypeIngredients);
		}

		public int GetMaxRefrigeratorIngredientsCount()
		{
			return GetStorageLimit(SCStorageSubTypes.eSCStorageTypeRefrigerator);
		}

		/// <summary>
		/// The farm items held in the wooden cabinet.
		/// </summary>
		public int GetAvailableWoodenCabinetIngredientsCount()
		{
			return GetAvailableIngredientsCountOfType(SCGameEntityTypes.eSCGameEntityTypeFarmItems);
		}

		public int GetMaxWoodenCabinetIngredientsCount()
		{
			return GetStorageLimit(SCStorageSubTypes.eSCStorageTypeWoodenCabinet);
		}

		private int GetAvailableIngredientsCountOfType(SCGameEntityTypes inEntityType)
		{
			int aCount = 0;
			foreach (KeyValuePair<uint, uint> aItem in mAvailableIngredients)
			{
				SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(aItem.Key);
				if (aEntity != null && aEntity.GetEntityType() == inEntityType)
				{
					aCount += (int)aItem.Value;
				}
			}
			return aCount;
		}

		/// <summary>
		/// The storage's capacity ("limits" of its item) at its level; 0 without one.
		/// </summary>
		public int GetStorageLimit(SCStorageSubTypes inStorageSubType)
		{
			List<SCGameEntity> aStorages = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeStorage, (int)inStorageSubType);
			return (aStorages.Count > 0) ? aStorages[0].GetRecentLimitForLevel(GetStorageLevel(inStorageSubType)) : 0;
		}

		/// <summary>
		/// The level whose size the storage has: the player's, or the later one its size was bought up to.
		/// </summary>
		public int GetStorageLevel(SCStorageSubTypes inStorageSubType)
		{
			uint aLevel;
			mStorageLevels.TryGetValue((uint)inStorageSubType, out aLevel);
			return Math.Max((int)aLevel, (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber());
		}

		public void SetStorageLevel(SCStorageSubTypes inStorageSubType, int inLevel)
		{
			mStorageLevels[(uint)inStorageSubType] = (uint)inLevel;
		}

		/// <summary>
		/// The ingredients of inIngredientID the backyard has grown and not used.
		/// </summary>
		public int GetAvailableIngredientCountForIngredient(uint inIngredientID)
		{
			uint aCount;
			return mAvailableIngredients.TryGetValue(inIngredientID, out aCount) ? (int)aCount : 0;
		}

		/// <summary>
		/// The cooked dishes of inRecipeID held in the pantry.
		/// </summary>
		public int GetCookedRecipeCount(uint inRecipeID)
		{
			uint aCount;
			return mCookedRecipes.TryGetValue(inRecipeID, out aCount) ? (int)aCount : 0;
		}

		/// <summary>
		/// The stock of an item: cooked dishes for a recipe, else ingredients.
		/// </summary>
		public int GetAvailableCount(uint inEntityID)
		{
			return mCookedRecipes.ContainsKey(inEntityID) ? GetCookedRecipeCount(inEntityID) : GetAvailableIngredientCountForIngredient(inEntityID);
		}

		public void AddCookedRecipe(uint inRecipeID, int inCount)
		{
			AddCookedRecipe(inRecipeID, (uint)inCount);
		}

		public void AddIngredient(uint inIngredientID, uint inCount)
		{
			Add(mAvailableIngredients, inIngredientID, inCount);
		}
	}
}
