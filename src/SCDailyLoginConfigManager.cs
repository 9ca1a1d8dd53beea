/*
 * Keeps the daily-login bonus config in one shared instance. InitFromJSON replaces the stored
 * dictionary, which starts out empty, with the one passed.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The daily-login bonus config as read.
	/// </summary>
	public partial class SCDailyLoginConfigManager
	{
		protected Dictionary<string, object> mDailyLoginConfig = new Dictionary<string, object>();

		private static readonly SCDailyLoginConfigManager instance = new SCDailyLoginConfigManager();

		public static SCDailyLoginConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mDailyLoginConfig = inJsonValue;
		}
	}
}
