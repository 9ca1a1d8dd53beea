using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's progress on one achievement: the count reached and whether its reward was
	/// claimed. It is completed once the count reaches the achievement's maximum.
	/// </summary>
	public class SCUserAchievementInfo
	{
		private string mId;
		private int mValue;
		private bool mRewarded;

		public SCUserAchievementInfo(string inId, Dictionary<string, object> inJsonValue)
		{
			mId = inId;
			mValue = SCJsonValue.GetInt(inJsonValue, "value", 0);
			mRewarded = SCJsonValue.GetBool(inJsonValue, "rewarded", false);
		}

		public Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["value"] = mValue;
			aJson["rewarded"] = mRewarded;
			return aJson;
		}

		public int GetValue()
		{
			return mValue;
		}

		public void AddValue(int inValue)
		{
			mValue += inValue;
		}

		public bool IsCompleted()
		{
			return mValue >= SCGameCenterConfig.Instance.GetAchievementInfoWithId(mId).GetMaxCount();
		}

		public bool HasRewarded()
		{
			return mRewarded;
		}

		public void SetRewarded(bool inRewarded)
		{
			mRewarded = inRewarded;
		}
	}
}
