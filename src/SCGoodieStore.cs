using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A goodie pack of the store: its store id, name, picture, cost in cash, bonus percent and the
	/// goodies it gives by player level.
	/// </summary>
	public partial class SCGoodieStore
	{
		protected string mGoodieStoreID = string.Empty;

		protected string mGoodieBoxName = string.Empty;

		protected string mGoodiePackImage = string.Empty;

		protected float mGoodieCost = 0.0f;

		protected int mGoodieDiscount = 0;

		protected SortedDictionary<uint, uint> mGoodieCountForLevel = new SortedDictionary<uint, uint>();

		/// <summary>
		/// "counts" maps a level to the goodies given from that level on.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mGoodieStoreID = SCJsonValue.GetString(inJsonValue, "id", mGoodieStoreID);
			mGoodieBoxName = SCJsonValue.GetString(inJsonValue, "name", mGoodieBoxName);
			mGoodiePackImage = SCJsonValue.GetString(inJsonValue, "image", mGoodiePackImage);
			mGoodieCost = (float)SCJsonValue.GetDouble(inJsonValue, "cost", mGoodieCost);
			mGoodieDiscount = SCJsonValue.GetInt(inJsonValue, "discount", mGoodieDiscount);
			mGoodieCountForLevel = SCJsonValue.GetLevelTable(inJsonValue, "counts") ?? mGoodieCountForLevel;
		}

		public string GetGoodieBoxName()
		{
			return mGoodieBoxName;
		}

		public string GetGoodiePackImage()
		{
			return mGoodiePackImage;
		}

		public float GetGoodieCost()
		{
			return mGoodieCost;
		}

		public int GetGoodieDiscount()
		{
			return mGoodieDiscount;
		}

		public uint GetGoodieCount(uint inLevel)
		{
			return SCJsonValue.GetForLevel(mGoodieCountForLevel, inLevel);
		}
	}
}
