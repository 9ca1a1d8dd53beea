using System.Collections.Generic;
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

		/// <summary>
		/// A new object of the entity is placed on the terrain (inIsNew: bought or given now).
		/// </summary>
		public void AddNewGameObject(SCGameEntityTypes inEntityType, uint inEntityID, bool inIsNew)
		{
			SCGameObject aGameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(new Neuron.CPoint(0f, 0f), inEntityType, inEntityID, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
			if (aGameObject != null)
			{
				aGameObject.Release();
			}
		}

		public static SCUserInterfaceManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SCUserInterfaceManager();
			}
			return sInstance;
		}

		// What the screens keep between openings (their selections), by screen name.
		private Dictionary<string, Dictionary<string, object>> mSaveStates = new Dictionary<string, Dictionary<string, object>>();

		public Dictionary<string, object> GetSaveState(string inSceneName)
		{
			Dictionary<string, object> aState;
			return mSaveStates.TryGetValue(inSceneName, out aState) ? aState : null;
		}

		public void SaveState(string inSceneName, Dictionary<string, object> inState)
		{
			mSaveStates[inSceneName] = inState;
		}

		/// <summary>
		/// Opens the storage object inObjectID (inCanUpgrade: with its upgrade offer); no storage
		/// screen is joined yet, so it is only logged.
		/// </summary>
		public void ShowStorageUIWithID(uint inObjectID, bool inCanUpgrade)
		{
			DebugLog.Log(string.Format("Storage {0} opened (upgrade {1})", inObjectID, inCanUpgrade));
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
