/*
 * Keeps the whole collectibles config dictionary through one lazily created instance.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The collectibles config as read.
	/// </summary>
	public partial class SCCollectiblesConfigManager
	{
		protected Dictionary<string, object> mCollectiblesConfig = new Dictionary<string, object>();

		private static SCCollectiblesConfigManager sInstance = null;

		public static SCCollectiblesConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCCollectiblesConfigManager();
			}
			return sInstance;
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			// Stores the caller's dictionary reference itself, so later changes to it show here.
			mCollectiblesConfig = inJsonValue;
		}
	}
}
