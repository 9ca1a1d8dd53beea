using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One virtual item of the virtual-items config: its id, type and sub type, text keys, prices
	/// (coins, cash, goodies, chef hats), unlock level, times, images, the items that go with it,
	/// the stations that make it and its quantity limits by level.
	/// </summary>
	public partial class SCGameEntity
	{
		protected uint mEntityID;

		protected SCGameEntityTypes mEntityType;

		protected uint mEntitySubType;

		protected string mEntityName = string.Empty;

		protected string mDescription = string.Empty;

		protected int mPriority;

		protected int mPriceCoins;

		protected int mPriceCash;

		protected int mGoodiesRequired;

		protected int mChefHatsRequired;

		protected int mUnlockLevel;

		protected int mBuildTime;

		protected int mHarvestTime;

		protected int mHarvestState;

		protected int mMultiplier;

		protected int mCapacityFactor;

		protected int mMaximumSalePrice;

		protected int mDecorPoint;

		protected List<string> mImageNames = new List<string>();

		protected string mIngredientImageName = string.Empty;

		protected List<uint> mStations = new List<uint>();

		protected List<SCAssociatedItemInfo> mAssociatedItems = new List<SCAssociatedItemInfo>();

		protected SortedDictionary<uint, uint> mLevelLimits = new SortedDictionary<uint, uint>();

		public SCGameEntity(uint inEntityID, SCGameEntityTypes inEntityType)
		{
			mEntityID = inEntityID;
			mEntityType = inEntityType;
		}

		/// <summary>
		/// The type of the item inEntityID; 0 when the config has no such item.
		/// </summary>
		public static SCGameEntityTypes GetGameEntityType(uint inEntityID)
		{
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityID);
			return (aEntity != null) ? aEntity.GetEntityType() : 0;
		}

		/// <summary>
		/// Reads the item's row; a missing key leaves 0 (empty). "limits" maps a level to the
		/// quantity allowed from that level on.
		/// </summary>
		public virtual void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mEntitySubType = SCJsonValue.GetUInt(inJsonValue, "sub_type", 0);
			mEntityName = SCJsonValue.GetString(inJsonValue, "name", string.Empty);
			mDescription = SCJsonValue.GetString(inJsonValue, "desc", string.Empty);
			mPriority = SCJsonValue.GetInt(inJsonValue, "priority", 0);
			mPriceCoins = SCJsonValue.GetInt(inJsonValue, "coins", 0);
			mPriceCash = SCJsonValue.GetInt(inJsonValue, "cash", 0);
			mGoodiesRequired = SCJsonValue.GetInt(inJsonValue, "goodies", 0);
			mChefHatsRequired = SCJsonValue.GetInt(inJsonValue, "chef_hats", 0);
			mUnlockLevel = SCJsonValue.GetInt(inJsonValue, "level", 0);
			mBuildTime = SCJsonValue.GetInt(inJsonValue, "build_time", 0);
			mHarvestTime = SCJsonValue.GetInt(inJsonValue, "harvest_time", 0);
			mHarvestState = SCJsonValue.GetInt(inJsonValue, "harvest_state", 0);
			mMultiplier = SCJsonValue.GetInt(inJsonValue, "multiplier", 0);
			mCapacityFactor = SCJsonValue.GetInt(inJsonValue, "capacity", 0);
			mMaximumSalePrice = SCJsonValue.GetInt(inJsonValue, "max_sale_price", 0);
			mDecorPoint = SCJsonValue.GetInt(inJsonValue, "decor_points", 0);
			List<object> aImagesJson = SCJsonValue.Get(inJsonValue, "images") as List<object>;
			mImageNames = (aImagesJson != null) ? aImagesJson.ConvertAll(aName => aName.ToString()) : new List<string>();
			mIngredientImageName = SCJsonValue.GetString(inJsonValue, "ingredient_image", string.Empty);
			mStations = SCJsonValue.GetUIntList(inJsonValue, "stations");
			mAssociatedItems = SCJsonValue.GetRows(inJsonValue, "associated", aRow => new SCAssociatedItemInfo(aRow));
			mLevelLimits = SCJsonValue.GetLevelTable(inJsonValue, "limits") ?? new SortedDictionary<uint, uint>();
		}

		public uint GetEntityID()
		{
			return mEntityID;
		}

		public SCGameEntityTypes GetEntityType()
		{
			return mEntityType;
		}

		public uint GetEntitySubType()
		{
			return mEntitySubType;
		}

		public string GetEntityName()
		{
			return mEntityName;
		}

		public string GetDescription()
		{
			return mDescription;
		}

		public int GetPriority()
		{
			return mPriority;
		}

		public int GetPriceCoins()
		{
			return mPriceCoins;
		}

		public int GetPriceCash()
		{
			return mPriceCash;
		}

		public int GetGoodiesRequired()
		{
			return mGoodiesRequired;
		}

		public int GetChefHatsRequired()
		{
			return mChefHatsRequired;
		}

		public int GetUnlockLevel()
		{
			return mUnlockLevel;
		}

		public int GetBuildTime()
		{
			return mBuildTime;
		}

		public int GetHarvestTime()
		{
			return mHarvestTime;
		}

		public int GetHarvestState()
		{
			return mHarvestState;
		}

		public int GetMultiplier()
		{
			return mMultiplier;
		}

		public int GetCapacityFactor()
		{
			return mCapacityFactor;
		}

		public int GetMaximumSalePrice()
		{
			return mMaximumSalePrice;
		}

		public int GetDecorPoint()
		{
			return mDecorPoint;
		}

		/// <summary>
		/// The item's inIndex-th image file name; empty past the last.
		/// </summary>
		public string GetImageName(int inIndex)
		{
			return (inIndex >= 0 && inIndex < mImageNames.Count) ? mImageNames[inIndex] : string.Empty;
		}

		public string GetIngredientImageName()
		{
			return mIngredientImageName;
		}

		public List<uint> GetStations()
		{
			return mStations;
		}

		public List<SCAssociatedItemInfo> GetAssociatedItems()
		{
			return mAssociatedItems;
		}

		/// <summary>
		/// The quantity allowed at inLevel: that of the highest level of the table not above it.
		/// </summary>
		public int GetRecentLimitForLevel(int inLevel)
		{
			return (inLevel < 0) ? 0 : (int)SCJsonValue.GetForLevel(mLevelLimits, (uint)inLevel);
		}

		public int GetLevelLimitFor(int inLevel)
		{
			return GetRecentLimitForLevel(inLevel);
		}

		/// <summary>
		/// The first level of the table above inLevel, where the quantity allowed changes next; 0
		/// after the last.
		/// </summary>
		public int GetNextLimitLevelForLevel(int inLevel)
		{
			foreach (uint aLevel in mLevelLimits.Keys)
			{
				if (aLevel > inLevel)
				{
					return (int)aLevel;
				}
			}
			return 0;
		}
	}
}
