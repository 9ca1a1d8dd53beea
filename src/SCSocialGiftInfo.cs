using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One tier of the gifts that random friends send: it serves players up to its level.
	/// </summary>
	public partial class SCSocialGiftInfo
	{
		protected int mMaxLevel;

		protected List<SCSocialGiftItemInfo> mGiftItems = new List<SCSocialGiftItemInfo>();

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mMaxLevel = SCJsonValue.GetInt(inJsonValue, "max_level", mMaxLevel);
			mGiftItems = SCJsonValue.GetRows(inJsonValue, "items", aRow => new SCSocialGiftItemInfo(aRow));
		}

		public int GetMaxLevel()
		{
			return mMaxLevel;
		}

		public List<SCSocialGiftItemInfo> GetGiftItems()
		{
			return mGiftItems;
		}
	}
}
