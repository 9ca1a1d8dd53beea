using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Opens scenes and dialogs from their prefabs by name and finds an open one by its id.
	/// </summary>
	public partial class SceneHandler
	{
		private const string kDialogPrefabPath = "Prefabs/Dialogs/";

		private static SceneHandler sInstance = null;

		private Dictionary<int, DialogScene> mDialogScenes = new Dictionary<int, DialogScene>();

		/// <summary>
		/// Forgets the dialog with this id, so the next ShowDialogScene of it makes a new one.
		/// </summary>
		public void CloseDialogScene(int inDialogId)
		{
			mDialogScenes.Remove(inDialogId);
		}

		public static SceneHandler Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SceneHandler();
			}
			return sInstance;
		}

		/// <summary>
		/// The collection dialog with id inDialogId over the HUD lists inRewards (entity id,
		/// amount), added to any it lists already, and credits them when it closes. inDialogType is
		/// its layer over the other dialogs, which matters only on screen.
		/// </summary>
		public void ShowEntityCollectionDialog(List<KeyValuePair<int, int>> inRewards, int inDialogId, int inDialogType)
		{
			EntityCollectionDialog aDialog = (EntityCollectionDialog)ShowDialogScene("EntityCollectionDialog", inDialogId, SCUserInterfaceManager.Instance().GetUserInterfaceScene().transform, false);
			aDialog.AddRewards(inRewards);
			aDialog.ShowDialog();
		}

		/// <summary>
		/// The open dialog or scene with this id, when it is a T; null when none is open.
		/// </summary>
		public T GetDialogScene<T>(int inDialogId) where T : DialogScene
		{
			DialogScene aDialogScene = null;
			if(mDialogScenes.TryGetValue(inDialogId, out aDialogScene) && aDialogScene != null)
			{
				return aDialogScene as T;
			}
			return null;
		}

		/// <summary>
		/// Shows the dialog with this id under inParent, loading its prefab by name when it is not
		/// open yet. A new stacked dialog is set up and shown, joining the dialog stack (the back key
		/// closes it); others, such as the order view, and a dialog already open are only shown. A
		/// prefab whose script is not in the game gives a plain dialog of that name.
		/// </summary>
		public DialogScene ShowDialogScene(string inPrefabName, int inDialogId, Transform inParent, bool inIsStacked)
		{
			DialogScene aDialogScene = GetDialogScene<DialogScene>(inDialogId);
			bool aIsNew = (aDialogScene == null);
			if(aIsNew)
			{
				GameObject aPrefab = Resources.Load<GameObject>(kDialogPrefabPath + inPrefabName);
				GameObject aDialogObject = (aPrefab != null) ? Object.Instantiate(aPrefab, inParent) : new GameObject(inPrefabName);
				aDialogObject.transform.SetParent(inParent, false);
				aDialogScene = aDialogObject.GetComponent<DialogScene>();
				if(aDialogScene == null)
				{
					aDialogScene = aDialogObject.AddComponent<DialogScene>();
				}
				aDialogScene.mDialogId = inDialogId;
				mDialogScenes[inDialogId] = aDialogScene;
			}
			if(inIsStacked && aIsNew)
			{
				aDialogScene.ShowDialog();
			}
			else
			{
				aDialogScene.gameObject.SetActive(true);
			}
			DebugLog.Log("Showing " + inPrefabName);
			return aDialogScene;
		}

		/// <summary>
		/// The HUD.
		/// </summary>
		public SCUserInterfaceScene mUserInterfaceScene
		{
			get { return SCUserInterfaceManager.Instance().GetUserInterfaceScene(); }
		}

		/// <summary>
		/// The community truck's event dialog is open and shown.
		/// </summary>
		public bool IsCommunityEventDialogVisible()
		{
			CommunityEventDialog aDialog = GetDialogScene<CommunityEventDialog>((int)eDialogID.eDialogID_CommunityEvent);
			return aDialog != null && aDialog.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// The scenes found by name rather than by dialog id; each is shown under its dialog id.
		/// </summary>
		public enum GameScene
		{
			eCateringOrderScene = (int)eDialogID.eDialogID_CateringOrderScene,
		}

		public DialogScene GetDialogScene(GameScene inScene)
		{
			return GetDialogScene<DialogScene>((int)inScene);
		}
	}
}
