using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's friends: those from Facebook sign-in (none come from the sign-in stand-in).
	/// </summary>
	public class SCFriendInfoManager
	{
		private List<SCFacebookFriend> mFBFriendInfos = new List<SCFacebookFriend>();
		private List<SCFriendInfo> mFriendInfos = new List<SCFriendInfo>();

		private static readonly SCFriendInfoManager instance = new SCFriendInfoManager();

		public static SCFriendInfoManager Instance
		{
			get { return instance; }
		}

		public List<SCFacebookFriend> GetFBFriendInfos()
		{
			return mFBFriendInfos;
		}

		/// <summary>
		/// The friends panel's rows: the friends (none from the sign-in), then the bots.
		/// </summary>
		public List<SCFriendInfo> GetFriendAndBotInfos()
		{
			List<SCFriendInfo> aInfos = new List<SCFriendInfo>(mFriendInfos);
			aInfos.AddRange(SCBotConfigManager.Instance().GetBotFriendInfos());
			return aInfos;
		}
	}
}
