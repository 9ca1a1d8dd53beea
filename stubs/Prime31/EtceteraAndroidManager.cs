// Stand-in for the Prime31 Etcetera Android plugin's manager: receives the answer to a native alert and raises its events.
using System;
using UnityEngine;

namespace Prime31
{
	public class EtceteraAndroidManager : MonoBehaviour
	{
		public static event Action<string> alertButtonClickedEvent;
		public static event Action alertCancelledEvent;

		static EtceteraAndroidManager sInstance = null;

		internal static EtceteraAndroidManager EnsureExists()
		{
			if(sInstance == null)
			{
				GameObject managerObject = new GameObject("EtceteraAndroidManager");
				sInstance = managerObject.AddComponent<EtceteraAndroidManager>();
				DontDestroyOnLoad(managerObject);
			}
			return sInstance;
		}

		void Awake()
		{
			sInstance = this;
		}

		void OnDestroy()
		{
			if(sInstance == this)
			{
				sInstance = null;
			}
		}

		// Native message: a button of the alert was pressed; carries the button's text.
		public void alertButtonClicked(string inButtonText)
		{
			if(EtceteraAndroid.PendingAlert == null || Array.IndexOf(EtceteraAndroid.mPendingButtons, inButtonText) < 0)
			{
				Debug.Log("EtceteraAndroidManager: no alert button \"" + inButtonText + "\" on screen");
				return;
			}
			EtceteraAndroid.DismissAlert();
			if(alertButtonClickedEvent != null)
			{
				alertButtonClickedEvent(inButtonText);
			}
		}

		// Native message: the alert was dismissed without a button (back key or a touch outside).
		public void alertCancelled(string inEmpty = "")
		{
			if(EtceteraAndroid.PendingAlert == null)
			{
				Debug.Log("EtceteraAndroidManager: no alert on screen to cancel");
				return;
			}
			EtceteraAndroid.DismissAlert();
			if(alertCancelledEvent != null)
			{
				alertCancelledEvent();
			}
		}
	}
}
