using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A reward day of a chef's challenge calendar: the day and the crop bundle it gives (the farm
	/// item and how many).
	/// </summary>
	public partial class SCDailyCalendarRewardDayInfo
	{
		public int mDay;

		public int mBundleEntityId;

		public int mBundleSize;

		public SCDailyCalendarRewardDayInfo(Dictionary<string, object> inJsonValue)
		{
			mDay = SCJsonValue.GetInt(inJsonValue, "day", 0);
			mBundleEntityId = SCJsonValue.GetInt(inJsonValue, "e_id", 0);
			mBundleSize = SCJsonValue.GetInt(inJsonValue, "size", 0);
		}
	}
}
