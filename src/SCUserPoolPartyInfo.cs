using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's pool party (saved as "pool_party"): its state and when it started, the special
	/// recipes served, the happiness, rating and rewards worked out when it ended, and the
	/// clean-up (maintenance) that follows it. A state whose time is up moves on when read.
	/// </summary>
	public class SCUserPoolPartyInfo : SCUserTimedStateInfo
	{
		private int mId = 1;
		private int mServedCount = 0;
		private int mHappinessLevel = 0;
		private int mRatingId = 0;
		private int mRewardXP = 0;
		private int mRewardBonusXP = 0;
		private int mRewardChefHatsId = 0;
		private int mRewardChefHatsAmount = 0;
		private bool mHasSeenIntro = false;

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue == null)
			{
				return;
			}
			mId = SCJsonValue.GetInt(inJsonValue, "id", mId);
			mState = SCJsonValue.GetInt(inJsonValue, "state", mState);
			mStateStartTime = SCJsonValue.GetDouble(inJsonValue, "time", mStateStartTime);
			mServedCount = SCJsonValue.GetInt(inJsonValue, "served", mServedCount);
			mHappinessLevel = SCJsonValue.GetInt(inJsonValue, "happiness", mHappinessLevel);
			mRatingId = SCJsonValue.GetInt(inJsonValue, "rating", mRatingId);
			mRewardXP = SCJsonValue.GetInt(inJsonValue, "xp", mRewardXP);
			mRewardBonusXP = SCJsonValue.GetInt(inJsonValue, "bonus_xp", mRewardBonusXP);
			mRewardChefHatsId = SCJsonValue.GetInt(inJsonValue, "ch_id", mRewardChefHatsId);
			mRewardChefHatsAmount = SCJsonValue.GetInt(inJsonValue, "ch_amt", mRewardChefHatsAmount);
			mHasSeenIntro = SCJsonValue.GetBool(inJsonValue, "intro", mHasSeenIntro);
		}

		public Dictionary<string, object> GetJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["id"] = mId;
			aJson["state"] = mState;
			aJson["time"] = mStateStartTime;
			aJson["served"] = mServedCount;
			aJson["happiness"] = mHappinessLevel;
			aJson["rating"] = mRatingId;
			aJson["xp"] = mRewardXP;
			aJson["bonus_xp"] = mRewardBonusXP;
			aJson["ch_id"] = mRewardChefHatsId;
			aJson["ch_amt"] = mRewardChefHatsAmount;
			aJson["intro"] = mHasSeenIntro;
			return aJson;
		}

		public int GetId()
		{
			return mId;
		}

		/// <summary>
		/// A party whose time is up waits for its reward; a clean-up whose time is up leaves the
		/// pool ready for the next party.
		/// </summary>
		public int GetState()
		{
			if (mState == (int)SCPartyState.eSCpStateActive && GetRemainingPartyTime() <= 0)
			{
				mState = (int)SCPartyState.eSCpStateReward;
			}
			else if (mState == (int)SCPartyState.eSCpStateMaintenance && GetRemainingMaintenanceTime() <= 0)
			{
				mState = (int)SCPartyState.eSCpStateNone;
			}
			return mState;
		}

		public bool GetHasSeenIntro()
		{
			return mHasSeenIntro;
		}

		public void SetHasSeenIntro(bool inHasSeen)
		{
			mHasSeenIntro = inHasSeen;
		}

		public bool IsActive()
		{
			return GetState() == (int)SCPartyState.eSCpStateActive;
		}

		public bool IsMaintenanceActive()
		{
			return GetState() == (int)SCPartyState.eSCpStateMaintenance;
		}

		public double GetRemainingPartyTime()
		{
			return RemainingTime(GetPartyInfo() != null ? GetPartyInfo().GetDuration() : 0);
		}

		public int GetMaintenanceCoins()
		{
			return (GetPartyInfo() != null) ? GetPartyInfo().GetMaintenanceCoins() : 0;
		}

		public override int GetMaintenanceDuration()
		{
			return (GetPartyInfo() != null) ? GetPartyInfo().GetMaintenanceDuration() : 0;
		}

		public int GetServedSpecialRecipesCount()
		{
			return mServedCount;
		}

		public int GetSpecialRecipesServeCount()
		{
			return mServedCount;
		}

		public void SetServedSpecialRecipesCount(int inCount)
		{
			mServedCount = inCount;
		}

		public int GetGuestHappinessLevel()
		{
			return mHappinessLevel;
		}

		public int GetRatingId()
		{
			return mRatingId;
		}

		/// <summary>
		/// The rating the ended party was given, or null before it is worked out.
		/// </summary>
		public SCPoolPartyRatingInfo GetRatingInfo()
		{
			return (GetPartyInfo() != null) ? GetPartyInfo().GetRatingInfoWithId(mRatingId) : null;
		}

		public int GetRewardXP()
		{
			return mRewardXP;
		}

		public int GetRewardBonusXP()
		{
			return mRewardBonusXP;
		}

		public int GetRewardChefHatsId()
		{
			return mRewardChefHatsId;
		}

		public int GetRewardChefHatsAmount()
		{
			return mRewardChefHatsAmount;
		}

		/// <summary>
		/// Keeps the rating the party earned and the rewards it gives.
		/// </summary>
		public void SetRewards(SCPoolPartyRatingInfo inRating, int inChefHatsId)
		{
			mRatingId = inRating.GetId();
			mHappinessLevel = inRating.GetHappinessLevel();
			mRewardXP = inRating.GetXP();
			mRewardBonusXP = inRating.GetBonusXP();
			mRewardChefHatsId = inChefHatsId;
			mRewardChefHatsAmount = inRating.GetChefHats();
		}

		private SCPoolPartyInfo GetPartyInfo()
		{
			return SCPoolPartyConfigManager.Instance.GetPoolPartyInfoWithId(mId);
		}
	}
}
