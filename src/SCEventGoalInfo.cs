using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A goal of the special-event or daily-challenge goal config: its id, the virtual item to make
	/// and how many.
	/// </summary>
	public partial class SCEventGoalInfo
	{
		public int mId;

		public uint mItemId;

		public uint mCount;

		public SCEventGoalInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mItemId = SCJsonValue.GetUInt(inJsonValue, "item_id", 0);
			mCount = SCJsonValue.GetUInt(inJsonValue, "count", 0);
		}
	}
}
