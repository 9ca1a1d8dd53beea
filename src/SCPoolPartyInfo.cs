using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A pool party of the pool-party config: its id, how long it lasts, the chef hats it gives,
	/// the clean-up after it (coins, then a maintenance time) and the ratings it can end with.
	/// </summary>
	public partial class SCPoolPartyInfo
	{
		public int mId;

		protected List<SCPoolPartyRatingInfo> mRatingInfos;

		protected int mDuration;

		protected int mChefHatsId;

		protected int mMaintenanceCoins;

		protected int mMaintenanceDuration;

		public SCPoolPartyInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mRatingInfos = SCJsonValue.GetRows(inJsonValue, "ratings", aRow => new SCPoolPartyRatingInfo(aRow));
			mDuration = SCJsonValue.GetInt(inJsonValue, "duration", 0);
			mChefHatsId = SCJsonValue.GetInt(inJsonValue, "ch_id", 0);
			mMaintenanceCoins = SCJsonValue.GetInt(inJsonValue, "mnt_coins", 0);
			mMaintenanceDuration = SCJsonValue.GetInt(inJsonValue, "mnt_time", 0);
		}

		/// <summary>
		/// The rating inId, or null.
		/// </summary>
		public SCPoolPartyRatingInfo GetRatingInfoWithId(int inId)
		{
			return mRatingInfos.Find(aInfo => aInfo.GetId() == inId);
		}

		/// <summary>
		/// The best rating whose served count inServedCount reaches, or null.
		/// </summary>
		public SCPoolPartyRatingInfo GetRatingInfoForServedCount(int inServedCount)
		{
			SCPoolPartyRatingInfo aBest = null;
			foreach (SCPoolPartyRatingInfo aInfo in mRatingInfos)
			{
				if (aInfo.GetServedCount() <= inServedCount && (aBest == null || aInfo.GetRating() > aBest.GetRating()))
				{
					aBest = aInfo;
				}
			}
			return aBest;
		}

		public int GetDuration()
		{
			return mDuration;
		}

		public int GetChefHatsId()
		{
			return mChefHatsId;
		}

		public int GetMaintenanceCoins()
		{
			return mMaintenanceCoins;
		}

		public int GetMaintenanceDuration()
		{
			return mMaintenanceDuration;
		}
	}
}
