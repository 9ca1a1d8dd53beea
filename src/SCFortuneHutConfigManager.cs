/*
 * Keeps the fortune hut config in one shared instance, starting as an empty dictionary until
 * LoadFromJSON replaces it.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The fortune hut config as read.
	/// </summary>
	public partial class SCFortuneHutConfigManager
	{
		protected Dictionary<string, object> mFortuneHutConfig = new Dictionary<string, object>();

		private static readonly SCFortuneHutConfigManager instance = new SCFortuneHutConfigManager();

		public static SCFortuneHutConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJSON(Dictionary<string, object> inJsonValue)
		{
			// Stores the caller's dictionary itself rather than a copy, so the caller's later
			// changes to it show here.
			mFortuneHutConfig = inJsonValue;
		}
	}
}
