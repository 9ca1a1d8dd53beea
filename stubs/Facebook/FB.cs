// Stand-in for the Facebook Unity SDK: initialization, app activation and the launch's app link.
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result);

	public static partial class FB
	{
		// The deep link the app was opened with; null for a plain launch.
		public static string LaunchAppLink = null;
		public static int ActivateAppCount = 0;

		static bool sIsInitialized = false;

		public static bool IsInitialized
		{
			get { return sIsInitialized; }
		}

		// No SDK dialog is ever drawn over the game, so onHideUnity is never needed.
		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			sIsInitialized = true;
			Debug.Log("FB: initialized");
			if(onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void ActivateApp()
		{
			if(!sIsInitialized)
			{
				Debug.Log("FB: ActivateApp before Init is ignored");
				return;
			}
			ActivateAppCount++;
			Debug.Log("FB: app activated");
		}

		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
		{
			if(callback != null)
			{
				callback(new AppLinkResult(LaunchAppLink ?? string.Empty));
			}
		}
	}
}
