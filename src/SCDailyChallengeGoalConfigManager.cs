using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The goals of the daily challenge goal config ("goals" list), in config order.
	/// </summary>
	public partial class SCDailyChallengeGoalConfigManager
	{
		protected List<SCEventGoalInfo> mGoals = new List<SCEventGoalInfo>();

		private static readonly SCDailyChallengeGoalConfigManager instance = new SCDailyChallengeGoalConfigManager();

		public static SCDailyChallengeGoalConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mGoals = SCJsonValue.GetRows(inJsonValue, "goals", aRow => new SCEventGoalInfo(aRow));
		}
	}
}
