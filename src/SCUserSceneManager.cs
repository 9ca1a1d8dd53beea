namespace StarChef
{
	/// <summary>
	/// Knows whose restaurant is on screen. The game starts in the player's own.
	/// </summary>
	public class SCUserSceneManager
	{
		private static SCUserSceneManager sInstance = null;

		private eSCUserScene mCurrentUserScene = eSCUserScene.eSCUserSceneMainInGameUserKitchen;

		public static SCUserSceneManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCUserSceneManager();
			}
			return sInstance;
		}

		/// <summary>
		/// The user scene as the dialogs compare it: the player's own kitchen first.
		/// </summary>
		public enum UserSceneMode
		{
			eUserSceneModeKitchen,
		}

		public eSCUserScene GetCurrentUserScene()
		{
			return mCurrentUserScene;
		}

		public void SetCurrentUserScene(eSCUserScene inUserScene)
		{
			mCurrentUserScene = inUserScene;
		}
	}
}
