using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's friends: those from Facebook sign-in (none come from the sign-in stand-in).
	/// </summary>
	public class SCFriendInfoManager
	{
		private List<SCFacebookFriend> mFBFriendInfos = new List<SCFacebookFriend>();

		private static readonly SCFriendInfoManager instance = new SCFriendInfoManager();

		public static SCFriendInfoManager Instance
		{
			get { return instance; }
		}

		public List<SCFacebookFriend> GetFBFriendInfos()
		{
			return mFBFriendInfos;
		}
	}
}
