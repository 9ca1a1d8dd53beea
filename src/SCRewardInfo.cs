using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A special reward of the festive-reward config ("special_rewards" list): its id, the language
	/// keys of its header and description, and its items.
	/// </summary>
	public class SCRewardInfo
	{
		protected int mId;

		protected string mHeaderKey;

		protected string mDescriptionKey;

		protected List<SCRewardItemInfo> mRewardItemInfos;

		public SCRewardInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mHeaderKey = SCJsonValue.GetString(inJsonValue, "header", string.Empty);
			mDescriptionKey = SCJsonValue.GetString(inJsonValue, "desc", string.Empty);
			mRewardItemInfos = SCJsonValue.GetRows(inJsonValue, "items", aRow => new SCRewardItemInfo(aRow));
		}

		public int GetId()
		{
			return mId;
		}

		public string GetHeaderKey()
		{
			return mHeaderKey;
		}

		public string GetDescriptionKey()
		{
			return mDescriptionKey;
		}

		public List<SCRewardItemInfo> GetRewardItemInfos()
		{
			return mRewardItemInfos;
		}
	}
}
