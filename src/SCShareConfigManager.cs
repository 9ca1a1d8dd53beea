/*
 * Keeps the share config for the app's lifetime. LoadFromJson replaces it with the dictionary
 * passed in, and before any load the config is an empty dictionary.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The share config as read.
	/// </summary>
	public partial class SCShareConfigManager
	{
		protected Dictionary<string, object> mShareConfig = new Dictionary<string, object>();

		private static readonly SCShareConfigManager instance = new SCShareConfigManager();

		public static SCShareConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mShareConfig = inJsonValue;
		}
	}
}
