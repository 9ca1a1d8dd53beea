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
		/// The shops check their limits and locks; switched off, anything can be bought.
		/// </summary>
		public static bool ShouldCheck = true;

		// How long the shops' bottom panel takes to move in or out, in seconds.
		public const float kUIBottomPanelMoveUpDownSpeed = 0.3f;

		/// <summary>
		/// A new object of the entity is placed on the terrain (inIsNew: bought or given now). A new
		/// appliance is delivered once its build time has passed; a cook works at its station.
		/// </summary>
		public void AddNewGameObject(SCGameEntityTypes inEntityType, uint inEntityID, bool inIsNew = false)
		{
			SCGameObject aGameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(new Neuron.CPoint(0f, 0f), inEntityType, inEntityID, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
			if (aGameObject != null)
			{
				SCGameEntity aEntity = aGameObject.GetGameEntityRef();
				if (aGameObject is SCCookingStationObject && aEntity.GetBuildTime() > 0)
				{
					aGameObject.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());
				}
				else if (aEntity is SCCharacterEntity && aEntity.GetAssociatedItems().Count > 0)
				{
					foreach (SCGameObject aStation in SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)aEntity.GetAssociatedItems()[0].mItemID))
					{
						((SCCookingStationObject)aStation).SetAssociatedChef(aGameObject);
					}
				}
				aGameObject.Release();
				SCUserDetailsManager.Instance.CheckForStarGoal();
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

		public Neuron.CSize GetUIScreenSize()
		{
			return new Neuron.CSize(Screen.width, Screen.height);
		}

		/// <summary>
		/// The screen of a special object on the terrain, by its kind.
		/// </summary>
		public void ShowSpecialObjectOfType(uint inSubType, uint inObjectID)
		{
			if (inSubType == (uint)SCSpecialObjectTypes.eSCSpecialObjectTypeWineCounter)
			{
				GetUserInterfaceScene().ShowWineCounterUIScene((int)inObjectID);
			}
			else if (inSubType == (uint)SCSpecialObjectTypes.eSCSpecialObjectTypeCallBooth)
			{
				GetUserInterfaceScene().ShowOrderNowScene();
			}
		}
	}
}
