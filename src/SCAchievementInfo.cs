using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One achievement of the games-service config: its id, the group it belongs to and its level
	/// in that group.
	/// </summary>
	public partial class SCAchievementInfo
	{
		protected string mId = string.Empty;
		protected int mGroupId;
		protected int mLevelId;

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetString(inJsonValue, "id", mId);
			mGroupId = SCJsonValue.GetInt(inJsonValue, "group_id", mGroupId);
			mLevelId = SCJsonValue.GetInt(inJsonValue, "level_id", mLevelId);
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
