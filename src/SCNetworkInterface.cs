using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Sends the game's messages to the game server. A request posted in one frame goes out on the
	/// next, where its reply is handed to complete, or the request to fail when no reply came.
	/// Priority requests go out ahead of the others waiting.
	/// </summary>
	public partial class SCNetworkInterface : MonoBehaviour
	{
		private class SCRequest
		{
			public Dictionary<string, object> mData;
			public SC_MESSAGE_TYPE mMessageType;
			public object mTarget;
			public Action<object> mComplete;
			public Action<object> mFail;
			public bool mIsPriority;
		}

		private static SCNetworkInterface sInstance = null;

		private List<SCRequest> mPendingRequests = new List<SCRequest>();

		// Whether the last message sent got its reply.
		private bool mIsServerReachable = true;

		public static SCNetworkInterface Instance()
		{
			if(sInstance == null)
			{
				GameObject networkObject = new GameObject("SCNetworkInterface");
				networkObject.transform.parent = InterfaceUtility.GetInterfaceUtilityParent().transform;
				sInstance = networkObject.AddComponent<SCNetworkInterface>();
			}
			return sInstance;
		}

		public bool IsConnectedToNetwork()
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}

		/// <summary>
		/// False while there is no network, or when the last message sent went unanswered.
		/// </summary>
		public bool IsServerReachable()
		{
			return IsConnectedToNetwork() && mIsServerReachable;
		}

		public void PostRequest(Dictionary<string, object> inData, SC_MESSAGE_TYPE inMessageType, object inTarget, Action<object> inStart, Action<object> inComplete, Action<object> inFail, bool inIsPriority = false)
		{
			if(inStart != null)
			{
				inStart(inData);
			}
			SCRequest aRequest = new SCRequest();
			aRequest.mData = inData;
			aRequest.mMessageType = inMessageType;
			aRequest.mTarget = inTarget;
			aRequest.mComplete = inComplete;
			aRequest.mFail = inFail;
			aRequest.mIsPriority = inIsPriority;
			int aIndex = mPendingRequests.Count;
			if(inIsPriority)
			{
				aIndex = mPendingRequests.FindIndex(r => !r.mIsPriority);
				if(aIndex < 0)
				{
					aIndex = mPendingRequests.Count;
				}
			}
			mPendingRequests.Insert(aIndex, aRequest);
		}

		void Update()
		{
			if(mPendingRequests.Count == 0)
			{
				return;
			}
			SCRequest[] aRequests = mPendingRequests.ToArray();
			mPendingRequests.Clear();
			foreach(SCRequest aRequest in aRequests)
			{
				Dictionary<string, object> aReply = Server.GameServer.Post((int)aRequest.mMessageType, aRequest.mData);
				DebugLog.Log("Server " + aRequest.mMessageType + ": " + (aReply != null ? "replied" : "no reply"));
				mIsServerReachable = (aReply != null);
				// A caller destroyed while waiting gets no callback.
				if(aRequest.mTarget is UnityEngine.Object && (UnityEngine.Object)aRequest.mTarget == null)
				{
					continue;
				}
				if(aReply != null)
				{
					if(aRequest.mComplete != null)
					{
						aRequest.mComplete(aReply);
					}
				}
				else if(aRequest.mFail != null)
				{
					aRequest.mFail(aRequest.mData);
				}
			}
		}
	}
}
