using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The misc config as read, for the hint system's settings.
	/// </summary>
	public partial class SCHintSystemConfigManager
	{
		protected Dictionary<string, object> mMiscConfig = new Dictionary<string, object>();

		private static SCHintSystemConfigManager sInstance = null;

		public static SCHintSystemConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCHintSystemConfigManager();
			}
			return sInstance;
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mMiscConfig = inJsonValue;
		}
	}
}
