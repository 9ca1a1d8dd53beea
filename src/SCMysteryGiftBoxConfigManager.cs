using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The misc config as read, for its mystery gift boxes.
	/// </summary>
	public partial class SCMysteryGiftBoxConfigManager
	{
		protected Dictionary<string, object> mMiscConfig = new Dictionary<string, object>();

		private static readonly SCMysteryGiftBoxConfigManager instance = new SCMysteryGiftBoxConfigManager();

		public static SCMysteryGiftBoxConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mMiscConfig = inJsonValue;
		}
	}
}
