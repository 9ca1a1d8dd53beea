using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The pool parties of the pool-party config ("pool_parties" list).
	/// </summary>
	public partial class SCPoolPartyConfigManager
	{
		protected List<SCPoolPartyInfo> mPoolPartyInfos = new List<SCPoolPartyInfo>();

		private static readonly SCPoolPartyConfigManager instance = new SCPoolPartyConfigManager();

		public static SCPoolPartyConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mPoolPartyInfos = SCJsonValue.GetRows(inJsonValue, "pool_parties", aRow => new SCPoolPartyInfo(aRow));
		}

		/// <summary>
		/// The pool party inId, or null.
		/// </summary>
		public SCPoolPartyInfo GetPoolPartyInfoWithId(int inId)
		{
			return mPoolPartyInfos.Find(aInfo => aInfo.mId == inId);
		}
	}
}
