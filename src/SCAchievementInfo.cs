/*
 * Holds one achievement row read from config: LoadFromJson copies its keys into the fields, and
 * every getter returns a field exactly as stored, with no lookup or derivation. Until LoadFromJson
 * runs, the strings are empty and the numbers zero.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One achievement of the games-service config: its id, the group it belongs to and its level
	/// in that group, its text keys and picture, the count that completes it and the cash and XP
	/// it rewards.
	/// </summary>
	public partial class SCAchievementInfo
	{
		protected string mId = string.Empty;
		protected int mGroupId;
		protected int mLevelId;
		protected string mHeaderId = string.Empty;
		protected string mAchievedDescriptionId = string.Empty;
		protected string mUnachievedDescriptionId = string.Empty;
		protected string mImagePath = string.Empty;
		protected int mMaxCount;
		protected int mCash;
		protected int mXP;

		/// <summary>
		/// Each read passes the field's current value as its fallback, so the result for an absent
		/// key is whatever the field held before the call, not a fixed default.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetString(inJsonValue, "id", mId);
			mGroupId = SCJsonValue.GetInt(inJsonValue, "group_id", mGroupId);
			mLevelId = SCJsonValue.GetInt(inJsonValue, "level_id", mLevelId);
			// The text and image keys are named unlike their fields: "header", "achieved_desc",
			// "unachieved_desc" and "image".
			mHeaderId = SCJsonValue.GetString(inJsonValue, "header", mHeaderId);
			mAchievedDescriptionId = SCJsonValue.GetString(inJsonValue, "achieved_desc", mAchievedDescriptionId);
			mUnachievedDescriptionId = SCJsonValue.GetString(inJsonValue, "unachieved_desc", mUnachievedDescriptionId);
			mImagePath = SCJsonValue.GetString(inJsonValue, "image", mImagePath);
			mMaxCount = SCJsonValue.GetInt(inJsonValue, "max_count", mMaxCount);
			mCash = SCJsonValue.GetInt(inJsonValue, "cash", mCash);
			mXP = SCJsonValue.GetInt(inJsonValue, "xp", mXP);
		}

		public string GetHeaderId()
		{
			return mHeaderId;
		}

		public string GetAchievedDescriptionId()
		{
			return mAchievedDescriptionId;
		}

		public string GetUnachievedDescriptionId()
		{
			return mUnachievedDescriptionId;
		}

		public string GetImagePath()
		{
			return mImagePath;
		}

		public int GetMaxCount()
		{
			return mMaxCount;
		}

		public int GetCash()
		{
			return mCash;
		}

		public int GetXP()
		{
			return mXP;
		}

		public string GetId()
		{
			return mId;
		}

		public int GetGroupId()
		{
			return mGroupId;
		}

		public int GetLevelId()
		{
			return mLevelId;
		}
	}
}
