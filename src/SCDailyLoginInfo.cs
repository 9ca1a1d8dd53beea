using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The bonus of one day of consecutive log-ins, from the daily-login config.
	/// </summary>
	public partial class SCDailyLoginInfo
	{
		public uint mDay;

		public uint mCash;

		public uint mCoins;

		public SCDailyLoginInfo(Dictionary<string, object> inJsonValue)
		{
			mDay = SCJsonValue.GetUInt(inJsonValue, "day", 0);
			mCash = SCJsonValue.GetUInt(inJsonValue, "cash", 0);
			mCoins = SCJsonValue.GetUInt(inJsonValue, "coins", 0);
		}
	}
}
