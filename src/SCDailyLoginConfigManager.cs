using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The daily log-in bonuses of the daily-login config ("days" list), in day order.
	/// </summary>
	public partial class SCDailyLoginConfigManager
	{
		protected List<SCDailyLoginInfo> mDailyLoginInfos = new List<SCDailyLoginInfo>();

		private static readonly SCDailyLoginConfigManager instance = new SCDailyLoginConfigManager();

		public static SCDailyLoginConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mDailyLoginInfos = SCJsonValue.GetRows(inJsonValue, "days", aRow => new SCDailyLoginInfo(aRow));
		}
	}
}
