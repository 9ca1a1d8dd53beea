/*
 * Builds and runs a dialog reporting that a storage of one subtype (refrigerator, wooden cabinet
 * or pantry) is full. SetupStorageFullDialog must be called first: it rewires the buttons through
 * Initialize, records the subtype, chooses header, description, OK label and image, and sets which
 * buttons and texts are visible. The OK button then calls OpenStorage, which reuses the subtype
 * and upgrade flag stored during setup to open the storage UI for the first matching object. The
 * store button opens the chef store scene and closes the dialog, and the close button only closes
 * it.
 */
using Neuron;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace StarChef
{
	public class StorageFullDialog : DialogScene
	{
		/// <summary>
		/// Set in each matched subtype case during setup. It drives the OK label and visibility and
		/// is passed on to ShowStorageUIWithID. A subtype that matches no case keeps the value from
		/// an earlier setup.
		/// </summary>
		private bool mCanUpgradeStorage;

		/// <summary>
		/// Compared with SCStorageSubTypes values cast to int. A value matching none leaves header,
		/// description and image path empty and makes OpenStorage do nothing.
		/// </summary>
		private int mStorageSubType;

		public StorageFullDialogTags m_Tags;

		private void Initialize()
		{
			mStorageSubType = 0;
			
			// Each button's listeners are removed before adding, so calling setup again on the
			// same dialog leaves one handler per button. A missing tag or Button component just
			// skips that button.
			if (m_Tags.m_CloseControl != null && m_Tags.m_CloseControl.GetComponent<Button>() != null)
			{
				Button button = m_Tags.m_CloseControl.GetComponent<Button>();
				button.onClick.RemoveAllListeners();
				button.onClick.AddListener(() => CloseDialog());
			}
			
			if (m_Tags.m_OkControl != null && m_Tags.m_OkControl.GetComponent<Button>() != null)
			{
				Button button2 = m_Tags.m_OkControl.GetComponent<Button>();
				button2.onClick.RemoveAllListeners();
				button2.onClick.AddListener(() =>
				{
					// The storage UI is requested from the current subtype and upgrade flag before
					// the dialog is closed.
					OpenStorage();
					CloseDialog();
				});
			}
			
			if (m_Tags.m_StoreControl != null && m_Tags.m_StoreControl.GetComponent<Button>() != null)
			{
				Button button3 = m_Tags.m_StoreControl.GetComponent<Button>();
				button3.onClick.RemoveAllListeners();
				button3.onClick.AddListener(() =>
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefStoreScene(CGeometry.CPointMake(0f, 0f));
					CloseDialog();
				});
			}
		}

		public void SetupStorageFullDialog(int inStorageSubType)
		{
			Initialize();
			
			// Flags start false and texts empty, so anything a subtype case does not set stays
			// hidden or blank.
			bool showStoreButton = false;
			
			bool offerEmptying = false;
			
			string localizedString = string.Empty;
			
			SCGameEntity gameEntity = null;
			
			mStorageSubType = inStorageSubType;
			
			string objectToLoad = string.Empty;
			
			string text = string.Empty;
			
			List<SCGameEntity> list = new List<SCGameEntity>();
			
			// The store button is allowed only in the restaurant from level 9 up. The store must be
			// enabled or a tutorial active, and either the game is not in local save or the server
			// is reachable.
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == UserScenes.eUserSceneTypeRestaurant && SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= 9 && (!SCGameVariablesConfigManager.Instance().IsChefStoreDisabled() || SCTutorialManager.Instance().GetIsTutorialActive()) && (!SCGameTimeManager.Instance().IsInLocalSave() || SCNetworkInterface.Instance().IsServerReachable()))
			{
				showStoreButton = true;
			}
			
			// Each case takes the first storage entity of its subtype in the dictionary's
			// enumeration order, leaving it null when none exist, then asks whether capacity can
			// be upgraded.
			switch (mStorageSubType)
			{
			case (int)SCStorageSubTypes.eSCStorageTypeRefrigerator:
				localizedString = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_DIALOG_HEADER_REFRIG");
				Dictionary<uint, SCGameEntity> gameEntities = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeStorage, (int)SCStorageSubTypes.eSCStorageTypeRefrigerator);
				foreach (SCGameEntity value in gameEntities.Values)
				{
					list.Add(value);
				}
				if (gameEntities.Count > 0)
				{
					gameEntity = list[0];
				}
				objectToLoad = "assets/images/ui_graphics/common/storage_full_refrigerator.png";
				mCanUpgradeStorage = SCGameObjectManager.Instance.CanUpgradeStorageCapacity(SCStorageSubTypes.eSCStorageTypeRefrigerator);
				// The refrigerator never shows the store button. When it cannot be upgraded, it
				// offers emptying instead.
				showStoreButton = false;
				// Only this case sets offerEmptying, and since it is the inverse of the upgrade
				// flag, exactly one of the two is true here.
				offerEmptying = (!mCanUpgradeStorage);
				if (mCanUpgradeStorage)
				{
					text = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_REFRIG_DESC_UPGD");
				}
				else if (offerEmptying)
				{
					text = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_REFRIG_DESC_EMP");
				}
				break;
			case (int)SCStorageSubTypes.eSCStorageTypeWoodenCabinet:
				localizedString = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_DIALOG_HEADER_WOODEN");
				Dictionary<uint, SCGameEntity> gameEntities2 = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeStorage, (int)SCStorageSubTypes.eSCStorageTypeWoodenCabinet);
				foreach (SCGameEntity value2 in gameEntities2.Values)
				{
					list.Add(value2);
				}
				if (gameEntities2.Count > 0)
				{
					gameEntity = list[0];
				}
				objectToLoad = "assets/images/ui_graphics/common/storage_full_vegetable_rack.png";
				mCanUpgradeStorage = SCGameObjectManager.Instance.CanUpgradeStorageCapacity(SCStorageSubTypes.eSCStorageTypeWoodenCabinet);
				// Description text is set only when the store button is allowed. Example: a level
				// 8 player gets showStoreButton false, so the description stays empty whatever the
				// upgrade flag is.
				if (mCanUpgradeStorage && showStoreButton)
				{
					text = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_WOODEN_DESC_STR_UPGD");
				}
				else if (showStoreButton)
				{
					text = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_WOODEN_DESC_STR");
				}
				break;
			case (int)SCStorageSubTypes.eSCStorageTypePantry:
				localizedString = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_DIALOG_HEADER_RECIPE");
				Dictionary<uint, SCGameEntity> gameEntities3 = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeStorage, (int)SCStorageSubTypes.eSCStorageTypePantry);
				foreach (SCGameEntity value3 in gameEntities3.Values)
				{
					list.Add(value3);
				}
				if (gameEntities3.Count > 0)
				{
					gameEntity = list[0];
				}
				objectToLoad = "assets/images/ui_graphics/common/storage_full_steam_table.png";
				mCanUpgradeStorage = SCGameObjectManager.Instance.CanUpgradeStorageCapacity(SCStorageSubTypes.eSCStorageTypePantry);
				if (mCanUpgradeStorage && showStoreButton)
				{
					text = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_RECIPE_DESC_STR_UPGD");
				}
				else if (showStoreButton)
				{
					text = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_RECIPE_DESC_STR");
				}
				break;
			}
			
			// OK starts hidden and is shown further down only in the restaurant when an upgrade or
			// emptying is offered.
			m_Tags.m_OkControl.SetActive(false);
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Tags.m_OkText, "storage_full_dialog_ok");
			
			// UPGRADE takes precedence over CS_EMPTY, and when neither applies no localized label
			// is set here.
			if (mCanUpgradeStorage)
			{
				m_Tags.m_OkText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("UPGRADE"));
			}
			else if (offerEmptying)
			{
				m_Tags.m_OkText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CS_EMPTY"));
			}
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Tags.mDescriptionText, "storage_full_dialog_header");
			
			m_Tags.mDescriptionText.text = text;
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Tags.m_Header, "storage_full_dialog_desc");
			
			m_Tags.m_HeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_FULL_DIALOG_DESC"));
			
			// ReferenceEquals skips Unity's overloaded null check, so this only tests for an
			// unassigned reference.
			if (!ReferenceEquals(m_Tags.m_Description2, null))
			{
				m_Tags.m_Description2.SetText(text);
			}
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Tags.m_DescFriend, "storage_full_dialog_desc_frnd");
			
			// The friend description is hidden here and shown again only when the current scene is
			// not the restaurant.
			m_Tags.m_DescFriend.gameObject.SetActive(false);
			
			m_Tags.m_StoreControl.SetActive(showStoreButton);
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Tags.m_StoreText, "storage_full_dialog_chef_store");
			
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == UserScenes.eUserSceneTypeRestaurant)
			{
				if (mCanUpgradeStorage || offerEmptying)
				{
					m_Tags.m_OkControl.SetActive(true);
				}
			}
			else
			{
				m_Tags.m_DescFriend.gameObject.SetActive(true);
			}
			
			m_Tags.m_StorageImage.SetActive(true);
			
			// The callback records each loaded texture's name in mLoadedTextureNames once,
			// skipping a null list or texture.
			UIUtilities.FillImage(m_Tags.m_StorageImage.GetComponent<Image>(), objectToLoad, delegate(Texture2D texObj)
			{
				if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
				{
					mLoadedTextureNames.Add(texObj.name);
				}
			}, "gen_texture/", true);
		}

		/// <summary>
		/// Looks up the first game object of the stored subtype and opens its storage UI, passing
		/// whether the upgrade path applies.
		/// </summary>
		public void OpenStorage()
		{
			uint storageObjectId = 0u;
			switch (mStorageSubType)
			{
			case (int)SCStorageSubTypes.eSCStorageTypeRefrigerator:
			{
				List<SCGameObject> gameObjectsOfEntitySubType2 = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageSubTypes.eSCStorageTypeRefrigerator);
				if (gameObjectsOfEntitySubType2.Count > 0)
				{
					SCGameObject sCGameObject2 = gameObjectsOfEntitySubType2[0];
					storageObjectId = sCGameObject2.GetObjectID();
				}
				break;
			}
			case (int)SCStorageSubTypes.eSCStorageTypeWoodenCabinet:
			{
				List<SCGameObject> gameObjectsOfEntitySubType3 = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageSubTypes.eSCStorageTypeWoodenCabinet);
				if (gameObjectsOfEntitySubType3.Count > 0)
				{
					SCGameObject sCGameObject3 = gameObjectsOfEntitySubType3[0];
					storageObjectId = sCGameObject3.GetObjectID();
				}
				break;
			}
			case (int)SCStorageSubTypes.eSCStorageTypePantry:
			{
				List<SCGameObject> gameObjectsOfEntitySubType = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageSubTypes.eSCStorageTypePantry);
				if (gameObjectsOfEntitySubType.Count > 0)
				{
					SCGameObject sCGameObject = gameObjectsOfEntitySubType[0];
					storageObjectId = sCGameObject.GetObjectID();
				}
				break;
			}
			}
			// Zero stays the none-found value, covering an unmatched subtype or an empty object
			// list, so no UI opens then.
			if (storageObjectId > 0)
			{
				SCUserInterfaceManager.Instance().ShowStorageUIWithID(storageObjectId, mCanUpgradeStorage);
			}
		}
	}
}
