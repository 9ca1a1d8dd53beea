using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The game scene: the restaurant's terrain with its placed objects.
	/// </summary>
	public partial class SCTileMapScene : MonoBehaviour
	{
		private bool mIsGameLoadingCompleted;

		public bool IsGameLoadingCompleted()
		{
			return mIsGameLoadingCompleted;
		}

		/// <summary>
		/// Called once the config has been read: the game is loaded, and the terrain's video-ad TV
		/// is placed or removed now that it can be.
		/// </summary>
		public void GameConfiLoadingCompleted()
		{
			mIsGameLoadingCompleted = true;
			DebugLog.Log("Game loading completed");
			SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain();
		}
	}
}
