/*
 * A single instance, made when the class is first used, holds the local notifications config,
 * which LoadFromJson replaces wholesale.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The local notifications config as read.
	/// </summary>
	public partial class SCLocalNotifConfigManager
	{
		protected Dictionary<string, object> mLocalNotifConfig = new Dictionary<string, object>();

		private static readonly SCLocalNotifConfigManager instance = new SCLocalNotifConfigManager();

		public static SCLocalNotifConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			// The caller's dictionary is kept by reference, not merged or copied; null replaces
			// the empty default.
			mLocalNotifConfig = inJsonValue;
		}
	}
}
