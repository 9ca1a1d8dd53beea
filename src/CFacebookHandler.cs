using UnityEngine;
using Facebook.Unity;

namespace StarChef
{
	/// <summary>
	/// The player's Facebook session: the access token saved at log-in is loaded again at start, and
	/// the session is open while a token is held with the SDK initialized.
	/// </summary>
	public partial class CFacebookHandler
	{
		private const string kAccessTokenKey = "fb_access_token";

		private static CFacebookHandler sInstance = null;

		private string mAccessToken = string.Empty;

		public static CFacebookHandler SharedManager()
		{
			if(sInstance == null)
			{
				sInstance = new CFacebookHandler();
			}
			return sInstance;
		}

		public void LoadExistingToken()
		{
			mAccessToken = PlayerPrefs.GetString(kAccessTokenKey, string.Empty);
			DebugLog.Log("Facebook session " + (IsSessionOpen() ? "restored" : "closed"));
		}

		public bool IsSessionOpen()
		{
			return FB.IsInitialized && !string.IsNullOrEmpty(mAccessToken);
		}
	}
}
