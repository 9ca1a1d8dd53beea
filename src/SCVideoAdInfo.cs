using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The video ad rewards from one player level on, from the festive-reward config: the draw that
	/// gives chef hats.
	/// </summary>
	public partial class SCVideoAdInfo
	{
		public int mLevel;

		public int mChefHatsRewardProbabilityId;

		public SCVideoAdInfo(Dictionary<string, object> inJsonValue)
		{
			mLevel = SCJsonValue.GetInt(inJsonValue, "level", 0);
			mChefHatsRewardProbabilityId = SCJsonValue.GetInt(inJsonValue, "ch_prob_id", 0);
		}
	}
}
