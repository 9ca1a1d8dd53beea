using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A rating a pool party can end with: its id and the stars it gives.
	/// </summary>
	public partial class SCPoolPartyRatingInfo
	{
		protected int mId;

		protected int mRating;

		public SCPoolPartyRatingInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mRating = SCJsonValue.GetInt(inJsonValue, "rating", 0);
		}

		public int GetId()
		{
			return mId;
		}

		public int GetRating()
		{
			return mRating;
		}
	}
}
