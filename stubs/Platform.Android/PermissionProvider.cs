// Stand-in for the game's native Android runtime-permission plugin: the storage request answers, on the next frame, what the host was started with.
using System;
using UnityEngine;

namespace Platform.Android
{
	public enum ePermisionState
	{
		ePermisionState_granted,
		ePermisionState_denied,
		ePermisionState_deniedDontAskAgain
	}

	public class PermissionProvider : MonoBehaviour
	{
		// The player's answer to the system permission dialog (the host sets it from --permission).
		public static ePermisionState HostAnswer = ePermisionState.ePermisionState_granted;

		Action<ePermisionState> mStorageCallback = null;
		int mRequestFrame = 0;

		public void VerifyStorage(Action<ePermisionState> callback)
		{
			mStorageCallback = callback;
			mRequestFrame = Time.frameCount;
			Debug.Log("PermissionProvider: storage permission requested");
		}

		void Update()
		{
			if(mStorageCallback != null && Time.frameCount > mRequestFrame)
			{
				Action<ePermisionState> callback = mStorageCallback;
				mStorageCallback = null;
				Debug.Log("PermissionProvider: storage permission " + HostAnswer);
				callback(HostAnswer);
			}
		}
	}
}
