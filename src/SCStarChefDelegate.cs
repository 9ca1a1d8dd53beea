using System;
using Facebook.Unity;

namespace StarChef
{
	/// <summary>
	/// The application's delegate: acts on the link the app was opened with, and tells the player
	/// when the game's config could not be loaded.
	/// </summary>
	public partial class SCStarChefDelegate
	{
		// The loading error alerts: the first failure, and a failure again after retrying.
		public const int kLoadingErrorAlertId = 221;
		public const int kLoadingErrorAgainAlertId = 222;

		private static SCStarChefDelegate sInstance = null;

		public static SCStarChefDelegate Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SCStarChefDelegate();
			}
			return sInstance;
		}

		/// <summary>
		/// A Facebook app link carrying fb_reward=N claims that reward; a value of 0 claims nothing.
		/// </summary>
		public void deepLinkActions()
		{
			FB.GetAppLink(delegate(IAppLinkResult inResult)
			{
				if(string.IsNullOrEmpty(inResult.Url))
				{
					return;
				}
				foreach(string aParameter in new Uri(inResult.Url).Query.TrimStart('?').Split('&'))
				{
					if(aParameter.StartsWith("fb_reward="))
					{
						SCFacebookHandler.Instance.ClaimFBReward(Uri.UnescapeDataString(aParameter.Substring("fb_reward=".Length)));
					}
				}
			});
		}

		/// <summary>
		/// A native alert saying the game's config could not be loaded (inAlertId: 221 the first time,
		/// 222 after a retry); its button loads the config again.
		/// </summary>
		public void ShowLoadingErrorAlert(int inAlertId)
		{
			string aTitle = CLocalizationManager.Instance().GetLocalizedStringForKey("LOADING_ERROR", "Loading failed");
			string aMessage = CLocalizationManager.Instance().GetLocalizedStringForKey("LOADING_ERROR_DESCRIPTION", "The game data could not be loaded.");
			string aRetry = CLocalizationManager.Instance().GetLocalizedStringForKey("RETRY", "Retry");
			SCUtilities.ShowAlertDialogForStringOKCancel(aTitle, aMessage + " (" + inAlertId + ")", inAlertId, aRetry, string.Empty);
		}
	}
}
