using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The pool parties of the pool-party config ("pool_parties" list) and the parking lot's
	/// clean-up values ("parking_lot").
	/// </summary>
	public partial class SCPoolPartyConfigManager
	{
		protected List<SCPoolPartyInfo> mPoolPartyInfos = new List<SCPoolPartyInfo>();

		protected Dictionary<string, object> mParkingLotValues = new Dictionary<string, object>();

		private static readonly SCPoolPartyConfigManager instance = new SCPoolPartyConfigManager();

		public static SCPoolPartyConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mPoolPartyInfos = SCJsonValue.GetRows(inJsonValue, "pool_parties", aRow => new SCPoolPartyInfo(aRow));
			mParkingLotValues = SCJsonValue.Get(inJsonValue, "parking_lot") as Dictionary<string, object> ?? mParkingLotValues;
		}

		/// <summary>
		/// The pool party inId, or null.
		/// </summary>
		public SCPoolPartyInfo GetPoolPartyInfoWithId(int inId)
		{
			return mPoolPartyInfos.Find(aInfo => aInfo.mId == inId);
		}

		/// <summary>
		/// The parking lot's value inKey ("dirty_time", "mnt_coins", "mnt_time"), 0 when missing.
		/// </summary>
		public int GetParkingLotValue(string inKey)
		{
			return SCJsonValue.GetInt(mParkingLotValues, inKey, 0);
		}
	}
}
