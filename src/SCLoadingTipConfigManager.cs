using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The config of the tips shown while the game loads, as read.
	/// </summary>
	public partial class SCLoadingTipConfigManager
	{
		protected Dictionary<string, object> mLoadingTipConfig = new Dictionary<string, object>();

		private static SCLoadingTipConfigManager sInstance = null;

		public static SCLoadingTipConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCLoadingTipConfigManager();
			}
			return sInstance;
		}

		public void InitFromJson(Dictionary<string, object> inJsonValue)
		{
			mLoadingTipConfig = inJsonValue;
		}
	}
}
