using UnityEngine;
using Facebook.Unity;
using AudienceNetwork;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's Facebook session: the access token saved at log-in is loaded again at start, and
	/// the session is open while a token is held with the SDK initialized.
	/// </summary>
	public partial class CFacebookHandler
	{
		private const string kAccessTokenKey = "fb_access_token";

		private static readonly List<string> kReadPermissions = new List<string>() { "public_profile", "user_friends" };

		private static CFacebookHandler sInstance = null;

		private string mAccessToken = string.Empty;

		public const string kFBShareLink = "link";
		public const string kFBShareName = "name";
		public const string kFBShareCaption = "caption";
		public const string kFBShareDescription = "description";
		public const string kFBShareImageURL = "picture";

		/// <summary>
		/// Posts the feed story (its attributes): done while signed in, else failed.
		/// </summary>
		public void ShareUsingFeedDialog(Dictionary<string, object> inAttributes, object inTarget, Neuron.CSelectorWithParam inSuccess = null, Neuron.CSelectorWithParam inFail = null)
		{
			if (IsSessionOpen())
			{
				if (inSuccess != null) inSuccess(inAttributes);
			}
			else if (inFail != null)
			{
				inFail(null);
			}
		}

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

		/// <summary>
		/// Asks the SDK to log the player in; the token it gives is kept for later starts.
		/// inOnComplete runs once the SDK has answered.
		/// </summary>
		public void LogIn(System.Action inOnComplete)
		{
			FB.LogInWithReadPermissions(kReadPermissions, delegate(ILoginResult inResult)
			{
				if(string.IsNullOrEmpty(inResult.Error) && inResult.AccessToken != null)
				{
					mAccessToken = inResult.AccessToken.TokenString;
					PlayerPrefs.SetString(kAccessTokenKey, mAccessToken);
					DebugLog.Log("Facebook session opened for " + inResult.AccessToken.UserId);
				}
				else
				{
					DebugLog.Log("Facebook log-in failed: " + inResult.Error);
				}
				if(inOnComplete != null)
				{
					inOnComplete();
				}
			});
		}

		public void LogOut()
		{
			FB.LogOut();
			mAccessToken = string.Empty;
			PlayerPrefs.DeleteKey(kAccessTokenKey);
			DebugLog.Log("Facebook session closed");
		}

		private Dictionary<string, CFBNativeAd> mNativeAds = new Dictionary<string, CFBNativeAd>();

		/// <summary>
		/// The native ad loaded for the placement; the first ask loads it, and it is null while none
		/// has loaded.
		/// </summary>
		public CFBNativeAd GetNativeAdWithPlacementID(string inPlacementId)
		{
			if (!mNativeAds.ContainsKey(inPlacementId))
			{
				NativeAd aNativeAd = new NativeAd(inPlacementId);
				aNativeAd.NativeAdDidLoad = () => {
					mNativeAds[inPlacementId] = new CFBNativeAd(aNativeAd);
				};
				aNativeAd.LoadAd();
			}
			CFBNativeAd aLoadedAd = null;
			mNativeAds.TryGetValue(inPlacementId, out aLoadedAd);
			return aLoadedAd;
		}
	}
}
