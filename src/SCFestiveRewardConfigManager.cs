using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The rewards of watching a video ad, from the festive-reward config: the cash, coins and
	/// goodies given, and by player level the draw for chef hats ("video_ads" list).
	/// </summary>
	public partial class SCFestiveRewardConfigManager
	{
		protected uint mVideoRewardCashCount = 0;

		protected uint mVideoRewardCoinsCount = 0;

		protected uint mVideoRewardGoodiesCount = 0;

		protected List<SCVideoAdInfo> mVideoAdInfos = new List<SCVideoAdInfo>();

		private static readonly SCFestiveRewardConfigManager instance = new SCFestiveRewardConfigManager();

		public static SCFestiveRewardConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mVideoRewardCashCount = SCJsonValue.GetUInt(inJsonValue, "video_cash", 0);
			mVideoRewardCoinsCount = SCJsonValue.GetUInt(inJsonValue, "video_coins", 0);
			mVideoRewardGoodiesCount = SCJsonValue.GetUInt(inJsonValue, "video_goodies", 0);
			mVideoAdInfos = SCJsonValue.GetRows(inJsonValue, "video_ads", aRow => new SCVideoAdInfo(aRow));
			mSpecialRewardInfos = SCJsonValue.GetRows(inJsonValue, "special_rewards", aRow => new SCRewardInfo(aRow));
		}

		public uint GetVideoRewardCashCount()
		{
			return mVideoRewardCashCount;
		}

		public uint GetVideoRewardCoinsCount()
		{
			return mVideoRewardCoinsCount;
		}

		public uint GetVideoRewardGoodiesCount()
		{
			return mVideoRewardGoodiesCount;
		}

		/// <summary>
		/// The row of the highest level not above inLevel, or null below the first.
		/// </summary>
		public SCVideoAdInfo GetVideoAdInfoForLevel(int inLevel)
		{
			return SCJsonValue.GetRowForLevel(mVideoAdInfos, aInfo => aInfo.mLevel, inLevel);
		}
	

		protected List<SCRewardInfo> mSpecialRewardInfos = new List<SCRewardInfo>();

		/// <summary>
		/// The special reward inId ("special_rewards" list), or null.
		/// </summary>
		public SCRewardInfo GetSpecialRewardInfoWithId(int inId)
		{
			return mSpecialRewardInfos.Find(aInfo => aInfo.GetId() == inId);
		}
	}
}
