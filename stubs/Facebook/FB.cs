// Stand-in for the Facebook Unity SDK: initialization, app activation, the launch's app link and log-in.
using System.Collections.Generic;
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
			Debug.Log("FB: app activated");
		}

		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
		{
			if(callback != null)
			{
				callback(new AppLinkResult(LaunchAppLink ?? string.Empty));
			}
		}

		/// <summary>
		/// The log-in answers on the next frame, as the SDK's own dialog would: the local player,
		/// or an error before Init.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			EngineLoop.RunNextFrame(delegate
			{
				LoginResult result = new LoginResult();
				if(!sIsInitialized)
				{
					result.Error = "FB.Init has not been called";
				}
				else
				{
					result.AccessToken = new AccessToken("local_token_" + EngineLoop.Now.Ticks, "local_player");
				}
				Debug.Log("FB: log-in " + (result.Error ?? "as " + result.AccessToken.UserId));
				if(callback != null)
				{
					callback(result);
				}
			});
		}

		public static void LogOut()
		{
			Debug.Log("FB: logged out");
		}
	}

	public class AccessToken
	{
		public string TokenString { get; private set; }
		public string UserId { get; private set; }

		public AccessToken(string tokenString, string userId)
		{
			TokenString = tokenString;
			UserId = userId;
		}
	}

	public interface ILoginResult
	{
		AccessToken AccessToken { get; }
		string Error { get; }
	}

	class LoginResult : ILoginResult
	{
		public AccessToken AccessToken { get; set; }
		public string Error { get; set; }
	}
}
