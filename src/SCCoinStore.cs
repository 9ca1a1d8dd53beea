using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A coin pack of the store: its store id, name, cost in US dollars, bonus percent and the coins
	/// it gives by player level.
	/// </summary>
	public partial class SCCoinStore
	{
		protected string mCoinStoreID = string.Empty;

		protected string mCoinBoxName = string.Empty;

		protected double mCoinCost = 0.0;

		protected uint mDiscountPercent = 0;

		protected SortedDictionary<uint, uint> mCoinCountForLevel = new SortedDictionary<uint, uint>();

		protected string mCoinPackImage = string.Empty;

		/// <summary>
		/// A missing key keeps the field's current value. "counts" maps a level to the coins given
		/// from that level on.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mCoinStoreID = SCJsonValue.GetString(inJsonValue, "id", mCoinStoreID);
			mCoinBoxName = SCJsonValue.GetString(inJsonValue, "name", mCoinBoxName);
			mCoinCost = SCJsonValue.GetDouble(inJsonValue, "cost", mCoinCost);
			mDiscountPercent = SCJsonValue.GetUInt(inJsonValue, "discount", mDiscountPercent);
			mCoinCountForLevel = SCJsonValue.GetLevelTable(inJsonValue, "counts") ?? mCoinCountForLevel;
			mCoinPackImage = SCJsonValue.GetString(inJsonValue, "image", mCoinPackImage);
		}

		public string GetCoinStoreID()
		{
			return mCoinStoreID;
		}

		public string GetCoinBoxName()
		{
			return mCoinBoxName;
		}

		public double GetCoinCost()
		{
			return mCoinCost;
		}

		public uint GetDiscountPercent()
		{
			return mDiscountPercent;
		}

		public uint GetCoinCount(uint inLevel)
		{
			return SCJsonValue.GetForLevel(mCoinCountForLevel, inLevel);
		}

		public string GetCoinPackImage()
		{
			return mCoinPackImage;
		}
	}
}
