using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The prizes of the fortune hut config ("prizes" list), in config order.
	/// </summary>
	public partial class SCFortuneHutConfigManager
	{
		protected List<SCFortuneHutPrizeInfo> mPrizes = new List<SCFortuneHutPrizeInfo>();

		private static readonly SCFortuneHutConfigManager instance = new SCFortuneHutConfigManager();

		public static SCFortuneHutConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJSON(Dictionary<string, object> inJsonValue)
		{
			mPrizes = SCJsonValue.GetRows(inJsonValue, "prizes", aRow => new SCFortuneHutPrizeInfo(aRow));
		}
	}
}
