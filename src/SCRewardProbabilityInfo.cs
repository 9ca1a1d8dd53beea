using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A reward draw: its id and, side by side, the rewards' item ids, amounts and weights.
	/// </summary>
	public partial class SCRewardProbabilityInfo
	{
		public int mId;

		public List<uint> mItemIds;

		public List<uint> mAmounts;

		public List<uint> mWeights;

		public SCRewardProbabilityInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mItemIds = SCJsonValue.GetUIntList(inJsonValue, "ids");
			mAmounts = SCJsonValue.GetUIntList(inJsonValue, "amts");
			mWeights = SCJsonValue.GetUIntList(inJsonValue, "weights");
		}
	}
}
