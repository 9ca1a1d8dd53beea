using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The timed events of the event config ("events" list), in config order.
	/// </summary>
	public partial class SCEventConfigManager
	{
		protected List<SCEventInfo> mEventInfos = new List<SCEventInfo>();

		private static readonly SCEventConfigManager instance = new SCEventConfigManager();

		public static SCEventConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mEventInfos = SCJsonValue.GetRows(inJsonValue, "events", aRow => new SCEventInfo(aRow));
		}
	}
}
