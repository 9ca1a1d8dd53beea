using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A community event of the community-event config: the item players sink into it and how
	/// many, its end time, its own text keys, its completion rewards by level and its leaderboard
	/// rewards by level and rank.
	/// </summary>
	public partial class SCCommunityEventConfig
	{
		public int mId;

		protected int mSinkItemId;

		protected int mSinkItemCount;

		protected double mEndTime;

		protected Dictionary<string, object> mTextKeys;

		protected List<SCCommunityEventRewardConfig> mRewardConfigs;

		protected List<SCCommunityEventRewardConfig> mLeaderboardRewardConfigs;

		protected List<SCCommunityEventGoalConfig> mGoalConfigs;

		protected int mMinLevel;

		public SCCommunityEventConfig(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mSinkItemId = SCJsonValue.GetInt(inJsonValue, "sink_item", 0);
			mSinkItemCount = SCJsonValue.GetInt(inJsonValue, "sink_count", 0);
			mEndTime = SCJsonValue.GetDouble(inJsonValue, "end", 0.0);
			mTextKeys = SCJsonValue.Get(inJsonValue, "texts") as Dictionary<string, object>;
			mRewardConfigs = SCJsonValue.GetRows(inJsonValue, "rewards", aRow => new SCCommunityEventRewardConfig(aRow));
			mLeaderboardRewardConfigs = SCJsonValue.GetRows(inJsonValue, "leaderboard_rewards", aRow => new SCCommunityEventRewardConfig(aRow));
			mGoalConfigs = SCJsonValue.GetRows(inJsonValue, "goals", aRow => new SCCommunityEventGoalConfig(aRow));
			mMinLevel = SCJsonValue.GetInt(inJsonValue, "min_level", 1);
		}

		/// <summary>
		/// The player's goals, the smallest sink count first.
		/// </summary>
		public List<SCCommunityEventGoalConfig> GetGoalConfigs()
		{
			return mGoalConfigs;
		}

		/// <summary>
		/// The level a player needs to take part.
		/// </summary>
		public int GetMinLevel()
		{
			return mMinLevel;
		}

		public int GetSinkItemId()
		{
			return mSinkItemId;
		}

		public int GetSinkItemCount()
		{
			return mSinkItemCount;
		}

		public double GetEndTime()
		{
			return mEndTime;
		}

		/// <summary>
		/// The event's own key for the text inKey; inKey itself when the event names none.
		/// </summary>
		public string GetTextKey(string inKey)
		{
			return SCJsonValue.GetString(mTextKeys, inKey, inKey);
		}

		/// <summary>
		/// The completion reward of the highest level not above inLevel, or null.
		/// </summary>
		public SCCommunityEventRewardConfig GetRewardConfigForLevel(int inLevel)
		{
			return GetRewardConfig(mRewardConfigs, inLevel, 0);
		}

		/// <summary>
		/// Among the leaderboard rewards that inRank earns (rank not past their lowest), the one of
		/// the highest level not above inLevel and the best rank; null when the rank earns none.
		/// </summary>
		public SCCommunityEventRewardConfig GetLeaderboardRewardConfigForLevel(int inLevel, int inRank)
		{
			return GetRewardConfig(mLeaderboardRewardConfigs, inLevel, inRank);
		}

		private SCCommunityEventRewardConfig GetRewardConfig(List<SCCommunityEventRewardConfig> inRewardConfigs, int inLevel, int inRank)
		{
			SCCommunityEventRewardConfig aRewardConfig = null;
			foreach (SCCommunityEventRewardConfig aConfig in inRewardConfigs)
			{
				if (aConfig.mLevel <= inLevel && inRank <= aConfig.mMaxRank && (aRewardConfig == null || aConfig.mLevel > aRewardConfig.mLevel
					|| (aConfig.mLevel == aRewardConfig.mLevel && aConfig.mMaxRank < aRewardConfig.mMaxRank)))
				{
					aRewardConfig = aConfig;
				}
			}
			return aRewardConfig;
		}
	}
}
