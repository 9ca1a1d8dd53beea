using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The local notifications of the notifications config ("notifs" list), in config order.
	/// </summary>
	public partial class SCLocalNotifConfigManager
	{
		protected List<SCLocalNotifInfo> mLocalNotifInfos = new List<SCLocalNotifInfo>();

		private static readonly SCLocalNotifConfigManager instance = new SCLocalNotifConfigManager();

		public static SCLocalNotifConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mLocalNotifInfos = SCJsonValue.GetRows(inJsonValue, "notifs", aRow => new SCLocalNotifInfo(aRow));
		}
	}
}
