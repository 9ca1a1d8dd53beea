/*
 * Keeps the special event goal config in one shared instance. Each InitFromJSON call replaces the
 * whole dictionary with the one passed in, and until then the config is empty.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The special event goal config as read.
	/// </summary>
	public partial class SCSpecialEventGoalConfigManager
	{
		protected Dictionary<string, object> mSpecialEventGoalConfig = new Dictionary<string, object>();

		private static readonly SCSpecialEventGoalConfigManager instance = new SCSpecialEventGoalConfigManager();

		public static SCSpecialEventGoalConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mSpecialEventGoalConfig = inJsonValue;
		}
	}
}
