using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The hint system's settings from the misc config: the idle seconds before a hint shows.
	/// </summary>
	public partial class SCHintSystemConfigManager
	{
		protected double mHintDelay = 0.0;

		private static SCHintSystemConfigManager sInstance = null;

		public static SCHintSystemConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCHintSystemConfigManager();
			}
			return sInstance;
		}

		/// <summary>
		/// A missing key keeps the value it had.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mHintDelay = SCJsonValue.GetDouble(inJsonValue, "hint_delay", mHintDelay);
		}
	}
}
