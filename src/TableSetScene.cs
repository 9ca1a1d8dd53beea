/*
 * Runs a store dialog where the player browses table items in a cover-flow carousel split into a
 * normal tab and a garden tab, then buys or places the centred one. SetupScene fills static texts
 * and sizes the carousel elements, then LoadPreviousState picks a tab and index, either from a
 * newly unlocked item or from the state saved by CloseDialog. SelectTab rebuilds mCoverFlowItems
 * by filtering and sorting the entity list for that tab, and that order must match the carousel
 * elements built from it. mSelectedItemIndex is the shared cursor into that list: the carousel
 * reports changes through SelectedCoverFlowElementIndex, and Update redraws the description and
 * buy controls from it. Awake and OnDestroy hide and restore the surrounding game UI, and a banner
 * ad is shown while the dialog is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using Neuron;
using System;
using System.Linq.Expressions;
using System.Linq;

namespace StarChef
{
	public class TableSetScene : DialogScene, CCoverFlowDelegate
	{
		/// <summary>
		/// Filtered and sorted entities for the active tab; position i here is the same as carousel
		/// element i, because GetElementsForEntities builds elements from this list in order.
		/// </summary>
		private List<SCGameEntity> mCoverFlowItems;
		/// <summary>
		/// Width and height of one carousel element, set in SetupScene from the carousel frame
		/// height; stays 0 by 0 if mSceneTop is null.
		/// </summary>
		private CSize mElementSize;
		
		/// <summary>
		/// Cursor into mCoverFlowItems for the centred item; it can be set before the list is
		/// rebuilt, so readers bounds-check it against the list count.
		/// </summary>
		private int mSelectedItemIndex;
		/// <summary>
		/// Reference Y used by ShowSubBgAnimation to work out how far the bottom panel slides.
		/// </summary>
		private float mInitialPlaceForBottomElement;
		/// <summary>
		/// Tab most recently selected, despite the name; RestorePreviousTab reads it to switch that
		/// tab's toggle off, and it is saved and restored as an int.
		/// </summary>
		private SCTableSetTabNames mPreviousTab;
		
		/// <summary>
		/// Guards Initialize so its captures happen once per instance even if SetupScene runs
		/// again.
		/// </summary>
		private bool mInitialized;
		/// <summary>
		/// LeanTween ids of the delayed image loads; created lazily and grows by one per carousel
		/// element each time a tab is built.
		/// </summary>
		private List<int> mTweenIds;

		/// <summary>
		/// Buy-text position captured before any layout change, so price mode can return the text
		/// there after "PLACE" mode has moved it.
		/// </summary>
		private Vector3 mBuyBtnTxtInitPos;

		public GameObject mSceneContainer;
		public GameObject mSceneDecoHolder;
		public GameObject mSceneStorageHolder;
		public GameObject mSceneCloseButton;
		public GameObject mSceneBuyButton;
		public GameObject mSceneLockBg;
		public GameObject mSceneLock;
		public GameObject mSceneCoinBg;
		public GameObject mSceneTop;
		public GameObject mSceneBottom;
		
		public GameObject mSceneMoreTextImage;
		
		public Text mSceneMaxText;
		public Text mSceneMaxValueText;
		public Text mSceneNameText;
		public Text mSceneDescriptionText;
		public Text mSceneCoinText;
		public Text mSceneDecoValText;
		public Text mSceneStorageText;
		public Text mSceneBuyButtonText;
		public Text mStoreHeaderText;
		
		// For Info
		public GameObject mSceneInfoControl;
		public GameObject mSceneInfoScene;
		public GameObject mSceneInfoBg;
		public Text mSceneInfoText;
		
		public GameObject mSceneInfoLayer;
		public GameObject mSceneDescriptionPanel;
		public OnOffControl mSceneInfoTab;
		public Text mSceneLockedText;
		public GameObject mSceneNormalTableIcon;
		public GameObject mSceneNormalTableNotif;
		public Text mSceneNormalTableNotifText;
		public GameObject mSceneGardenTableIcon;
		public GameObject mSceneGardenTableNotif;
		public Text mSceneGardenTableNotifText;
		public TabOnOffControl mSceneNormalTableTab;
		public TabOnOffControl mSceneGardenTableTab;

		public GameObject mSceneTapArea;
		
		public CoverFlowElement mCoverFlowElement;
		public GameObject mCoverFlowItemGORef;
		public Image mCoinIcon;
		public GameObject mPlaceTextHolder;

		/// <summary>
		/// These callbacks are part of the CCoverFlowDelegate contract and do nothing here;
		/// selection changes arrive through SelectedCoverFlowElementIndex.
		/// </summary>
		public void CoverFlowTouchesEnded() {}
		public void WillStartToMoveToIndex(int inIndex) {}
		public void CoverFlowTouchesMoved() {}

		public void ReachedToIndex(int inIndex) 
		{
		}
		
		private void Initialize()
		{
			// Capturing mBuyBtnTxtInitPos again later would record the moved "PLACE" position as
			// the base, so the flag keeps the first capture.
			if (!mInitialized)
			{
				mElementSize = CGeometry.CSizeMake(0, 0);
				mSelectedItemIndex = 0;
				mBuyBtnTxtInitPos = mSceneBuyButtonText.transform.localPosition;
				// Lets a tap outside the dialog close it; the close still goes through the
				// tutorial check in CanCloseDialog.
				CanCloseDialogForOutsideTap = true;
				mInitialized = true;
			}
		}
		
		public override void Awake()
		{
			base.Awake();
			
			// Hides the surrounding game UI while the dialog is open; on iPad the top menu stays
			// visible. OnDestroy undoes both with the same null and iPad checks.
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true, false);
				
				if (!SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
				}
			}
		}
		
		public override void OnDestroy()
		{
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				uint aLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
				uint aTutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				// Only two level and tutorial pairs bring the close button forward when the game
				// UI returns: level 3 with tutorial 34, and level 1 with tutorial 1102.
				bool bringCloseButtonForward = (aLevelNumber == 3 && aTutorialNumber == 34)
					|| (aLevelNumber == 1 && aTutorialNumber == 1102);

				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true, bringCloseButtonForward);
				
				if (!SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
				}
			}
			
			// Detaches this scene from the carousel so it gets no delegate calls after
			// destruction.
			mCoverFlowElement.SetDelegate(null);
			SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdTableSet);
			
			base.OnDestroy();
		}
		
		~TableSetScene()
		{
			// Hides the same banner on finalization as well as in OnDestroy and CloseDialog.
			SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdTableSet);
		}

		public override void SetupScene() 
		{
			base.SetupScene();

			// Must run first: the buy-text base position captured here is used by
			// UpdateDescription, which runs later in this method through LoadPreviousState.
			Initialize();

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mStoreHeaderText, "store_header_text", false, true, false);

			// The top and bottom blocks are optional per layout; each is filled only when its root
			// object exists.
			if (mSceneTop != null)
			{	
				mSceneInfoScene.SetActive(false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneInfoText, "tbl_scene_max_info", false, false, false);
				
				if (mSceneNameText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneNameText, "tbl_scene_name", false, false, false);
				}
				
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneMaxText, "tbl_scene_max", false, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneMaxValueText, "tbl_scene_max_val", true, false, false);
				// Placeholder values; UpdateDescription overwrites the max, decor and stock texts
				// once an item is selected.
				mSceneMaxValueText.text = "1/1";
				
				if (mSceneDecoValText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneDecoValText, "tbl_scene_deco_val", true, false, false);
					mSceneDecoValText.text = "1";
				}
				
				if (mSceneStorageText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneStorageText, "tbl_scene_stock_val", false, false, false);
					mSceneStorageText.text = "0";
				}
				
				mSceneLockBg.SetActive(false);
				mSceneLock.SetActive(false);

				// Both tab buttons are hidden until terrain group 20 is unlocked, leaving the
				// player on whichever tab is selected below.
				if (!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
				{
					mSceneGardenTableTab.gameObject.SetActive(false);
					mSceneNormalTableTab.gameObject.SetActive(false);
				}
				
				mCoverFlowElement.Initialize();
				mCoverFlowElement.SetDelegate(this);
				
				// The element height follows the carousel frame height while the width is fixed
				// per device: 300 on iPad, 210 elsewhere.
				CRect aCoverFlowRect = mCoverFlowElement.GetFrame();
				
                // mElementSize has to be set before LoadPreviousState, because SelectTab copies it
                // into CoverFlowInfo and GetElementsForEntities sizes every element with it.
                if (SCUtilities.IsDeviceIPad())
				{
					mElementSize = CGeometry.CSizeMake(300, aCoverFlowRect.size.height);
				}
				else
				{
					mElementSize = CGeometry.CSizeMake(210, aCoverFlowRect.size.height);
				}
				
				// Badges start hidden with "0"; SelectTab shows them again with real counts.
				mSceneNormalTableNotif.SetActive(false);
				mSceneNormalTableNotifText.text = "0";
				mSceneGardenTableNotif.SetActive(false);
				mSceneGardenTableNotifText.text = "0";
			}
			
			if (mSceneBottom != null)
			{
				Vector3 localPos = mSceneBottom.transform.localPosition;
				mSceneBottom.transform.localPosition = localPos;
				
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneCoinText, "tbl_scene_coins", false, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneBuyButtonText, "tbl_scene_buy", true, false, false);
				
				if (mSceneDescriptionText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneDescriptionText, "tbl_scene_desc", false, false, false);
				}
				
				if (mSceneDecoValText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneDecoValText, "tbl_scene_deco_val", true, false, false);
					mSceneDecoValText.text = "1";
				}
				
				if (mSceneStorageText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneStorageText, "tbl_scene_stock_val", true, false, false);
					mSceneStorageText.text = "0";
				}
				
				if (mSceneLockedText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneLockedText, "tbl_scene_lckd", false, false, false);
				}
				
				if (mSceneDescriptionPanel != null)
				{
					mSceneDescriptionPanel.SetActive(false);
				}
			}

			// Chooses the tab and index and builds the carousel; it also runs Update, so the
			// description is filled from here on.
			LoadPreviousState();
			
			// Slides the carousel to mSelectedItemIndex, which LoadPreviousState may have set to a
			// newly unlocked item.
			ShowCoverflowAnimation();
			
			SCTutorialManager.Instance().GetTutorialHandler().TableSetSceneSetupCallback(this);
			// shouldAnimate is false, so this also shows the description panel straight away
			// through SetDescriptionPanelState(true).
			SetInfoTabState(false, false);
			
			SCAdManager.Instance.LoadBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdTableSet);
			SCAdManager.Instance.ShowBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdTableSet);
		}
		
		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
			
			base.DialogShowComplete(inObject);
			
			if (mSceneContainer != null)
			{
				mSceneContainer.SetActive(true);
			}
			
			// On non-iPad devices the dialog covers the map, and the tile map scene is told
			// CanRender(false, true) once the show animation completes.
			if (!SCUtilities.IsDeviceIPad())
			{
				SCGameObjectManager.Instance.GetTileMapScene().CanRender(false, true);
			}
		}

		/// <summary>
		/// Predicate for List.RemoveAll: true means the entity is dropped from the carousel. Items
		/// with both coin and cash prices at 0 are always dropped; normal tables with exactly two
		/// sub items are dropped from level 5 on. For example, at level 4 a two-seat table stays,
		/// and at level 5 it is removed.
		/// </summary>
		public bool SCTableSetSceneFilter(SCGameEntity entity1)
		{
			bool shouldRemove = false;
			
			uint currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			
			if (entity1.GetPriceCoins() == 0 && entity1.GetPriceCash() == 0)
			{
				shouldRemove = true;
			}
			
			//Remove Table 2 Item after level 5
			else if (entity1.GetEntitySubType() == (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE && currentLevel >= 5 && ((SCUtilityItem)entity1).GetSubItems().Count == 2)
			{
				shouldRemove = true;
			}
			
			return shouldRemove;
		}
		
		public void SortCoverFlowItems() 
		{
			// Filtering comes before sorting so the index found by the CheckForNewItemIndex
			// methods, which repeat these two steps, lands on the same entity.
			mCoverFlowItems.RemoveAll(SCTableSetSceneFilter);
			mCoverFlowItems.Sort(SCTableSetSceneSort);
		}
		
		/// <summary>
		/// Orders by ascending unlock level, so items unlock left to right in the carousel.
		/// </summary>
		public int SCTableSetSceneSort(SCGameEntity entity1, SCGameEntity entity2)
		{
			return entity1.GetUnlockLevel().CompareTo(entity2.GetUnlockLevel());
		}
		
		public void SaveCurrentState()
		{
			// State is stored in the UI manager under this type's full name as the key, with keys
			// inside derived from the field names via CUtilities.GetMemberName; LoadPreviousState
			// reads the same keys.
			Dictionary<string, System.Object> aDictionaryRef;
			aDictionaryRef = SCUserInterfaceManager.Instance().GetSaveState(typeof(TableSetScene).ToString());
			
			// A missing dictionary is first registered with the manager and then filled below.
			if (aDictionaryRef == null)
			{
				aDictionaryRef = new Dictionary<string, System.Object>();
				SCUserInterfaceManager.Instance().SaveState(typeof(TableSetScene).ToString(), aDictionaryRef);
			}
			
			AddToDictionary(aDictionaryRef, CUtilities.GetMemberName(() => mSelectedItemIndex), mSelectedItemIndex);
			// The tab is stored as an int; LoadPreviousState casts it back to the enum.
			AddToDictionary(aDictionaryRef, CUtilities.GetMemberName(() => mPreviousTab), (int)mPreviousTab);
		}
		
		/// <summary>
		/// Insert-or-overwrite, so repeated saves replace the old values instead of throwing on a
		/// duplicate key.
		/// </summary>
		private void AddToDictionary(Dictionary<string, object> dictionary, string key, object value)
		{
			if (dictionary.ContainsKey(key))
			{
				dictionary[key] = value;
			}
			else
			{
				dictionary.Add(key, value);
			}
		}
		
		public void LoadPreviousState()
		{
			// A newly unlocked item outranks saved state: CheckForNewItemIndex has already set
			// both mSelectedItemIndex and mPreviousTab to point at it.
			bool anIsLastElementNew = CheckForNewItemIndex();
			
			if (anIsLastElementNew)
			{
				SelectTab(mPreviousTab);
			}
			else
			{
				Dictionary<string, System.Object> aDictionaryRef;
				aDictionaryRef = SCUserInterfaceManager.Instance().GetSaveState(typeof(TableSetScene).ToString());
				
				if (aDictionaryRef != null)
				{
					// Both keys are always written together by SaveCurrentState, so if the
					// dictionary exists these lookups find them.
					mPreviousTab = (SCTableSetTabNames)aDictionaryRef[CUtilities.GetMemberName(() => mPreviousTab)];
					mSelectedItemIndex = Convert.ToInt32(aDictionaryRef[CUtilities.GetMemberName(() => mSelectedItemIndex)]);
					
					SelectTab(mPreviousTab);
				}
				else
				{
					mSelectedItemIndex = 0;
					// First open with no saved state: normal tab at index 0, unless a new item
					// overrides it inside SelectTabAndSlideCoverFlow.
					SelectTabAndSlideCoverFlow(SCTableSetTabNames.eSCTableSetTabNormal);
				}
			}
		}
		
		public void SelectTabAndSlideCoverFlow(SCTableSetTabNames inSelectedTab)
		{
			// The reset is overridden only if CheckForNewItemIndexAtIndex finds a newly unlocked
			// item on this tab, so switching tabs jumps to new items or to the first item
			// otherwise.
			mSelectedItemIndex = 0;
			CheckForNewItemIndexAtIndex((int)inSelectedTab);
			SelectTab(inSelectedTab);
			
			// Makes sure the carousel is visible before the slide animation starts.
			mCoverFlowElement.gameObject.SetActive(true);
			ShowCoverflowAnimation();
		}
		
		public void SelectTab(SCTableSetTabNames inSelectedTab)
		{
			// Must run before mPreviousTab is overwritten, since it switches off the toggle of the
			// tab that was active until now.
			RestorePreviousTab();
			
			mPreviousTab = inSelectedTab;
			
			switch (inSelectedTab)
			{
			case SCTableSetTabNames.eSCTableSetTabNormal:
				
				if( mStoreHeaderText != null )
				{
					mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_TABLES_RESTAURANT_HDR"));
				}
				mSceneNormalTableTab.SetState(true);
				// The list is rebuilt from the entity manager every time, then filtered and sorted
				// in place by SortCoverFlowItems.
				mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 
				                                                                 (int)eEntitySubType.ECI_UTIL_ITEM_TABLE);
				break;
				
			case SCTableSetTabNames.eSCTableSetTabGarden:
				
				if( mStoreHeaderText != null )
				{
					mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_TABLES_GARDEN_HDR"));
				}
				mSceneGardenTableTab.SetState(true);
				mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 
				                                                                 (int)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE);
				break;
			}
			
			SortCoverFlowItems();
			
			CoverFlowInfo aCoverFlowInfo;
			
			// Both layouts show one neighbour at each end of the centred element; iPad uses wider
			// gaps, a bigger centre scale and a larger vertical offset.
			if (SCUtilities.IsDeviceIPad())
			{
				aCoverFlowInfo.numberOfElements = mCoverFlowItems.Count;
				aCoverFlowInfo.gapBetweenElement = 225;
				aCoverFlowInfo.visibleCountOfElementInOneEnd =  1;
				aCoverFlowInfo.elementSize = mElementSize;
				aCoverFlowInfo.elementScaleValue = 1.9f;
				aCoverFlowInfo.elementYDisplacementValue = -25.0f;
			}
			else
			{
				aCoverFlowInfo.numberOfElements = mCoverFlowItems.Count;
				aCoverFlowInfo.gapBetweenElement = 130;
				aCoverFlowInfo.visibleCountOfElementInOneEnd =  1;
				aCoverFlowInfo.elementSize = mElementSize;
				aCoverFlowInfo.elementScaleValue = 1.6f;
				aCoverFlowInfo.elementYDisplacementValue = -20.0f;
			}
			
			List<CoverFlowItem> aCoverFlowElements = GetElementsForEntities();
			// The carousel is rebuilt from scratch with one element per entity, and
			// numberOfElements equals that list length.
			mCoverFlowElement.InitializeAndCreateCoverFlowElements(aCoverFlowInfo, aCoverFlowElements);
			
			// An empty tab, for example when all items were filtered out, leaves the buy button
			// non-interactable.
			mSceneBuyButton.GetComponent<Button>().interactable = mCoverFlowItems.Count > 0;

			Image_Ext.SetGrayScale(mCoinIcon, mCoverFlowItems.Count > 0);

			mSceneNormalTableNotif.SetActive(false);
			// The normal badge shows the combined count of unlocked curved and straight gold
			// tables; with 2 and 1 it reads "3", and with 0 it stays hidden.
			int aCountOfUnlockedEntities = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor,
			                                                                                      (uint)eEntitySubType.ECI_CHAR_TABLE_GOLD_CURVED);
			aCountOfUnlockedEntities += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor,
			                                                                                   (uint)eEntitySubType.ECI_CHAR_TABLE_GOLD_STRAIGHT);
			if (aCountOfUnlockedEntities > 0)
			{
				mSceneNormalTableNotif.SetActive(true);
				mSceneNormalTableNotifText.text = CUtilities.CStringWithFormat("%d", aCountOfUnlockedEntities);
			}
			
			mSceneGardenTableNotif.SetActive(false);
			aCountOfUnlockedEntities = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor,
			                                                                                  (uint)eEntitySubType.ECI_CHAR_GREEN_TABLE_GOLD_CURVED);
			aCountOfUnlockedEntities += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor,
			                                                                                   (uint)eEntitySubType.ECI_CHAR_GREEN_TABLE_GOLD_STRAIGHT);
			// The garden badge uses the garden gold-table counts and is also gated on terrain
			// group 20, like the tab buttons in SetupScene.
			if (aCountOfUnlockedEntities > 0 && SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
			{
				mSceneGardenTableNotif.SetActive(true);
				mSceneGardenTableNotifText.text = CUtilities.CStringWithFormat("%d", aCountOfUnlockedEntities);
			}
			
			// Redraws description and buy controls for the (possibly new) mSelectedItemIndex on
			// the freshly built list.
			Update();
		}
		
		public void RestorePreviousTab()
		{
			// Switches off only the toggle recorded in mPreviousTab; the other toggle is left as
			// it is.
			switch (mPreviousTab)
			{
			case SCTableSetTabNames.eSCTableSetTabNormal:
				mSceneNormalTableTab.SetState(false);
				break;
				
			case SCTableSetTabNames.eSCTableSetTabGarden:
				mSceneGardenTableTab.SetState(false);
				break;
			}
		}
		
		/// <summary>
		/// Uses the same fetch, filter and sort as SelectTab, so the index it finds is the carousel
		/// position of the first newly unlocked item on that tab. With no new item it leaves
		/// mSelectedItemIndex and mPreviousTab untouched.
		/// </summary>
		public void CheckForNewItemIndexAtIndex(int inSelectedTab)
		{
			switch (inSelectedTab)
			{
			case (int)SCTableSetTabNames.eSCTableSetTabNormal:
				List<SCGameEntity> anCoverFlowItemsTable = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)eEntitySubType.ECI_UTIL_ITEM_TABLE);
				anCoverFlowItemsTable.RemoveAll(SCTableSetSceneFilter);
				anCoverFlowItemsTable.Sort(SCTableSetSceneSort);
				
				for (int i=0; i < anCoverFlowItemsTable.Count; i++) 
				{
					SCGameEntity anItem = anCoverFlowItemsTable[i];
					
					if (SCGameStateManager.Instance.IsNewUnlockedItem(anItem.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mPreviousTab = SCTableSetTabNames.eSCTableSetTabNormal;
						break;
					}
				}
				break;
				
			case (int)SCTableSetTabNames.eSCTableSetTabGarden:
				List<SCGameEntity> anCoverFlowItemsTableGreenHouse = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE);
				anCoverFlowItemsTableGreenHouse.RemoveAll(SCTableSetSceneFilter);
				anCoverFlowItemsTableGreenHouse.Sort(SCTableSetSceneSort);
				
				for (int i=0; i < anCoverFlowItemsTableGreenHouse.Count; i++) 
				{
					SCGameEntity anItem = anCoverFlowItemsTableGreenHouse[i];
					
					if (SCGameStateManager.Instance.IsNewUnlockedItem(anItem.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mPreviousTab = SCTableSetTabNames.eSCTableSetTabGarden;
						break;
					}
				}
				break;
			}
		}

		/// <summary>
		/// Checks the normal tab first and the garden tab only if the normal tab had no new item,
		/// so a new normal table wins over a new garden table. Returns true once either search
		/// finds one, with mSelectedItemIndex and mPreviousTab already set.
		/// </summary>
		private bool CheckForNewItemIndex()
		{
			bool aIsNewItem = false;
			List<SCGameEntity> anCoverFlowItemsTable = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)eEntitySubType.ECI_UTIL_ITEM_TABLE);
			anCoverFlowItemsTable.RemoveAll(SCTableSetSceneFilter);
			anCoverFlowItemsTable.Sort(SCTableSetSceneSort);
			
			for (int i=0; i < anCoverFlowItemsTable.Count; i++) 
			{
				SCGameEntity anItem = anCoverFlowItemsTable[i];
				
				if (SCGameStateManager.Instance.IsNewUnlockedItem(anItem.GetEntityID()))
				{
					mSelectedItemIndex = i;
					mPreviousTab = SCTableSetTabNames.eSCTableSetTabNormal;
					aIsNewItem = true;
					break;
				}
			}
			
			if (!aIsNewItem)
			{
				// The list is discarded and refetched for the garden subtype; the index found
				// below refers to the garden carousel order.
				anCoverFlowItemsTable.Clear();
				anCoverFlowItemsTable = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE);
				anCoverFlowItemsTable.RemoveAll(SCTableSetSceneFilter);
				anCoverFlowItemsTable.Sort(SCTableSetSceneSort);
				
				for (int i=0; i < anCoverFlowItemsTable.Count; i++) 
				{
					SCGameEntity anItem = anCoverFlowItemsTable[i];
					
					if (SCGameStateManager.Instance.IsNewUnlockedItem(anItem.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mPreviousTab = SCTableSetTabNames.eSCTableSetTabGarden;
						aIsNewItem = true;
						break;
					}
				}
			}
			
			return aIsNewItem;
		}
		
		/// <summary>
		/// Instantiates one cover-flow item per entity in mCoverFlowItems, so it must run after the
		/// list has been filtered and sorted. Images load through LeanTween delayed calls tied to
		/// their item, so one whose item is gone is dropped; their ids are collected in mTweenIds.
		/// </summary>
		public List<CoverFlowItem> GetElementsForEntities()
		{
			// Lazy creation keeps earlier ids; ids from earlier tab builds stay in the list.
			if (mTweenIds == null)
			{
				mTweenIds = new List<int>();
			}
			
			List<CoverFlowItem> anCoverFlowItemList = new List<CoverFlowItem>();

			for (int i=0; i < mCoverFlowItems.Count; i++) 
			{
				SCGameEntity anEntity = mCoverFlowItems[i];
				
				GameObject anCoverFlowItemGO = Instantiate(mCoverFlowItemGORef);
				CoverFlowItem anCoverItem = anCoverFlowItemGO.GetComponent<CoverFlowItem>();
				anCoverItem.SetFrame(CGeometry.CRectMake(0.0f, 0.0f, mElementSize.width, mElementSize.height));
				anCoverItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				// Delay grows with distance from the selected item, so images near the centre load
				// first. When mSelectedItemIndex is 0 the offset is just i, which is the same as
				// |i - 0|.
				int anOffsetIndex = i;
				
				if (mSelectedItemIndex > 0)
				{
					anOffsetIndex = Mathf.Abs(i - mSelectedItemIndex);
				}

				// Worked example with selected index 5: element 4 has offset 1 and loads at once;
				// element 1 has offset 4 and waits 4 * SC_ITEM_LOAD_OFFSET_DELAY plus the start
				// and skip delays. Offsets 0, 1 and 2 always get zero delay.
				float aDelayDuration = SC_ITEM_LOAD_OFFSET_DELAY * anOffsetIndex;

				if (anOffsetIndex < 3)
				{
					aDelayDuration = 0;
				}
				else
				{
					aDelayDuration += SC_ITEM_LOAD_START_DELAY + SC_ITEM_LOAD_OFFSET_DELAY_SKIP;
				}

				// The delayed call is bound to the element's GameObject, and the lambda captures
				// this iteration's entity and item, so each element loads its own image.
				LTDescr anItemLoadTween = LeanTween.delayedCall(anCoverFlowItemGO, aDelayDuration, () =>
				{
					LoadEntityImageToElement(anEntity, anCoverItem.mItemImage, false);						
				} );

				mTweenIds.Add(anItemLoadTween.uniqueId);
				
				// Newly unlocked items get a centred "NEW" label sized by SC_NEW_ICON_SIZE; the
				// rect origin is half the element size minus half the label size on each axis.
				if (SCGameStateManager.Instance.IsNewUnlockedItem(anEntity.GetEntityID()))
				{
					CSize aNewIconSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);
					UIUtilities.AddLocalizedText("NEW", anCoverFlowItemGO.transform, CGeometry.CRectMake((mElementSize.width * 0.5f) - (aNewIconSize.width * 0.5f), 
					                                                                                     (mElementSize.height * 0.5f) - (aNewIconSize.height * 0.5f), 
					                                                                                     aNewIconSize.width, 
					                                                                                     aNewIconSize.height), 0f);
				}
				
				anCoverFlowItemList.Add(anCoverFlowItemGO.GetComponent<CoverFlowItem>());
			}
			
			return anCoverFlowItemList;
		}

		/// <summary>
		/// Called directly after tab and selection changes; the description is written first, then
		/// the buy controls.
		/// </summary>
		public void Update()
		{
			UpdateDescription();
			UpdateControls();
		}
		
		public void UpdateDescription()
		{
			// Out-of-range index, including any index on an empty list, leaves all texts as they
			// were.
			if (mSelectedItemIndex < mCoverFlowItems.Count)
			{
				SCGameEntity anEntity = mCoverFlowItems[mSelectedItemIndex];
				
				SCGameEntityTypes anEntityType = anEntity.GetEntityType();
				uint levelNumber = 0;
				
				levelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();

				uint anUnlockLevel =  SCGameStateManager.Instance.GetGameEntityUnlockLevel(anEntity);

				// Locked branch: the current level is below the unlock level. The buy text goes
				// back to its base position and shows the coin price, and the unlock message is
				// formatted with the unlock level, for example level 12.
				if (anUnlockLevel > levelNumber)
				{	
					mSceneBuyButtonText.transform.localPosition = mBuyBtnTxtInitPos;
					string aLockText = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
					
					if(mSceneDescriptionText != null && SCUtilities.IsDeviceIPad())
					{
						mSceneDescriptionText.text = CUtilities.CStringWithFormat(aLockText, anUnlockLevel);
					}
					
					if (mSceneLockedText != null)
					{
						mSceneLockedText.text = CUtilities.CStringWithFormat(aLockText, anUnlockLevel);
						mSceneLockedText.gameObject.SetActive(true);
					}
					
					if (mSceneDecoValText != null)
					{
						mSceneDecoValText.gameObject.SetActive(true);
					}
					
					if (mSceneStorageText != null)
					{
						mSceneStorageText.gameObject.SetActive(true);
					}
					
					mSceneLock.gameObject.SetActive(true);
					if(mSceneInfoTab)
					{
						mSceneInfoTab.gameObject.SetActive(false);
					}
					
					mCoinIcon.gameObject.SetActive(true);
					// "{0:n0}" adds group separators with no decimals, so 12500 coins shows as
					// "12,500" under an English culture.
					mSceneBuyButtonText.text = string.Format("{0:n0}",anEntity.GetPriceCoins());
				}
				else
				{ 
					// Unlocked branch: stock decides between placing an owned item and buying one.
					int aQuantityCountInStock = 0;
					aQuantityCountInStock = SCGameStateManager.Instance.GetCountInStock((int)anEntity.GetEntityID());
					if (mSceneDescriptionText != null)
					{
						mSceneDescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey( anEntity.GetDescription() );
					}
					
					if (mSceneLockedText != null)
					{
						mSceneLockedText.gameObject.SetActive(false);
					}
					
					if (mSceneStorageText != null)
					{
						mSceneStorageText.text = CUtilities.CStringWithFormat("%d", aQuantityCountInStock);
						mSceneStorageText.gameObject.SetActive(true);
					}

					mSceneBuyButtonText.transform.localPosition = mBuyBtnTxtInitPos;

					mSceneCoinText.gameObject.SetActive(true);

					// Owned stock turns the button into "PLACE": price and coin visuals are
					// hidden, and the text is centred and moved to mPlaceTextHolder's position.
					if (aQuantityCountInStock > 0)
					{
						mSceneCoinBg.SetActive(false);
						mSceneCoinText.gameObject.SetActive(false);

						mSceneBuyButtonText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("PLACE");
						mSceneBuyButtonText.alignment = TextAnchor.MiddleCenter;
						mSceneBuyButtonText.transform.localPosition = mPlaceTextHolder.transform.localPosition;
						mCoinIcon.gameObject.SetActive(false);
					}
					else
					{
						mCoinIcon.gameObject.SetActive(true);
						// Reapplies the buy text style, since a previous "PLACE" selection changed
						// the text's alignment and position.
						SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneBuyButtonText, "tbl_scene_buy", true, false, false);
						mSceneBuyButtonText.text = string.Format("{0:n0}",anEntity.GetPriceCoins());

						// On level 1 under tutorial schema type 2 the price is replaced with
						// "FREE".
						if (SCUtilities.IsTutorialSchemaType2() && levelNumber == 1)
						{
							mSceneBuyButtonText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("FREE");
						}
						
						mSceneBuyButtonText.transform.localPosition = mBuyBtnTxtInitPos;
					}
					
					if (mSceneDecoValText != null)
					{
						mSceneDecoValText.text = CUtilities.CStringWithFormat("%d", anEntity.GetDecorPoint());
						mSceneDecoValText.gameObject.SetActive(true);
					}
					
					mSceneLockBg.gameObject.SetActive(false);
					mSceneLock.gameObject.SetActive(false);
					
					if (mSceneInfoTab != null)
					{
						mSceneInfoTab.gameObject.SetActive(true);
					}

					if (mSceneDecoHolder != null)
					{
						mSceneDecoHolder.gameObject.SetActive(true);
					}

					if (mSceneStorageHolder != null)
					{
						mSceneStorageHolder.gameObject.SetActive(true);
					}
					
					mSceneBuyButtonText.gameObject.SetActive(true);
				}
				
				if (mSceneNameText != null)
				{
					mSceneNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey( anEntity.GetEntityName() );
				}
				
				uint anEntitySubType = anEntity.GetEntitySubType();
				int aRestGardenUpgradeLevel = 0;
				// The garden internal level is the constructed garden level minus one. Example:
				// player level 12 with garden constructed level 3 gives 12 - 2 = 10 as the level
				// passed for greenhouse tables; normal tables use the player level as is.
				aRestGardenUpgradeLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1; // send an internal level
				int anInternalLevel = (int) levelNumber;
				
				if (anEntity.GetEntitySubType() == (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE)
				{
					anInternalLevel = anInternalLevel - aRestGardenUpgradeLevel;
				}
				
				int aMaxCount = SCGameEntityManager.Instance.GetMaxQuantityOfEntity( anEntityType, 
				                                                                     (int)anEntitySubType, 
				                                                                     anInternalLevel);

				
				// Counts placed objects of this subtype to show "placed/max", for example "3/4".
				List<SCGameObject> aGameObjectsOfSubType = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(anEntityType, 
				                                                                                                      anEntitySubType, 
				                                                                                                      false);
					
				int aTotalGameObjectsOfSubType = aGameObjectsOfSubType.Count;
				
				mSceneMaxValueText.text = CUtilities.CStringWithFormat("%d/%d", aTotalGameObjectsOfSubType, aMaxCount);
				mSceneMoreTextImage.SetActive(false);

				// At or above the limit, the max label and value get a blink animation.
				if (aTotalGameObjectsOfSubType >= aMaxCount)
				{
					AnimationManager.Instance().LoadGuideAnimationForElement(mSceneMaxText.gameObject, "guide/button_blink_anim", false);
					AnimationManager.Instance().LoadGuideAnimationForElement(mSceneMaxValueText.gameObject, "guide/button_blink_anim", false);
				}
			}
		}
		
		public void UpdateControls()
		{
			// Checks both emptiness and range before indexing, since SelectedCoverFlowElementIndex
			// stores whatever index the carousel reports.
			if(mCoverFlowItems.Count > 0 && mSelectedItemIndex < mCoverFlowItems.Count)
			{
				SCGameEntity anEntity = mCoverFlowItems[mSelectedItemIndex];

				uint levelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
				// The locked state is applied only when SCUserInterfaceManager.ShouldCheck is set;
				// otherwise even locked items get the active buy button.
				if (SCGameStateManager.Instance.GetGameEntityUnlockLevel(anEntity) > levelNumber && SCUserInterfaceManager.ShouldCheck)
				{
					mSceneBuyButton.GetComponent<Button>().SetIsActive(false);
					mCoinIcon.SetGrayScale(true);
					mSceneBuyButtonText.SetButtonTextEnable(false);
					mLockedUI.SetActive(true);

					uint unlockLevel = SCGameStateManager.Instance.GetGameEntityUnlockLevel(anEntity);
					string aLockText = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
					
					if(mSceneDescriptionText != null && SCUtilities.IsDeviceIPad())
					{
						mStarUnlockText.text = CUtilities.CStringWithFormat(aLockText, unlockLevel);
					}
					mSceneDescriptionText.gameObject.SetActive(false);
				}
				else
				{
					mSceneBuyButton.GetComponent<Button>().SetIsActive(true);
					mCoinIcon.SetGrayScale(false);
					mSceneBuyButtonText.SetButtonTextEnable(true);
					mLockedUI.SetActive(false);
					mSceneDescriptionText.gameObject.SetActive(true);
				}
			}
		}
		
		/// <summary>
		/// Re-enables the buy button and colours the coin icon without looking at the selected
		/// item.
		/// </summary>
		public void RefreshTableSetScene()
		{
			mSceneBuyButton.GetComponent<Button>().SetIsActive(true);
			mCoinIcon.SetGrayScale(false);
		}
		
		/// <summary>
		/// Offers the close tag 5222 to the tutorial first; if the tutorial consumes it, the dialog
		/// refuses to close.
		/// </summary>
		public override bool CanCloseDialog()
		{
			bool tutorialTookTap = false;
			tutorialTookTap = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(5222);
			
			return !tutorialTookTap;
		}
		
		public override void CloseDialog()
		{
			bool tutorialTookTap = true;
			
			// Same tutorial gate as CanCloseDialog; only when the tutorial does not consume the
			// tap is state saved, the banner hidden and the dialog closed.
			tutorialTookTap = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(5222);
			
			if (!tutorialTookTap)
			{
				SaveCurrentState();

				SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdTableSet);
				
				base.CloseDialog();
			}
		}
		
		public void BuyButtonTapped()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			
			// Precondition: mCoverFlowItems is non-empty and mSelectedItemIndex is in range. The
			// buy button is non-interactable on an empty tab, so it is not tapped then.
			SCGameEntity anEntity = mCoverFlowItems[mSelectedItemIndex];
			SCUserInterfaceManager.Instance().AddNewGameObject(anEntity.GetEntityType(), anEntity.GetEntityID(), true);

			if (SCUtilities.IsTutorialSchemaType2()) 
			{
				SCTutorialManager.Instance().GetTutorialHandler().TableSetSceneBuyTableCallback();
			}
			
			// Closes through the base class directly, so buying skips SaveCurrentState, the banner
			// hide in CloseDialog and the tutorial gate.
			base.CloseDialog();
		}
		
		public void SelectedCoverFlowElementIndex(int inIndex)
		{
			// Moving onto a locked item closes an open info tab with animation; unlocked items and
			// unchanged indexes leave it alone.
			if(mSelectedItemIndex != inIndex && 0 <= inIndex && inIndex < mCoverFlowItems.Count)
			{
				SCGameEntity newSelectedEntity = mCoverFlowItems[inIndex];
				
				if (SCGameStateManager.Instance.GetGameEntityUnlockLevel(newSelectedEntity) > SCUserDetailsManager.Instance.GetCurrentLevelNumber())
				{
					if (GetInfoTabState())
					{
						SetInfoTabState(false, true);
					}
				}
			}
			
			// The index is stored even when out of range; Update bounds-checks before reading it.
			mSelectedItemIndex = inIndex;
			Update();

			if(mCoverFlowItems.Count > 0)
			{
				// Marks the entity at the new index as visited through the game state manager.
				SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity(mCoverFlowItems[mSelectedItemIndex].GetEntityID());
			}
		}
		
		public bool GetInfoTabState()
		{
			bool state = false;
			
			// Without the top block the info tab counts as closed.
			if (mSceneTop != null)
			{
				state = (mSceneInfoTab != null && mSceneInfoTab.GetState());
			}
			
			return state;
		}
		
		public void SetInfoTabState(bool inState, bool shouldAnimate)
		{
			if (mSceneTop != null && mSceneInfoTab != null)
			{
				mSceneInfoTab.SetState(inState);
				
				// Without animation the description panel is shown at once; with animation it is
				// set later by BottomPanelMoveUpAnimDidEnd.
				if (!shouldAnimate)
				{
					SetDescriptionPanelState(true);
				}
			}
		}
		
		public void SetDescriptionPanelState(bool inState)
		{
			if (mSceneBottom != null)
			{
				if (mSceneDescriptionPanel != null)
				{
					mSceneDescriptionPanel.gameObject.SetActive(inState);
				}
				
				if (mSceneDescriptionText != null)
				{
					mSceneDescriptionText.gameObject.SetActive(inState);
				}
				
				// The coin icon is grayscaled while the description panel is hidden and in colour
				// while it is shown.
				mCoinIcon.SetGrayScale(!inState);
			}

		}

		/// <summary>
		/// Tags map to actions: 5221 buys, 5222 closes (the same tag the tutorial checks), 10310
		/// toggles info, and 10380 and 10382 open the normal and garden tabs.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch( inButtonTag )
			{
			case 5221:
				SCAudioManager.SC_PLAY_SFX("tap");
				BuyButtonTapped();
				break;
				
			case 5222:
				CloseDialog();
				break;
				
			case 10310:
				SCAudioManager.SC_PLAY_SFX("tap");
				SetInfoTabState(!GetInfoTabState(), true);
				break;
				
			case 10380:
				SCAudioManager.SC_PLAY_SFX("tap");
				mSelectedItemIndex = 0;
				SelectTabAndSlideCoverFlow(SCTableSetTabNames.eSCTableSetTabNormal);
				break;
				
			case 10382:
				SCAudioManager.SC_PLAY_SFX("tap");
				mSelectedItemIndex = 0;
				SelectTabAndSlideCoverFlow(SCTableSetTabNames.eSCTableSetTabGarden);
				break;
	
			default:
				break;
			}
		}
		
		public void OnClickInfoTab()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			SetInfoTabState(!GetInfoTabState(), true);
		}
		
		public void OnClickNormalTableTab()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			mSelectedItemIndex = 0;
			SelectTabAndSlideCoverFlow(SCTableSetTabNames.eSCTableSetTabNormal);
		}
		
		public void OnClickGardenTableTab()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			mSelectedItemIndex = 0;
			SelectTabAndSlideCoverFlow(SCTableSetTabNames.eSCTableSetTabGarden);
		}
		
		public void ShowInfoDialogBegin()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			
			mSceneInfoScene.SetActive(true);
			
			// Reads the current index without bounds checks, so this expects a non-empty list.
			SCGameEntity anEntity = mCoverFlowItems[mSelectedItemIndex];
			
			SCGameEntityTypes anEntityType = anEntity.GetEntityType();
			uint anEntitySubType = anEntity.GetEntitySubType();
			uint levelNumber = 0;
			
			levelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			
			int aRestGardenUpgradeLevel = 0;
			// Greenhouse tables are looked up at player level minus (constructed garden level -
			// 1), the same mapping as UpdateDescription.
			aRestGardenUpgradeLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1; // send an internal level
			
			int anInternalLevel = (int) levelNumber;
			
			if (anEntity.GetEntitySubType() == (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE)
			{
				anInternalLevel = anInternalLevel - aRestGardenUpgradeLevel;
			}
			
			// Current Max
			int currentMax = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(anEntityType,
			                                                                     (int)anEntitySubType,
			                                                                     anInternalLevel);
			
			// Asks for the next upgrade level above the current internal level; the max at that
			// level is compared to today's max.
			int actualNextUpgradeLevel = SCGameEntityManager.Instance.GetNextUpgradeLevelOfEntity(anEntityType,
			                                                                                      (int)anEntitySubType,
			                                                                                      anInternalLevel + 1);
			
			// New Max
			int newMax = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(anEntityType,
			                                                                 (int)anEntitySubType,
			                                                                 actualNextUpgradeLevel);
			
			// account for the garden restaurant minus one level
			if (anEntity.GetEntitySubType() == (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE)
			{
				// Turns the garden-internal level back into a player level for display. Example:
				// internal 10 gives next 11, and with an offset of 2 the text shows level 13.
				actualNextUpgradeLevel = actualNextUpgradeLevel + aRestGardenUpgradeLevel;
			}
			
			// Equal maxima mean the next upgrade adds no capacity, so the "max reached" message is
			// used; both messages get newMax and the level.
			if (currentMax == newMax)
			{
				string maxText = CLocalizationManager.Instance().GetLocalizedStringForKey("TABLE_MAX_REACHED");
				mSceneInfoText.text = CUtilities.CStringWithFormat(maxText, newMax, actualNextUpgradeLevel);
			}
			else
			{
				string maxText = CLocalizationManager.Instance().GetLocalizedStringForKey("TABLE_MAX_INFO");
				mSceneInfoText.text = CUtilities.CStringWithFormat(maxText, newMax, actualNextUpgradeLevel);
			}
		}
		
		public void ShowInfoDialogEnd()
		{
			mSceneInfoScene.SetActive(false);
		}
		
		public void BottomPanelMoveUpAnimDidEnd(object inObject)
		{
			// Once the bottom panel finishes moving, the description panel follows the info tab's
			// state.
			SetDescriptionPanelState(GetInfoTabState());
		}
		
		public void ShowSubBgAnimation(int inMoveDirection)
		{
			RectTransform aSceneBGRectTransform = mSceneBottom.GetComponent<RectTransform>();
			
			CRect aSceneBGFrame = CGeometry.CRectMake(aSceneBGRectTransform.rect.x, 
			                                          aSceneBGRectTransform.rect.y, 
			                                          aSceneBGRectTransform.rect.width, 
			                                          aSceneBGRectTransform.rect.height);
			
			// Slide distance derived from the panel rect. Example: origin.y -150, height 200 and
			// initial place 0 give a gap of -150 - (0 - 200) = 50.
			float aDistanceGap = aSceneBGFrame.origin.y - (mInitialPlaceForBottomElement - aSceneBGFrame.size.height);
			
			float aFinalPosition;
			
			// Direction -1 moves to origin.y + gap (-100 in the example); any other value moves to
			// origin.y + height - gap (0 in the example).
			if (inMoveDirection == -1)
			{
				aFinalPosition = aSceneBGFrame.origin.y + aDistanceGap;
			}
			else
			{
				aFinalPosition = aSceneBGFrame.origin.y + (aSceneBGFrame.size.height - aDistanceGap);
			}
			
			// Linear tween of the bottom panel's local Y over the shared UI panel speed.
			LeanTween.moveLocalY(mSceneBottom, aFinalPosition, SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed).setEase( LeanTweenType.linear );
		}
		
		public void OnTabSelected(int inTabIndex)
		{
			// Tab indexes are compared against the enum's int values; unknown indexes do nothing.
			switch (inTabIndex)
			{
			case (int)SCTableSetTabNames.eSCTableSetTabNormal:
				SCAudioManager.SC_PLAY_SFX("tap");
				mSelectedItemIndex = 0;
				SelectTabAndSlideCoverFlow(SCTableSetTabNames.eSCTableSetTabNormal);
				break;
				
			case (int)SCTableSetTabNames.eSCTableSetTabGarden:
				SCAudioManager.SC_PLAY_SFX("tap");
				mSelectedItemIndex = 0;
				SelectTabAndSlideCoverFlow(SCTableSetTabNames.eSCTableSetTabGarden);
				break;
			}
		}
		
		public void OnClickInfoButton()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			SetInfoTabState(!GetInfoTabState(), true);
		}
		
		//Coverflow Animation
		public void ShowCoverflowAnimation()
		{
			// Every branch does the same thing: set the carousel offset to mSelectedItemIndex and
			// start its slide animation.
			if (mSelectedItemIndex == 0)
			{
				if (mCoverFlowElement.GetOffset() == 0.0)
				{
					mCoverFlowElement.SetOffset(mSelectedItemIndex);
					mCoverFlowElement.SetSlideAnimation();
				}
				else
				{
					mCoverFlowElement.SetOffset(mSelectedItemIndex);
					mCoverFlowElement.SetSlideAnimation();
				}
			}
			else
			{
				mCoverFlowElement.SetOffset(mSelectedItemIndex);
				mCoverFlowElement.SetSlideAnimation();
			}
		}
		
		/// <summary>
		/// Locked-state overlay toggled by UpdateControls.
		/// </summary>
		public GameObject mLockedUI;
		/// <summary>
		/// Shows the unlock-level message on iPad, written by UpdateControls.
		/// </summary>
		public Text mStarUnlockText;

	}
}
