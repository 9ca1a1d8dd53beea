// Stand-in for the SegTar segment-targeting SDK: the conversions, the game language and user events reported to
// it; Init succeeds at once and reports it to OnSDKInitalizationComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SegTar
{
	public class SegTarEventsManager : STEAutoSingletonManager<SegTarEventsManager>
	{
		public void SegtarConverted(int inPseudoEventId)
		{
			Debug.Log("SegTar: pseudo event " + inPseudoEventId + " converted");
		}

		public void SetGameLanguage(string inLanguage)
		{
			Debug.Log("SegTar: game language " + inLanguage);
		}

		public static event Action<bool> OnSDKInitalizationComplete;

		public void EnableServer(int inServer)
		{
			Debug.Log("SegTar: server " + inServer);
		}

		public void EnableDebugLogs(bool inEnable)
		{
			Debug.Log("SegTar: debug logs " + inEnable);
		}

		public void Init(string inAppId, string inSecretKey)
		{
			Debug.Log("SegTar: initialized for " + inAppId);
			if(OnSDKInitalizationComplete != null)
			{
				OnSDKInitalizationComplete(true);
			}
		}

		public void SendUserEvent(STEUserEvent inEvent)
		{
			List<string> aDetails = new List<string>();
			foreach(KeyValuePair<string, object> aDetail in inEvent.details)
			{
				aDetails.Add(aDetail.Key + "=" + aDetail.Value);
			}
			Debug.Log("SegTar: user event " + inEvent.gcID + " " + string.Join(", ", aDetails));
		}
	}
}
