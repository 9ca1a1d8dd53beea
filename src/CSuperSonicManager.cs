using System.Collections;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The SuperSonic rewarded-video network. Its video loads at once and is available; a shown
	/// video plays for a frame, reports itself watched (the video end reward) and closed, and the
	/// next one loads at once.
	/// </summary>
	public partial class CSuperSonicManager : MonoBehaviour
	{
		private static CSuperSonicManager sInstance;

		private bool mIsVideoAvailable;

		public static CSuperSonicManager Instance()
		{
			if (sInstance == null)
			{
				GameObject aObject = new GameObject("CSuperSonicManager");
				DontDestroyOnLoad(aObject);
				sInstance = aObject.AddComponent<CSuperSonicManager>();
				sInstance.OnVideoAvailabilityChanged(true);
			}
			return sInstance;
		}

		/// <summary>
		/// The availability last reported by the network.
		/// </summary>
		public bool isSuperSonicVideoAvaialbityChanged()
		{
			return mIsVideoAvailable;
		}

		public void showSuperSonicVideoAd(string inPlacementName)
		{
			if (!mIsVideoAvailable)
			{
				DebugLog.Log("SuperSonic video not available for " + inPlacementName);
				return;
			}
			OnVideoAvailabilityChanged(false);
			StartCoroutine(PlayVideo(inPlacementName));
		}

		private IEnumerator PlayVideo(string inPlacementName)
		{
			DebugLog.Log("SuperSonic video started: " + inPlacementName);
			SCUtilities.mDelayedBackSwitch = true;
			yield return null;

			// Watched to the end: the reward dialog reads the placement the manager recorded.
			SCUserInterfaceScene aUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if (aUserInterfaceScene != null)
			{
				aUserInterfaceScene.ShowVideoAdEndDialog((int)SCVideoAdType.SCVideoAdTypeSuperSonic, true);
			}

			// Closed: the next video loads at once and the terrain TV follows the caps.
			SCUtilities.mDelayedBackSwitch = false;
			OnVideoAvailabilityChanged(true);
			SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain();
		}

		private void OnVideoAvailabilityChanged(bool inIsAvailable)
		{
			mIsVideoAvailable = inIsAvailable;
			DebugLog.Log("SuperSonic video available: " + inIsAvailable);
		}
	}
}
