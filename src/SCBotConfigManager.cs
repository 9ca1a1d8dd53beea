using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The bot config as read: one row a bot restaurant, in config order.
	/// </summary>
	public partial class SCBotConfigManager
	{
		protected List<object> mBotList = new List<object>();

		private static SCBotConfigManager sInstance = null;

		public static SCBotConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCBotConfigManager();
			}
			return sInstance;
		}

		public void InitFromJSON(List<object> inBotList)
		{
			mBotList = inBotList;
		}
	}
}
