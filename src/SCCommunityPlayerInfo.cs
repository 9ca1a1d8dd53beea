using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's standing in a community event as the server last told it: rank among the
	/// contributors, sink items given, the restaurant name and ids the server knows the player by,
	/// and the player's level.
	/// </summary>
	public class SCCommunityPlayerInfo
	{
		private string mGameID = string.Empty;

		private string mFBID = string.Empty;

		private string mGCID = string.Empty;

		private string mRestaurantName = string.Empty;

		private int mRank;

		private int mSinkCount;

		/// <summary>
		/// Reads a server reply or the saved state; a missing key keeps the value.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mGameID = SCJsonValue.GetString(inJsonValue, "player_id", mGameID);
			mFBID = SCJsonValue.GetString(inJsonValue, "fb_id", mFBID);
			mRestaurantName = SCJsonValue.GetString(inJsonValue, "name", mRestaurantName);
			mRank = SCJsonValue.GetInt(inJsonValue, "rank", mRank);
			mSinkCount = SCJsonValue.GetInt(inJsonValue, "sink_count", mSinkCount);
		}

		public Dictionary<string, object> ToJson()
		{
			return new Dictionary<string, object> { { "player_id", mGameID }, { "fb_id", mFBID }, { "name", mRestaurantName }, { "rank", mRank }, { "sink_count", mSinkCount } };
		}

		public string GetGameID()
		{
			return mGameID;
		}

		public string GetFBID()
		{
			return mFBID;
		}

		public string GetGCID()
		{
			return mGCID;
		}

		public string GetRestaurantName()
		{
			return mRestaurantName;
		}

		/// <summary>
		/// 1 for the top contributor; 0 before the player gave anything.
		/// </summary>
		public int GetRank()
		{
			return mRank;
		}

		public int GetSinkCount()
		{
			return mSinkCount;
		}

		public int GetLevel()
		{
			return (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
		}
	}
}
