using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A cash pack of the store: its store id, name, cost in US dollars, bonus percent and the cash
	/// it gives by player level.
	/// </summary>
	public partial class SCCashStore
	{
		protected string mCashStoreID = string.Empty;

		protected string mCashBoxName = string.Empty;

		protected double mCashCost = 0.0;

		protected int mCashPackDiscount = 0;

		protected SortedDictionary<uint, uint> mCashCountForLevel = new SortedDictionary<uint, uint>();

		protected string mCashPackImage = string.Empty;

		/// <summary>
		/// A missing key keeps the field's current value. "counts" maps a level to the cash given
		/// from that level on.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mCashStoreID = SCJsonValue.GetString(inJsonValue, "id", mCashStoreID);
			mCashBoxName = SCJsonValue.GetString(inJsonValue, "name", mCashBoxName);
			mCashCost = SCJsonValue.GetDouble(inJsonValue, "cost", mCashCost);
			mCashPackDiscount = SCJsonValue.GetInt(inJsonValue, "discount", mCashPackDiscount);
			mCashCountForLevel = SCJsonValue.GetLevelTable(inJsonValue, "counts") ?? mCashCountForLevel;
			mCashPackImage = SCJsonValue.GetString(inJsonValue, "image", mCashPackImage);
		}

		public string GetCashStoreID()
		{
			return mCashStoreID;
		}

		public string GetCashBoxName()
		{
			return mCashBoxName;
		}

		public double GetCashCost()
		{
			return mCashCost;
		}

		public int GetCashPackDiscount()
		{
			return mCashPackDiscount;
		}

		public uint GetCashCount(uint inLevel)
		{
			return SCJsonValue.GetForLevel(mCashCountForLevel, inLevel);
		}

		public string GetCashPackImage()
		{
			return mCashPackImage;
		}
	}
}
