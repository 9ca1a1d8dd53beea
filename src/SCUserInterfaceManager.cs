using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Finds the HUD and the game scene that are up now.
	/// </summary>
	public partial class SCUserInterfaceManager
	{
		private static SCUserInterfaceManager sInstance = null;

		private SCUserInterfaceScene mUserInterfaceScene = null;
		private SCTileMapScene mGameScene = null;

		public static SCUserInterfaceManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SCUserInterfaceManager();
			}
			return sInstance;
		}

		/// <summary>
		/// The HUD; null while none is up.
		/// </summary>
		public SCUserInterfaceScene GetUserInterfaceScene()
		{
			if(mUserInterfaceScene == null)
			{
				mUserInterfaceScene = Object.FindObjectOfType<SCUserInterfaceScene>();
			}
			return mUserInterfaceScene;
		}

		/// <summary>
		/// The restaurant's terrain scene; null while none is up.
		/// </summary>
		public SCTileMapScene GetGameScene()
		{
			if(mGameScene == null)
			{
				mGameScene = Object.FindObjectOfType<SCTileMapScene>();
			}
			return mGameScene;
		}
	}
}
