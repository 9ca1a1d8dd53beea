using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The shares of the share config ("shares" list), in config order.
	/// </summary>
	public partial class SCShareConfigManager
	{
		protected List<SCShareInfo> mShareInfos = new List<SCShareInfo>();

		private static readonly SCShareConfigManager instance = new SCShareConfigManager();

		public static SCShareConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mShareInfos = SCJsonValue.GetRows(inJsonValue, "shares", aRow => new SCShareInfo(aRow));
		}
	}
}
