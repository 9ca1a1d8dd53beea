using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A reward of a community event: the virtual item and count given from a player level on,
	/// and for leaderboard rewards the lowest rank (largest number) that still gets it.
	/// </summary>
	public partial class SCCommunityEventRewardConfig
	{
		public int mLevel;

		public int mMaxRank;

		protected int mRewardItemId;

		protected int mRewardItemCount;

		public SCCommunityEventRewardConfig(Dictionary<string, object> inJsonValue)
		{
			mLevel = SCJsonValue.GetInt(inJsonValue, "level", 0);
			mMaxRank = SCJsonValue.GetInt(inJsonValue, "max_rank", 0);
			mRewardItemId = SCJsonValue.GetInt(inJsonValue, "e_id", 0);
			mRewardItemCount = SCJsonValue.GetInt(inJsonValue, "amt", 0);
		}

		public int GetRewardItemId()
		{
			return mRewardItemId;
		}

		public int GetRewardItemCount()
		{
			return mRewardItemCount;
		}
	}
}
