using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The customer traffic by player level, from the "traffic" list of the traffic config.
	/// </summary>
	public partial class SCTrafficDetailsConfigManager
	{
		protected List<SCTrafficInfo> mTrafficInfos = new List<SCTrafficInfo>();

		private static readonly SCTrafficDetailsConfigManager instance = new SCTrafficDetailsConfigManager();

		public static SCTrafficDetailsConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mTrafficInfos = SCJsonValue.GetRows(inJsonValue, "traffic", aRow => new SCTrafficInfo(aRow));
		}
	}
}
