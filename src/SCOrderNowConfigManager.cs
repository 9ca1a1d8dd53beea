using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The order-now packs of the order-now config ("packs" list), which a SegTar segment's
	/// order-now file may replace.
	/// </summary>
	public partial class SCOrderNowConfigManager
	{
		protected List<SCOrderNowInfo> mOrderNowInfos = new List<SCOrderNowInfo>();

		private static readonly SCOrderNowConfigManager instance = new SCOrderNowConfigManager();

		public static SCOrderNowConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Data without "packs" keeps the packs loaded before.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			if (SCJsonValue.Get(inJsonValue, "packs") != null)
			{
				mOrderNowInfos = SCJsonValue.GetRows(inJsonValue, "packs", aRow => new SCOrderNowInfo(aRow));
			}
		}

		/// <summary>
		/// The segment's file holds the same keys as the order-now config.
		/// </summary>
		public void LoadSegTarOverrideForOrderNow(Dictionary<string, object> inJsonValue)
		{
			InitFromJSON(inJsonValue);
		}
	}
}
