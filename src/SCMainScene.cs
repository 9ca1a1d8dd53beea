using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The game's main scene: the scene component on the object that holds the restaurant's
	/// screens; ads register with its object. It loads the game: the config digests are checked
	/// with the server, then the config is loaded, while the loading text shows how far it got.
	/// </summary>
	public partial class SCMainScene : Neuron.CScene
	{
		public SCTileMapScene mTileMapScene;
		public Text mLoadingText;

		public SCTileMapScene GetTileMapScene()
		{
			return mTileMapScene;
		}

		void Start()
		{
			SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageCheckConfig);
			SCNetworkInterface.Instance().PostRequest(new Dictionary<string, object>(), SC_MESSAGE_TYPE.SCM_CONFIG_CHECKSUM, this, null, ConfigCheckDidComplete, ConfigCheckDidFail);
		}

		/// <summary>
		/// Shows "Loading N%" for the stage; the text goes once loading is completed.
		/// </summary>
		public void SetLoadingStage(SCGameLoadingStage inStage)
		{
			DebugLog.Log("Loading stage " + inStage);
			int aPercent = (int)inStage * 100 / (int)SCGameLoadingStage.eSCGameLoadingStageCompleted;
			mLoadingText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("LOADING", "Loading") + " " + aPercent + "%";
			mLoadingText.gameObject.SetActive(inStage != SCGameLoadingStage.eSCGameLoadingStageCompleted);
		}

		/// <summary>
		/// The server's digests mark the configs that differ from the files here; loading asks for those.
		/// </summary>
		public void ConfigCheckDidComplete(object inObject)
		{
			Dictionary<string, object> aMessageData = ((Dictionary<string, object>)inObject)["message_data"] as Dictionary<string, object>;
			SCGameConfigManager.Instance().CheckIntegrirty(aMessageData["checksum"] as Dictionary<string, object>);
			SCGameConfigManager.Instance().LoadGameConfig();
		}

		public void ConfigCheckDidFail(object inObject)
		{
			SCGameConfigManager.Instance().LoadGameConfig();
		}

		/// <summary>
		/// The short intro shown while another restaurant loads.
		/// </summary>
		public void LoadTempIntroScene()
		{
			DebugLog.Log("Loading the visit intro");
		}
	}
}
