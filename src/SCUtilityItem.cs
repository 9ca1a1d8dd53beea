using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A virtual item that is placed on the terrain as an object (decoratives, appliances,
	/// storages, stores), such as the video-ad TV. Some are special event items, some earn an item
	/// over time (what kind, how many and in how many seconds), and some hold sub items (a table's
	/// chairs).
	/// </summary>
	public partial class SCUtilityItem : SCGameEntity
	{
		protected bool mIsSpecialEventItem;

		protected int mTypeOfItemEarned;

		protected int mQtyOfItemEarned;

		protected int mDuraToEarnItem;

		protected List<uint> mSubItems = new List<uint>();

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
