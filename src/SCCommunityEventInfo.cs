using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The running community event for this player: its id, the player's standing, the community's
	/// total, whether the intro was seen and the success reward claimed; and its pictures.
	/// </summary>
	public class SCCommunityEventInfo
	{
		private int mId;

		private SCCommunityPlayerInfo mPlayerInfo = new SCCommunityPlayerInfo();

		private int mGlobalSinkCount;

		private bool mHasSeenIntro;

		private bool mHasClaimedSuccessfulReward;

		public SCCommunityEventInfo(int inId, Dictionary<string, object> inJsonValue)
		{
			mId = inId;
			if (SCJsonValue.GetInt(inJsonValue, "id", 0) == inId)
			{
				LoadFromJson(inJsonValue);
				mHasSeenIntro = SCJsonValue.GetBool(inJsonValue, "intro_seen", false);
				mHasClaimedSuccessfulReward = SCJsonValue.GetBool(inJsonValue, "claimed", false);
			}
		}

		/// <summary>
		/// Reads the player's standing and the community's total (a server reply or the save).
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mPlayerInfo.LoadFromJson(inJsonValue);
			mGlobalSinkCount = SCJsonValue.GetInt(inJsonValue, "global_count", mGlobalSinkCount);
		}

		public Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = mPlayerInfo.ToJson();
			aJson["id"] = mId;
			aJson["global_count"] = mGlobalSinkCount;
			aJson["intro_seen"] = mHasSeenIntro;
			aJson["claimed"] = mHasClaimedSuccessfulReward;
			return aJson;
		}

		public int GetId()
		{
			return mId;
		}

		public SCCommunityPlayerInfo GetPlayerInfo()
		{
			return mPlayerInfo;
		}

		public int GetGlobalSinkCount()
		{
			return mGlobalSinkCount;
		}

		public bool HasSeenIntro()
		{
			return mHasSeenIntro;
		}

		public void SetHasSeenIntro(bool inSeen)
		{
			mHasSeenIntro = inSeen;
		}

		public bool HasClaimedSuccessfulReward()
		{
			return mHasClaimedSuccessfulReward;
		}

		public void SetClaimedSuccessfulReward(bool inClaimed)
		{
			mHasClaimedSuccessfulReward = inClaimed;
		}

		public SCCommunityEventConfig GetConfig()
		{
			return SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mId);
		}

		/// <summary>
		/// Over once its time is up or the community has given the whole sink count.
		/// </summary>
		public bool IsEventOver()
		{
			return SCGameTimeManager.Instance().GetCurrentTime() >= GetConfig().GetEndTime() || IsCommunityGoalReached();
		}

		public bool IsCommunityGoalReached()
		{
			return mGlobalSinkCount >= GetConfig().GetSinkItemCount();
		}

		/// <summary>
		/// The player gave enough to earn the success reward: at least the first goal's count.
		/// </summary>
		public bool HasPlayerReachedFirstGoal()
		{
			List<SCCommunityEventGoalConfig> aGoals = GetConfig().GetGoalConfigs();
			return mPlayerInfo.GetSinkCount() > 0 && (aGoals.Count == 0 || mPlayerInfo.GetSinkCount() >= aGoals[0].mSinkCount);
		}

		public void LoadIntroIcon(Image inImage, Action<Texture2D> inOnLoaded, string inFolder)
		{
			UIUtilities.FillImage(inImage, "community_event_intro_" + mId, inOnLoaded, inFolder);
		}

		public void LoadVanIcon(Image inImage, Action<Texture2D> inOnLoaded, string inFolder)
		{
			UIUtilities.FillImage(inImage, "community_van", inOnLoaded, inFolder);
		}

		public void LoadDisabledVanIcon(Image inImage, Action<Texture2D> inOnLoaded, string inFolder)
		{
			UIUtilities.FillImage(inImage, "community_van_disabled", inOnLoaded, inFolder);
		}

		public void LoadSinkItemIcon(Image inImage, Action<Texture2D> inOnLoaded, string inFolder)
		{
			LoadItemIcon(inImage, GetConfig().GetSinkItemId(), inOnLoaded, inFolder);
		}

		/// <summary>
		/// The success reward for the player's level.
		/// </summary>
		public void LoadCompletionRewardIcon(Image inImage, Action<Texture2D> inOnLoaded, string inFolder)
		{
			SCCommunityEventRewardConfig aReward = GetConfig().GetRewardConfigForLevel(mPlayerInfo.GetLevel());
			if (aReward != null)
			{
				LoadItemIcon(inImage, aReward.GetRewardItemId(), inOnLoaded, inFolder);
			}
		}

		/// <summary>
		/// The leaderboard reward for the player's level and inRank.
		/// </summary>
		public void LoadLeaderboardRewardIcon(Image inImage, int inRank, Action<Texture2D> inOnLoaded, string inFolder)
		{
			SCCommunityEventRewardConfig aReward = GetConfig().GetLeaderboardRewardConfigForLevel(mPlayerInfo.GetLevel(), inRank);
			if (aReward != null)
			{
				LoadItemIcon(inImage, aReward.GetRewardItemId(), inOnLoaded, inFolder);
			}
		}

		private void LoadItemIcon(Image inImage, int inItemId, Action<Texture2D> inOnLoaded, string inFolder)
		{
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemId);
			if (aEntity != null)
			{
				SCGameObjectManager.Instance.FillItemForElement(inImage, aEntity.GetEntityType(), inItemId, true, inOnLoaded, inFolder);
			}
		}
	}
}
