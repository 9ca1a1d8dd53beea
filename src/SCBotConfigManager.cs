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

		/// <summary>
		/// Each bot as a friend: its id, name, picture and level.
		/// </summary>
		public List<SCFriendInfo> GetBotFriendInfos()
		{
			return SCJsonValue.GetRows(mBotList, aRow => {
				SCFriendInfo aInfo = new SCFriendInfo();
				aInfo.mFriendUniqueID = SCJsonValue.GetString(aRow, "id", string.Empty);
				aInfo.mFriendName = SCJsonValue.GetString(aRow, "name", string.Empty);
				aInfo.mFriendImage = SCJsonValue.GetString(aRow, "image", string.Empty);
				aInfo.mLevelNumber = SCJsonValue.GetInt(aRow, "level", 1);
				return aInfo;
			});
		}
	}
}
