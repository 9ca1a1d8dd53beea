using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A personal goal of a community event: the sink items a player gives to reach it and the
	/// virtual item and count it shows as its reward.
	/// </summary>
	public class SCCommunityEventGoalConfig
	{
		public int mSinkCount;

		public int mRewardItemId;

		public int mRewardItemCount;

		public SCCommunityEventGoalConfig(Dictionary<string, object> inJsonValue)
		{
			mSinkCount = SCJsonValue.GetInt(inJsonValue, "count", 0);
			mRewardItemId = SCJsonValue.GetInt(inJsonValue, "e_id", 0);
			mRewardItemCount = SCJsonValue.GetInt(inJsonValue, "amt", 0);
		}
	}
}
