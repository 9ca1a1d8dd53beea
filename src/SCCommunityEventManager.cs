using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The community event: the running event of the config that this player has not ended yet,
	/// whether the player may take part (the event's level), the player's contributions sent to the
	/// server and what it answers, and the recipe it collects with the count the community still
	/// needs (none while no event runs).
	/// </summary>
	public class SCCommunityEventManager
	{
		private SCCommunityEventInfo mCommunityEventInfo;

		private Dictionary<string, object> mSavedInfoJson;

		private List<int> mTerminatedEventIds = new List<int>();

		private static SCCommunityEventManager sInstance;

		public static SCCommunityEventManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCCommunityEventManager();
			}
			return sInstance;
		}

		/// <summary>
		/// The sink recipe and how many more the community needs, while an event runs that the
		/// player may take part in; (0, 0) otherwise.
		/// </summary>
		public KeyValuePair<uint, int> GetCommunityEventRecipeID()
		{
			SCCommunityEventInfo aInfo = GetCommunityEventInfo();
			if (aInfo == null || !IsEligibleForCommunityEvent() || aInfo.IsEventOver())
			{
				return new KeyValuePair<uint, int>(0, 0);
			}
			return new KeyValuePair<uint, int>((uint)aInfo.GetConfig().GetSinkItemId(), aInfo.GetConfig().GetSinkItemCount() - aInfo.GetGlobalSinkCount());
		}

		/// <summary>
		/// The first event of the config this player has not ended; null when there is none.
		/// </summary>
		public SCCommunityEventInfo GetCommunityEventInfo()
		{
			if (mCommunityEventInfo == null)
			{
				SCCommunityEventConfig aConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigNotIn(mTerminatedEventIds);
				if (aConfig != null)
				{
					mCommunityEventInfo = new SCCommunityEventInfo(aConfig.mId, mSavedInfoJson);
				}
			}
			return mCommunityEventInfo;
		}

		public bool IsEligibleForCommunityEvent()
		{
			SCCommunityEventInfo aInfo = GetCommunityEventInfo();
			return aInfo != null && SCUserDetailsManager.Instance.GetCurrentLevelNumber() >= aInfo.GetConfig().GetMinLevel();
		}

		public bool HasAnyActiveCommunityEventButNotEligible()
		{
			SCCommunityEventInfo aInfo = GetCommunityEventInfo();
			return aInfo != null && !aInfo.IsEventOver() && !IsEligibleForCommunityEvent();
		}

		/// <summary>
		/// The player is done with the running event; the next one of the config, if any, follows.
		/// </summary>
		public void TerminateCommunityEvent()
		{
			if (mCommunityEventInfo != null)
			{
				DebugLog.Log("Community event " + mCommunityEventInfo.GetId() + " ended");
				mTerminatedEventIds.Add(mCommunityEventInfo.GetId());
			}
			mCommunityEventInfo = null;
			mSavedInfoJson = null;
		}

		/// <summary>
		/// Sends inCount sink items (0 only asks) to the server; its answer of the player's standing
		/// and the community's total is kept and saved, then inOnDone is called.
		/// </summary>
		public void SendContribution(int inCount, CSelector inOnDone)
		{
			SCCommunityEventInfo aInfo = GetCommunityEventInfo();
			Dictionary<string, object> aRequest = new Dictionary<string, object>();
			aRequest["evt_id"] = aInfo.GetId();
			aRequest["player_id"] = SCUtilities.GetAndroidID();
			aRequest["name"] = SCUserDetailsManager.Instance.GetRestaurantName();
			aRequest["count"] = inCount;
			SCNetworkInterface.Instance().PostRequest(aRequest, SC_MESSAGE_TYPE.SCM_COMMUNITY_EVENT_CONTRIBUTE, this, null, (object inReply) => {
				Dictionary<string, object> aData = SCJsonValue.Get(inReply as Dictionary<string, object>, "message_data") as Dictionary<string, object>;
				if (mCommunityEventInfo == aInfo && aData != null)
				{
					aInfo.LoadFromJson(aData);
					SCUserStateManager.Instance.SaveUserStateForPlayer(false);
				}
				if (inOnDone != null)
				{
					inOnDone();
				}
			}, null);
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mSavedInfoJson = SCJsonValue.Get(inJsonValue, "info") as Dictionary<string, object>;
			mTerminatedEventIds = SCJsonValue.GetUIntList(inJsonValue, "ended").ConvertAll(aId => (int)aId);
			mCommunityEventInfo = null;
		}

		public Dictionary<string, object> ToJson()
		{
			return new Dictionary<string, object> { { "info", (mCommunityEventInfo != null) ? mCommunityEventInfo.ToJson() : mSavedInfoJson }, { "ended", mTerminatedEventIds } };
		}
	}
}
