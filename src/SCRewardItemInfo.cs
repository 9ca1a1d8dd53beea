using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One item of a reward: its id, its type (an SCRewardManager.RewardType / SCRewardType value)
	/// and the amount given (a video ad's reward has an item id and amount only).
	/// </summary>
	public class SCRewardItemInfo
	{
		protected int mId;

		protected int mRewardType;

		protected int mAmount;

		public SCRewardItemInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mRewardType = SCJsonValue.GetInt(inJsonValue, "type", 0);
			mAmount = SCJsonValue.GetInt(inJsonValue, "amount", 0);
		}

		public SCRewardItemInfo(int inId, int inAmount)
		{
			mId = inId;
			mAmount = inAmount;
		}

		public int GetId()
		{
			return mId;
		}

		public int GetRewardType()
		{
			return mRewardType;
		}

		public int GetAmount()
		{
			return mAmount;
		}
	}
}
