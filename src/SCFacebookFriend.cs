namespace StarChef
{
	/// <summary>
	/// The player's social-network friends and the log-in that brings them.
	/// </summary>
	public partial class SCFacebookFriend
	{
		private static readonly SCFacebookFriend instance = new SCFacebookFriend();

		public static SCFacebookFriend Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The log-in finishes later; an open Settings dialog then refreshes its labels and an open
		/// log-in invitation closes.
		/// </summary>
		public void LoginToFacebook()
		{
			CFacebookHandler.SharedManager().LogIn(delegate()
			{
				SettingsScene aSettingsScene = SceneHandler.Instance().GetDialogScene<SettingsScene>((int)eDialogID.eDialogID_Settings);
				if(aSettingsScene != null)
				{
					aSettingsScene.FacebookLoginDidComplete();
				}
				FacebookLoginAlertDialog aLoginAlert = SceneHandler.Instance().GetDialogScene<FacebookLoginAlertDialog>((int)eDialogID.eDialogID_SocialLoginReminder);
				if(aLoginAlert != null)
				{
					aLoginAlert.FacebookLoginDidComplete();
				}
			});
		}

		/// <summary>
		/// Friends come with the log-in, so adding one logs in first.
		/// </summary>
		public void AddFacebookFriend()
		{
			LoginToFacebook();
		}
	}
}
