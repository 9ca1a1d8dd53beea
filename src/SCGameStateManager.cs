using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The state of the game's connections (Facebook counts as enabled while its session is open)
	/// and the restaurant's stock, saved with the player's state: cooked recipes and available
	/// ingredients by entity id, the recipes cooked at least once, and the ingredient requests of
	/// the cart, by recipe and slot.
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
		}

		public void AddStockJson(Dictionary<string, object> inJsonValue)
		{
			inJsonValue["recipes"] = WriteCounts(mCookedRecipes);
			inJsonValue["ingredients"] = WriteCounts(mAvailableIngredients);
			inJsonValue["cooked_once"] = new List<int>(mCookedOnceRecipes);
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
			mCookedRecipes[inRecipeID] = (mCookedRecipes.ContainsKey(inRecipeID) ? mCookedRecipes[inRecipeID] : 0) + inCount;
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

		/// <summary>
		/// The garden restaurant is not built: level 1.
		/// </summary>
		public int GetGardenRestaurantContructedLevel()
		{
			return 1;
		}

		// The unlocked items the player has looked at, which are no longer new.
		private HashSet<uint> mVisitedUnlockedEntities = new HashSet<uint>();

		public void MarkAsVisitedForUnlockedEnity(uint inEntityID)
		{
			mVisitedUnlockedEntities.Add(inEntityID);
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
	}
}
