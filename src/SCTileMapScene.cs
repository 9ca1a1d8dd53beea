using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The game scene: the restaurant's terrain with its placed objects.
	/// </summary>
	public partial class SCTileMapScene : MonoBehaviour
	{
		private const string kUserInterfacePrefabPath = "Prefabs/SCUserInterfaceScene";

		private bool mIsGameLoadingCompleted;

		// The name on the restaurant's board.
		public Text mRestaurantNameBoard;

		/// <summary>
		/// After a level up: what the new level brings to the restaurant, such as the video-ad TV,
		/// is placed.
		/// </summary>
		public void UpdateGameSceneOnEnteringNewLevel()
		{
			DebugLog.Log("Restaurant at level " + SCUserDetailsManager.Instance.GetCurrentLevelNumber());
			SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain();
		}

		public bool IsGameLoadingCompleted()
		{
			return mIsGameLoadingCompleted;
		}

		/// <summary>
		/// Called once the config has been read: the game is loaded, the terrain's video-ad TV is
		/// placed or removed now that it can be, and the HUD comes up over the restaurant (once).
		/// </summary>
		public void GameConfiLoadingCompleted()
		{
			mIsGameLoadingCompleted = true;
			DebugLog.Log("Game loading completed");
			SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain();
			SCGameObjectManager.Instance.ShowRestaurentNameInBoard(false);
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() == null)
			{
				Instantiate(Resources.Load<GameObject>(kUserInterfacePrefabPath), transform.parent);
			}
			CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageCompleted);
		}
	}
}
