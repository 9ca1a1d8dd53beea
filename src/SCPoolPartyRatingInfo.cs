using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A rating a pool party can end with: its id, the stars it gives, the special recipes served
	/// that earn it, and the guests' happiness, XP, bonus XP and chef hats that come with it.
	/// </summary>
	public partial class SCPoolPartyRatingInfo
	{
		protected int mId;

		protected int mRating;

		protected int mServedCount;

		protected int mHappinessLevel;

		protected int mXP;

		protected int mBonusXP;

		protected int mChefHats;

		public SCPoolPartyRatingInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mRating = SCJsonValue.GetInt(inJsonValue, "rating", 0);
			mServedCount = SCJsonValue.GetInt(inJsonValue, "served", 0);
			mHappinessLevel = SCJsonValue.GetInt(inJsonValue, "happiness", 0);
			mXP = SCJsonValue.GetInt(inJsonValue, "xp", 0);
			mBonusXP = SCJsonValue.GetInt(inJsonValue, "bonus_xp", 0);
			mChefHats = SCJsonValue.GetInt(inJsonValue, "chef_hats", 0);
		}

		public int GetId()
		{
			return mId;
		}

		public int GetRating()
		{
			return mRating;
		}

		public int GetServedCount()
		{
			return mServedCount;
		}

		public int GetHappinessLevel()
		{
			return mHappinessLevel;
		}

		public int GetXP()
		{
			return mXP;
		}

		public int GetBonusXP()
		{
			return mBonusXP;
		}

		public int GetChefHats()
		{
			return mChefHats;
		}
	}
}
