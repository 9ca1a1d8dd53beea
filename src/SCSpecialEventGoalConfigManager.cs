using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The goals of the special event goal config ("goals" list), in config order.
	/// </summary>
	public partial class SCSpecialEventGoalConfigManager
	{
		protected List<SCEventGoalInfo> mGoals = new List<SCEventGoalInfo>();

		private static readonly SCSpecialEventGoalConfigManager instance = new SCSpecialEventGoalConfigManager();

		public static SCSpecialEventGoalConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mGoals = SCJsonValue.GetRows(inJsonValue, "goals", aRow => new SCEventGoalInfo(aRow));
		}
	}
}
