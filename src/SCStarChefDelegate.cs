using System;
using Facebook.Unity;

namespace StarChef
{
	/// <summary>
	/// The application's delegate: acts on the link the app was opened with.
	/// </summary>
	public partial class SCStarChefDelegate
	{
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
			FB.GetAppLink((IAppLinkResult result) => {
				if(string.IsNullOrEmpty(result.Url))
				{
					return;
				}
				foreach(string aParameter in new Uri(result.Url).Query.TrimStart('?').Split('&'))
				{
					if(aParameter.StartsWith("fb_reward=") && aParameter.Length > "fb_reward=".Length && aParameter != "fb_reward=0")
					{
						SCFacebookHandler.Instance.ClaimFBReward(Uri.UnescapeDataString(aParameter.Substring("fb_reward=".Length)));
					}
				}
			});
		}
	}
}
