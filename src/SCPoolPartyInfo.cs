using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A pool party of the pool-party config: its id and the ratings it can end with.
	/// </summary>
	public partial class SCPoolPartyInfo
	{
		public int mId;

		protected List<SCPoolPartyRatingInfo> mRatingInfos;

		public SCPoolPartyInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mRatingInfos = SCJsonValue.GetRows(inJsonValue, "ratings", aRow => new SCPoolPartyRatingInfo(aRow));
		}

		/// <summary>
		/// The rating inId, or null.
		/// </summary>
		public SCPoolPartyRatingInfo GetRatingInfoWithId(int inId)
		{
			return mRatingInfos.Find(aInfo => aInfo.GetId() == inId);
		}
	}
}
