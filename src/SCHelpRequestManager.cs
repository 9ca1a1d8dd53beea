using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's help requests, one at most for a slot of a station, and the daily cap: the
	/// requests sent today against those allowed (the Facebook tiers by friends count).
	/// </summary>
	public class SCHelpRequestManager
	{
		private List<SCHelpRequest> mHelpRequests = new List<SCHelpRequest>();

		private int mTotalReqSent;

		private int mDayOfLastRequest = -1;

		private static readonly SCHelpRequestManager instance = new SCHelpRequestManager();

		public static SCHelpRequestManager Instance
		{
			get { return instance; }
		}

		public SCHelpRequest GetHelpRequestFor(uint inObjectID, int inSlotIndex)
		{
			return mHelpRequests.Find(aReq => aReq.mObjectID == inObjectID && aReq.mSlotIndex == inSlotIndex);
		}

		/// <summary>
		/// The slot's request for that recipe, such as a catering container's (the truck is the object).
		/// </summary>
		public SCHelpRequest GetHelpRequestFor(uint inObjectID, int inSlotIndex, int inRecipeId)
		{
			return mHelpRequests.Find(aReq => aReq.mObjectID == inObjectID && aReq.mSlotIndex == inSlotIndex && aReq.mRecipeId == inRecipeId);
		}

		public void ClearAnyHelpRequestFor(uint inObjectID, int inSlotIndex)
		{
			mHelpRequests.RemoveAll(aReq => aReq.mObjectID == inObjectID && aReq.mSlotIndex == inSlotIndex);
		}

		/// <summary>
		/// Sets the slot's request to inState; a new request counts against today's cap.
		/// </summary>
		public void DoHelpRequestFor(uint inObjectID, int inSlotIndex, SCHelpRequestState inState, int inCount, SCHelpRequestType inType)
		{
			SCHelpRequest aReq = GetHelpRequestFor(inObjectID, inSlotIndex);
			if (aReq == null)
			{
				aReq = new SCHelpRequest();
				aReq.mObjectID = inObjectID;
				aReq.mSlotIndex = inSlotIndex;
				aReq.mCount = inCount;
				aReq.mRequestType = inType;
				aReq.mRequestTime = SCGameTimeManager.Instance().GetCurrentTime();
				mHelpRequests.Add(aReq);
				GetTotalReqSent();
				mTotalReqSent++;
			}
			aReq.mRequestState = inState;
		}

		/// <summary>
		/// Requests sent today; a new day starts again from none.
		/// </summary>
		public int GetTotalReqSent()
		{
			int aToday = (int)(SCGameTimeManager.Instance().GetCurrentTime() / 86400.0);
			if (aToday != mDayOfLastRequest)
			{
				mDayOfLastRequest = aToday;
				mTotalReqSent = 0;
			}
			return mTotalReqSent;
		}

		public int GetMaxHelpRequestPerDay()
		{
			return SCGameVariablesConfigManager.Instance().GetFBHelpRequestsPerDay(SCFriendInfoManager.Instance.GetFBFriendInfos().Count);
		}

		public bool IsFBHelpRequestsAvailable()
		{
			return SCGameStateManager.Instance.IsFacebookEnabled();
		}

		/// <summary>
		/// Every tier is reached when no tier is left above the friends count.
		/// </summary>
		public bool IsAllFBHelpRequestsUnlocked()
		{
			return SCGameVariablesConfigManager.Instance().GetNextFBHelpRequestInfo(SCFriendInfoManager.Instance.GetFBFriendInfos().Count).Key <= 0;
		}
	}
}
