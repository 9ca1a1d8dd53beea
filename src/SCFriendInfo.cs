/*
 * Holds one friend's identifiers, name, image, level, stars and time values, and folds its two
 * friend flags into one bit code.
 */
namespace StarChef
{
	public class SCFriendInfo
	{
		public string mFriendUniqueID;

		public string mFriendFBID;

		public string mFriendGCID;

		public string mFriendName;

		public string mFriendImage;

		public int mLevelNumber;

		public int mStarNumber;

		public bool mIsFBFriend;

		public bool mIsGCFriend;

		public double mFriendGiftTime;

		public double mFriendAddedTime;

		public double mFriendRecentActiveTime;

		/// <summary>
		/// Strings start empty rather than null, so callers can read them before any assignment.
		/// </summary>
		public SCFriendInfo()
		{
			this.mFriendUniqueID = string.Empty;
			this.mFriendFBID = string.Empty;
			this.mFriendGCID = string.Empty;
			this.mFriendName = string.Empty;
			this.mFriendImage = string.Empty;
			this.mLevelNumber = 0;
			this.mStarNumber = 0;
			this.mIsFBFriend = false;
			this.mIsGCFriend = false;
			this.mFriendGiftTime = 0.0;
			this.mFriendAddedTime = 0.0;
			this.mFriendRecentActiveTime = 0.0;
		}

		public int GetFriendType()
		{
			// The FB flag sets bit 2 and the GC flag sets bit 1, so both give 3, FB alone 2,
			// neither 0.
			int friendType = 0;
			if (this.mIsFBFriend)
			{
				friendType |= 2;
			}
			if (this.mIsGCFriend)
			{
				friendType |= 1;
			}
			return friendType;
		}
	}
}
