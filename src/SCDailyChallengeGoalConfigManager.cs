/*
 * Holds the daily challenge goal config in one shared instance. InitFromJSON swaps in the parsed
 * JSON object wholesale, and until it runs the stored config is an empty dictionary.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The daily challenge goal config as read.
	/// </summary>
	public partial class SCDailyChallengeGoalConfigManager
	{
		protected Dictionary<string, object> mDailyChallengeGoalConfig = new Dictionary<string, object>();

		private static readonly SCDailyChallengeGoalConfigManager instance = new SCDailyChallengeGoalConfigManager();

		public static SCDailyChallengeGoalConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mDailyChallengeGoalConfig = inJsonValue;
		}
	}
}
