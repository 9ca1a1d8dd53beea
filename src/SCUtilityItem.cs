using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A virtual item that is placed on the terrain as an object (decoratives, appliances,
	/// storages, stores), such as the video-ad TV. Some are special event items, some earn an item
	/// over time (what kind, how many and in how many seconds), and some hold sub items (a table's
	/// chairs).
	/// </summary>
	public partial class SCUtilityItem : SCTiledGameEntity
	{
		protected bool mIsSpecialEventItem;

		protected int mTypeOfItemEarned;

		protected int mQtyOfItemEarned;

		protected int mDuraToEarnItem;

		protected List<uint> mSubItems = new List<uint>();

		protected List<SCSlotInfo> mSlotInfos = new List<SCSlotInfo>();

		protected string mApplianceProdType = string.Empty;

		protected bool mShouldHideRecipeBase;

		protected string mApplianceBaseCookAnim = string.Empty;

		protected string mApplianceBaseCookAnimImagePath = string.Empty;

		public SCUtilityItem(uint inEntityID, SCGameEntityTypes inEntityType) : base(inEntityID, inEntityType)
		{
		}

		public override void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			base.LoadFromJson(inJsonValue);
			mIsSpecialEventItem = SCJsonValue.GetBool(inJsonValue, "special_event", false);
			mTypeOfItemEarned = SCJsonValue.GetInt(inJsonValue, "earn_type", 0);
			mQtyOfItemEarned = SCJsonValue.GetInt(inJsonValue, "earn_qty", 0);
			mDuraToEarnItem = SCJsonValue.GetInt(inJsonValue, "earn_time", 0);
			mSubItems = SCJsonValue.GetUIntList(inJsonValue, "sub_items");
			mSlotInfos = SCJsonValue.GetRows(SCJsonValue.Get(inJsonValue, "slots"), aRow => new SCSlotInfo
			{
				mInitialCapacity = SCJsonValue.GetUInt(aRow, "capacity", 1),
				mMaxCapacity = SCJsonValue.GetUInt(aRow, "max_capacity", 1),
				mUnlockLevel = SCJsonValue.GetUInt(aRow, "level", 0),
				mUnlockCash = SCJsonValue.GetUInt(aRow, "cash", 0),
				mCookTimeReduction = SCJsonValue.GetUInt(aRow, "time_reduction", 0),
				mCookTimeReductionPercent = SCJsonValue.GetInt(aRow, "time_reduction_percent", 0),
				mServingsUnlockCash = SCJsonValue.GetInt(aRow, "servings_cash", 0),
				mServingsUnlockCashIncresePercent = SCJsonValue.GetInt(aRow, "servings_cash_percent", 0),
				mEntryRegion = SCJsonValue.GetInt(aRow, "entry_region", 0),
				mMaxLimit = SCJsonValue.GetUInt(aRow, "max_limit", 0)
			});
			mApplianceProdType = SCJsonValue.GetString(inJsonValue, "prod_type", string.Empty);
			mShouldHideRecipeBase = SCJsonValue.GetBool(inJsonValue, "hide_recipe_base", false);
			mApplianceBaseCookAnim = SCJsonValue.GetString(inJsonValue, "cook_anim", string.Empty);
			mApplianceBaseCookAnimImagePath = SCJsonValue.GetString(inJsonValue, "cook_anim_path", string.Empty);
		}

		/// <summary>
		/// A station's cooking slots: capacity, unlock price and cook-time reductions of each.
		/// </summary>
		public List<SCSlotInfo> GetSlotInfos()
		{
			return mSlotInfos;
		}

		/// <summary>
		/// "hot" or "cold": what the station makes.
		/// </summary>
		public string GetApplianceProdType()
		{
			return mApplianceProdType;
		}

		public bool ShouldHideRecipeBase()
		{
			return mShouldHideRecipeBase;
		}

		public string GetApplianceBaseCookAnim()
		{
			return mApplianceBaseCookAnim;
		}

		public string GetApplianceBaseCookAnimImagePath()
		{
			return mApplianceBaseCookAnimImagePath;
		}

		public bool IsSpecialEventItem()
		{
			return mIsSpecialEventItem;
		}

		public int GetTypeOfItemEarned()
		{
			return mTypeOfItemEarned;
		}

		public int GetQtyOfItemEarned()
		{
			return mQtyOfItemEarned;
		}

		public int GetDuraToEarnItem()
		{
			return mDuraToEarnItem;
		}

		public List<uint> GetSubItems()
		{
			return mSubItems;
		}
	}
}
