/*
 * A single manager is created on the first call to Instance. InitializeBranch hands
 * BranchSessionDidStart to the Branch session, and that callback may write a referrer id into
 * PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Referral links: starts the Branch session once and keeps the id of the player whose link
	/// first brought this player in.
	/// </summary>
	public partial class SCReferralLinkManager
	{
		private const string kReferrerKey = "referrer_id";

		private static SCReferralLinkManager sInstance = null;

		private bool mIsBranchInitialized = false;

		public static SCReferralLinkManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SCReferralLinkManager();
			}
			return sInstance;
		}

		public void InitializeBranch()
		{
			if(!mIsBranchInitialized)
			{
				// The flag is set before the session starts, so repeated calls start it only once,
				// even if that session then fails.
				mIsBranchInitialized = true;
				Branch.initSession(BranchSessionDidStart);
			}
		}

		private void BranchSessionDidStart(Dictionary<string, object> inParameters, string inError)
		{
			if(!string.IsNullOrEmpty(inError) || inParameters == null)
			{
				DebugLog.Log("Branch session failed: " + inError);
				return;
			}
			object aClicked = null;
			object aReferrer = null;
			// A referrer is saved only when a clicked link carries one and no referrer is stored
			// yet, so the first one is kept.
			if(inParameters.TryGetValue("+clicked_branch_link", out aClicked) && Convert.ToBoolean(aClicked)
				&& inParameters.TryGetValue("referrer", out aReferrer) && !PlayerPrefs.HasKey(kReferrerKey))
			{
				PlayerPrefs.SetString(kReferrerKey, Convert.ToString(aReferrer));
				DebugLog.Log("Referred by " + aReferrer);
			}
		}
	}
}
