using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The reward draws of the misc config ("probabilities" list), which rewards name by id.
	/// </summary>
	public partial class SCProbabilityConfigManager
	{
		protected List<SCRewardProbabilityInfo> mProbabilityInfos = new List<SCRewardProbabilityInfo>();

		private static readonly SCProbabilityConfigManager instance = new SCProbabilityConfigManager();

		public static SCProbabilityConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mProbabilityInfos = SCJsonValue.GetRows(inJsonValue, "probabilities", aRow => new SCRewardProbabilityInfo(aRow));
		}
	}
}
