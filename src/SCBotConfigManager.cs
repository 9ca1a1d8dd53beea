using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The bot restaurants of the bot config, in config order.
	/// </summary>
	public partial class SCBotConfigManager
	{
		protected List<SCBotInfo> mBotInfos = new List<SCBotInfo>();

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
			mBotInfos = SCJsonValue.GetRows(inBotList, aRow => new SCBotInfo(aRow));
		}
	}
}
