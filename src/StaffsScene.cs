/*
 * Runs the staff store dialog. It has a chefs tab that lists cook and part-time cook actors, and a
 * boosters tab that lists a fixed set of waiter-related entities. Each tab is shown as a
 * cover-flow carousel, and the selected item drives the name, description, lock state and buy
 * controls. SetupScene restores a tab and an index through LoadPreviousState, which calls
 * SelectTab to rebuild mCoverFlowItems, sort it by unlock level, create one carousel element per
 * entity and refresh the panels through UpdateScene. The carousel reports selection changes back
 * through SelectedCoverFlowElementIndex. Purchases spend coins, cash through an instant-hire
 * dialog, or chef hats for speedy service, and CloseDialog saves the tab and index in the UI
 * manager for the next opening.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Serves as the carousel's delegate. mCoverFlowItems and mSelectedItemIndex are the state
	/// shared by every update and purchase method, so the index must stay inside the list whenever
	/// the list is non-empty.
	/// </summary>
	public class StaffsScene : DialogScene, CCoverFlowDelegate
	{
		public GameObject mContainer;
		public GameObject mCoinHolder;
		public GameObject mApplianceBoost;
		public GameObject mApplianceImage;
		public GameObject mCloseButton;
		public Button mBuyButton;
		public Text mStoreHeaderText;
		public GameObject mLockBg;
		public GameObject mLock;
		public GameObject mTop;
		public GameObject mBottom;
		public TabOnOffControl mTabCheffsButton;
		public TabOnOffControl mTabStaffButton;
		public Text mNameText;
		public Text mDescriptionText;
		public Text mRequiredText;
		public Text mCoinText;
		public Text mEnergyText;
		public Text mBuyButtonText;
		public GameObject mDescriptionPanel;
		public OnOffControl mInfoTab;
		public Text mLockedText;
		public GameObject mTapArea;
		public GameObject mTabCheffsNewIcon;
		public Text mTabCheffsNewIconNotifText;
		public GameObject mTabStaffNewIcon;
		public Text mTabStaffNewIconNotifText;
		public GameObject mChefHatIcon;
		public GameObject mServingsCountIcon;
		public GameObject mServeIndicatorIcon;
		public Button mMinusButton;
		public Button mPlusButton;
		public Text mSpeedyCountText;
		public Text mSpeedUpHatText;
		public GameObject mShoesIcon;
		/// <summary>
		/// Carousel that holds one instantiated element per entry of mCoverFlowItems, in the same
		/// order. Its delegate is set in SetupScene and cleared in OnDestroy.
		/// </summary>
		public CoverFlowElement mCoverFlowElement;
		/// <summary>
		/// Prefab cloned once per carousel entry in GetElementsForEntities; every tab uses it as
		/// the outer element.
		/// </summary>
		public GameObject mCoverFlowItemGORef;
		/// <summary>
		/// Prefab placed inside a booster entry only when that entry is the waiter-skates currency
		/// item.
		/// </summary>
		public GameObject mWaiterSkatesGORef;
		/// <summary>
		/// Prefab placed inside every chefs-tab entry; it supplies the chef image and the appliance
		/// image.
		/// </summary>
		public GameObject mStaffListGORef;
		public GameObject mCoinIcon;
		public Button mSpeedUpButton;
		public GameObject mBoostInfoHolder;
		public Text mBoostValueText;
		public Text mBoostSpeedUpText;
		/// <summary>
		/// Shown when no speedy service is active, so the player can choose a servings count.
		/// </summary>
		public GameObject mServeringCounter;
		/// <summary>
		/// Shown instead of the servings counter while a speedy service count is still running.
		/// </summary>
		public GameObject mRemainingServing;
		public Text mRemainingServingText;
		public Image mSpeedyChefHatIcon;
		public Text mHiredText;

		/// <summary>
		/// Entities in carousel order, sorted by GetUnlockLevelForStaff. An index into this list is
		/// also an index into the carousel elements.
		/// </summary>
		protected List<SCGameEntity> mCoverFlowItems;
		/// <summary>
		/// Zero until SetupScene sets it from the device type and the carousel frame height. It
		/// sizes every carousel element and places the NEW labels.
		/// </summary>
		protected CSize mElementSize ;
		/// <summary>
		/// Position of the current selection in mCoverFlowItems. SelectTab resets it to 0 when it
		/// is past the end of a rebuilt list.
		/// </summary>
		protected int mSelectedItemIndex;
		/// <summary>
		/// Set only by SetSelectedTab. When true, LoadPreviousState opens mCurrentSelectedTab
		/// directly and skips the new-item and saved-state lookups.
		/// </summary>
		protected bool mHasTabToSelect;
		/// <summary>
		/// Tab whose list is loaded in mCoverFlowItems. RestorePreviousTab reads it to switch off
		/// the old tab button before SelectTab replaces it.
		/// </summary>
		protected SCStaffsTabNames mCurrentSelectedTab;
		/// <summary>
		/// Local y position of mBottom, recorded once in Awake before any layout change.
		/// </summary>
		protected float mInitialPlaceForBottomElement;
		/// <summary>
		/// Servings chosen for waiter skates. UpdateControls starts it at the entity's capacity
		/// factor, and the plus and minus buttons keep it between that factor and 100.
		/// </summary>
		protected int mCurrentSelectedServingsCount;
		/// <summary>
		/// Chef hat price of mCurrentSelectedServingsCount. IncreaseServings and DecreaseServings
		/// change it step by step, and BuyButtonTapped charges it.
		/// </summary>
		protected int mChefHatCount;

		//	Awake is called when the script instance is being loaded.
		public override void Awake ()
		{
			// Resets the selection and tab to their defaults and records the bottom panel height
			// before SetupScene runs. SetupScene then overwrites these values through
			// LoadPreviousState.
			base.Awake ();
			mElementSize = CGeometry.CSizeMake (0, 0);
			mSelectedItemIndex = 0;
			mCurrentSelectedTab = SCStaffsTabNames.eSCStaffsTabPurchase;
			mInitialPlaceForBottomElement = mBottom.transform.localPosition.y;
			mHasTabToSelect = false;
			CanCloseDialogForOutsideTap = true;

			// Hides the shared UI buttons while the store is open. On devices other than iPad it
			// also hides the top menu. OnDestroy applies the opposite settings.
			if (SCUserInterfaceManager.Instance ().GetUserInterfaceScene () != null) {
				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetUIButtonsVisibility (false, true, false);
				if (!SCUtilities.IsDeviceIPad ()) {
					SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetUITopMenuVisibility (false, true);
				}
			}
		}

		/// <summary>
		/// Restores the UI visibility that Awake hid and detaches this scene as the carousel
		/// delegate, so later carousel events do not reach a destroyed scene. It then hides the
		/// banner ad that SetupScene showed.
		/// </summary>
		public override void OnDestroy ()
		{
			if (SCUserInterfaceManager.Instance ().GetUserInterfaceScene () != null) {
				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetUIButtonsVisibility (true, true, false);
				if (!SCUtilities.IsDeviceIPad ()) {
					SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetUITopMenuVisibility (true, true);
				}
			}
			mCoverFlowElement.SetDelegate (null);
			SCAdManager.Instance.HideBannerAd (SCBannerAdConfigId.eSCBannerAdConfigIdStaffs);
			base.OnDestroy ();
		}
		/// <summary>
		/// Hides the staff banner ad when the instance is finalized, as OnDestroy and CloseDialog
		/// also do.
		/// </summary>
		~StaffsScene ()
		{
			SCAdManager.Instance.HideBannerAd (SCBannerAdConfigId.eSCBannerAdConfigIdStaffs);
		}

		//	SetupScene is called when the scene is pushed on the stack.
		public override void SetupScene ()
		{
			// Apply Text
			base.SetupScene ();

			// Applies text styles keyed by configuration names; the strings shown are set later
			// from localization keys.
			SCTextConfigManager.Instance ().ApplyTextToTextComponent (mStoreHeaderText, "store_header_text");

			if (mTop != null) {
				SCTextConfigManager.Instance ().ApplyTextToTextComponent (mNameText, "staff_scene_name");
				mNameText.text = string.Empty;

				if (mBoostValueText != null) {
					SCTextConfigManager.Instance ().ApplyTextToTextComponent (mBoostValueText, "staff_scene_anergy");
					SCTextConfigManager.Instance ().ApplyTextToTextComponent (mBoostSpeedUpText, "staff_scene_anergy");
					mBoostSpeedUpText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("SC_COOKING_SPEEDUP");
					mBoostValueText.text = "0";
				}

				mLock.SetActive (false);
				if (mApplianceImage != null) {
					mApplianceImage.SetActive (false);
				}
				if (mApplianceBoost != null) {
					mApplianceBoost.SetActive (true);
				}
				mTabCheffsNewIcon.SetActive (false);
				mTabCheffsNewIconNotifText.text = "0";

				mTabStaffNewIcon.SetActive (false);
				mTabStaffNewIconNotifText.text = "0";

				// The carousel is initialized and given this scene as delegate before
				// LoadPreviousState, because SelectTab fills it with elements.
				mCoverFlowElement.Initialize ();
				mCoverFlowElement.SetDelegate (this);

				// Each element is 300 units wide on iPad and 210 elsewhere, and as tall as the
				// carousel frame. With a frame 400 high on a phone, for example, elements are 210
				// by 400.
				CRect cfRect = mCoverFlowElement.GetFrame ();

				if (SCUtilities.IsDeviceIPad ()) {
					mElementSize = CGeometry.CSizeMake (300, cfRect.size.height);
				}  else {
					mElementSize = CGeometry.CSizeMake (210, cfRect.size.height);
				}
			}

			if (mBottom != null) {
				SCTextConfigManager.Instance ().ApplyTextToTextComponent (mRequiredText, "staff_scene_req");
				mRequiredText.gameObject.SetActive (false);
				SCTextConfigManager.Instance ().ApplyTextToTextComponent (mBuyButtonText, "staff_scene_hire");
				SCTextConfigManager.Instance ().ApplyTextToTextComponent (mDescriptionText, "staff_scene_desc");

				SCTextConfigManager.Instance ().ApplyTextToTextComponent (mLockedText, "staff_scene_lckd");
				mLockedText.gameObject.SetActive (false);

				SCTextConfigManager.Instance ().ApplyTextToTextComponent (mSpeedUpHatText, "staff_scene_speed_up_hat");
				SCTextConfigManager.Instance ().ApplyTextToTextComponent (mSpeedyCountText, "staff_scene_speedy_cnt");

				mHiredText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("SC_WAITER_HIRED");
			}

			// The list must exist before LoadPreviousState, because SelectTab calls Clear on it
			// first.
			mCoverFlowItems = new List<SCGameEntity>();
			mCurrentSelectedServingsCount = 0;
			mChefHatCount = 0;

			// Picks the tab and index, then builds the carousel for them through SelectTab.
			LoadPreviousState ();

			// The carousel stays hidden until DialogShowComplete shows it after the dialog's show
			// animation.
			mCoverFlowElement.gameObject.SetActive (false);
			
			SetInfoTabState (false, false); 

			SCAdManager.Instance.LoadBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdStaffs);
			SCAdManager.Instance.ShowBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdStaffs);
		}

		/// <summary>
		/// Runs after the dialog's show animation. It reveals the carousel, slides it to the
		/// selected index, and on devices other than iPad stops the tile map from rendering behind
		/// the dialog.
		/// </summary>
		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);

			mCoverFlowElement.gameObject.SetActive(true);
			ShowSubBgAnimation(1);

			if (SCTutorialManager.Instance().GetIsTutorialActive() && SCTutorialManager.Instance().GetCurrentTutorialNumber() == TutorialNo.TUTORIAL_NO_213)
			{
			}

			ShowCoverflowAnimation();

			if (!SCUtilities.IsDeviceIPad ()) {
				SCGameObjectManager.Instance.GetTileMapScene ().CanRender (false);
			}
		}

		public void ShowBottomPanelWithAnimation()
		{
		}

		/// <summary>
		/// Callback for the end of the bottom panel's move-up animation; it reapplies the
		/// description panel state from the info tab state.
		/// </summary>
		public void BottomPanelMoveUpAnimDidEnd(object inObject, bool isFromTutorial = false)
		{
			SetDescriptionPanelState (GetInfoTabState (), isFromTutorial);

			ShowSubBgAnimation(1);
		}

		/// <summary>
		/// Computes the player level at which a staff entity can be hired, and the sort order of
		/// the carousel. It starts from the entity's own unlock level. If the first associated item
		/// is 1021, the level is shifted by the garden restaurant constructed level minus one: a
		/// constructed level of 3 and an unlock level of 5 give 7, while a constructed level of 1
		/// or less gives 99. Fixed entity IDs and currency entities then replace the result
		/// outright.
		/// </summary>
		public int GetUnlockLevelForStaff (SCGameEntity inStaffEntity)
		{
			int unlockLevel = 1;

			if (inStaffEntity != null) {

				unlockLevel = inStaffEntity.GetUnlockLevel ();

				if (inStaffEntity.GetAssociatedItems ().Count > 0 
				    && inStaffEntity.GetAssociatedItems ()[0].mItemID == 1021) {

					int gardenContructedLevel = 0;
					gardenContructedLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel () - 1;
					if (gardenContructedLevel > 0) {
						unlockLevel = gardenContructedLevel + unlockLevel;
					} else {
						unlockLevel = 99;
					}
				}

			}

			// These assignments run after the garden adjustment, so they override it for the
			// listed IDs and for any currency entity.
			if (inStaffEntity.GetEntityID () == 6020) {		// Garden Wader
				unlockLevel = 4;
			} else if (inStaffEntity.GetEntityID () == 6015) {		// Hoverboard Skates
				unlockLevel = 2;
			} else if (inStaffEntity.GetEntityID () == 6025) {		// 3rd waiter
				unlockLevel = 3;
			} else if (inStaffEntity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeCurrency) {
				unlockLevel = 1;
			}

			
			return unlockLevel;
		}

		/// <summary>
		/// Always reports the info tab as closed, so callers that toggle or check it act on false.
		/// </summary>
		private bool GetInfoTabState ()
		{
			bool inState = false;
			return inState;
		}

		public void SetInfoTabState (bool inState, bool shouldAnimate)
		{
		}

		/// <summary>
		/// Turns on the description text only when a tutorial asks for it and the bottom panel
		/// exists; otherwise it changes nothing.
		/// </summary>
		public void SetDescriptionPanelState(bool inState, bool isFromTutorial = false)
		{
			if (mBottom != null && isFromTutorial)
			{
				mDescriptionText.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Adds one step of the entity's multiplier to the servings count, capped at 100. At or
		/// below the capacity factor, the hat cost is the base GetChefHatsRequired. Above it, the
		/// level limit for the new count is added to the running hat cost. For example, with a
		/// multiplier of 10 and a capacity factor of 20, moving from 20 to 30 adds the limit for
		/// count 30.
		/// </summary>
		public void IncreaseServings()
		{
			if (mCoverFlowItems.Count > 0) {
				SCGameEntity entity = mCoverFlowItems [mSelectedItemIndex];
				if (entity != null) {
					mCurrentSelectedServingsCount += entity.GetMultiplier ();
					// Even after the cap, hats would still be added. UpdateServings disables the
					// plus button at 100, so the UI cannot reach this step with the count already
					// at 100.
					if (mCurrentSelectedServingsCount > 100) {
						mCurrentSelectedServingsCount = 100;
					}
					if(mCurrentSelectedServingsCount <= entity.GetCapacityFactor()) {
						mChefHatCount = entity.GetChefHatsRequired();
					} else {
						int multiPlierFactor = entity.GetLevelLimitFor (entity.GetNextLimitLevelForLevel (mCurrentSelectedServingsCount));
						mChefHatCount += multiPlierFactor;
					}
				}
				UpdateServings();
			}
		}

		/// <summary>
		/// Reverses IncreaseServings. The hat change is computed from the count before it is
		/// reduced, so stepping from 30 back to 20 removes the same limit for count 30 that the
		/// increase added. The count is then lowered by the multiplier and never goes below the
		/// capacity factor.
		/// </summary>
		public void DecreaseServings()
		{
			if (mCoverFlowItems.Count > 0) {
				SCGameEntity entity = mCoverFlowItems [mSelectedItemIndex];
				if (entity != null) {
					if(mCurrentSelectedServingsCount <= entity.GetCapacityFactor()) {
						mChefHatCount = entity.GetChefHatsRequired();
					} else {
						int multiPlierFactor = entity.GetLevelLimitFor (entity.GetNextLimitLevelForLevel (mCurrentSelectedServingsCount));
						mChefHatCount -= multiPlierFactor;
					}
					mCurrentSelectedServingsCount -= entity.GetMultiplier ();
					if (mCurrentSelectedServingsCount < entity.GetCapacityFactor ()) {
						mCurrentSelectedServingsCount = entity.GetCapacityFactor ();
					}
				}
				UpdateServings();
			}
		}

		/// <summary>
		/// Enables plus below 100 and minus above the capacity factor, then shows the hat cost and
		/// the servings count, for example "x30".
		/// </summary>
		public void UpdateServings ()
		{
			if (mCoverFlowItems.Count > 0) {
				SCGameEntity entity = mCoverFlowItems [mSelectedItemIndex];
				if (entity != null) {
					bool isPlusEnabled = (mCurrentSelectedServingsCount < 100);
					bool isMinusEnabled = (mCurrentSelectedServingsCount > entity.GetCapacityFactor ());
					mPlusButton.interactable = isPlusEnabled;
					mMinusButton.interactable = isMinusEnabled;
					mSpeedUpHatText.text = string.Format("{0}",mChefHatCount);
					mSpeedyCountText.text =  "x" + string.Format("{0}",mCurrentSelectedServingsCount);
				}
			}
		}

		/// <summary>
		/// Orders the carousel list by ascending unlock level. List.Sort is not stable, so items
		/// with equal levels may come out in any order.
		/// </summary>
		public void SortCoverFlowItems ()
		{
			if (mCoverFlowItems.Count > 0) {
				mCoverFlowItems.Sort (SCStaffsSceneSort);
			}
		}

		/// <summary>
		/// Comparison for List.Sort that ranks two entities by GetUnlockLevelForStaff.
		/// CheckForNewItemIndex uses it too, so its indices match the carousel order.
		/// </summary>
		private int SCStaffsSceneSort (SCGameEntity entity1, SCGameEntity entity2)
		{
			return GetUnlockLevelForStaff (entity1).CompareTo (GetUnlockLevelForStaff (entity2));
		}

		/// <summary>
		/// Stores the selected index and tab in the UI manager's save state under this class name.
		/// The dictionary is registered with the manager when it is first created, then filled.
		/// </summary>
		public void SaveCurrentState()
		{
			Dictionary<string, object> saveStateDictionary = SCUserInterfaceManager.Instance().GetSaveState(typeof(StaffsScene).ToString());
			if (saveStateDictionary == null)
			{
				saveStateDictionary = new Dictionary<string, object>();
				SCUserInterfaceManager.Instance().SaveState(typeof(StaffsScene).ToString(), saveStateDictionary);
			}
			
			// Keys come from the field names through the expression lambdas, so LoadPreviousState
			// must read them with the same expressions. The tab is stored as an int.
			AddToDictionary(saveStateDictionary, CUtilities.GetMemberName<int>(()=>mSelectedItemIndex), mSelectedItemIndex);
			AddToDictionary(saveStateDictionary, CUtilities.GetMemberName<SCStaffsTabNames>(()=>mCurrentSelectedTab), (int)mCurrentSelectedTab);
		}
		
		/// <summary>
		/// Inserts the key or overwrites its existing value, so repeated saves never throw on a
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
		
		/// <summary>
		/// Chooses the starting tab and index in priority order: an explicit SetSelectedTab call,
		/// then the first newly unlocked item found by CheckForNewItemIndex, then the saved state,
		/// and finally the chefs tab at index 0.
		/// </summary>
		public void LoadPreviousState()
		{
			if(mHasTabToSelect)
			{
				SelectTab(mCurrentSelectedTab);
			}
			else
			{
				bool isNewItemIndex = CheckForNewItemIndex();
				if(isNewItemIndex)
				{
					SelectTab(mCurrentSelectedTab);
				}
				else
				{
					Dictionary<string, object> saveStateDictionary = SCUserInterfaceManager.Instance().GetSaveState(typeof(StaffsScene).ToString());
					if (saveStateDictionary != null)
					{
						// Both keys must be present when the dictionary exists; SaveCurrentState
						// always writes both.
						mCurrentSelectedTab = (SCStaffsTabNames)saveStateDictionary[CUtilities.GetMemberName<SCStaffsTabNames>(()=>mCurrentSelectedTab)];
						mSelectedItemIndex = Convert.ToInt32(saveStateDictionary[CUtilities.GetMemberName<int>(()=>mSelectedItemIndex)]);
						SelectTab(mCurrentSelectedTab);
					}
					else
					{
						mSelectedItemIndex = 0;
						SelectTab(SCStaffsTabNames.eSCStaffsTabPurchase);
					}
				}
			}
		}
		
		/// <summary>
		/// Takes effect only if called after Awake, which clears the flag, and before SetupScene,
		/// which runs LoadPreviousState.
		/// </summary>
		public void SetSelectedTab(SCStaffsTabNames inTab)
		{
			mCurrentSelectedTab = inTab;
			mHasTabToSelect = true;
		}
		
		/// <summary>
		/// Rebuilds the carousel for a tab. It switches off the old tab button, loads and sorts
		/// that tab's entities, creates their elements, sets the buy button, clamps the selection,
		/// refreshes the panels, updates the NEW badges on both tabs, and slides the carousel to
		/// the selection.
		/// </summary>
		public void SelectTab(SCStaffsTabNames inSelectedTab)
		{
			mCoverFlowItems.Clear();

			// Must run before mCurrentSelectedTab is replaced, because it uses that field to find
			// which tab button to switch off.
			RestorePreviousTab();

			mCurrentSelectedTab = inSelectedTab;
			switch (inSelectedTab) {
				case SCStaffsTabNames.eSCStaffsTabPurchase:
					if (mStoreHeaderText != null) {
						mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_STAFF_CHEFS_HDR"));
					}
					mTabCheffsButton.SetState(true);
					// The chefs list is the cook list from the entity manager with the part-time
					// cooks appended.
					mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorTypes.eSCActorTypeCook);
					List<SCGameEntity> gardenChefCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorTypes.eSCActorTypePartTimeCook);
					
					mCoverFlowItems.AddRange(gardenChefCoverFlowItems);
					break;
				case SCStaffsTabNames.eSCStaffsTabBoosters:
					if (mStoreHeaderText != null) {
						mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_STAFF_WAITERS_HDR"));
					}
					mTabStaffButton.SetState(true);

					// The booster list is fixed. Entity 15006 is included only once its unlock
					// level is reached; the three waiter entities are always added.
					SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity (15006);		// Garden Pest Control
					if (entity != null && entity.GetUnlockLevel() <= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()) {
						mCoverFlowItems.Add (entity);
					}

					SCGameEntity entity1 = SCGameEntityManager.Instance.GetGameEntity(6025);	// 3rd waiter
					mCoverFlowItems.Add (entity1);

					SCGameEntity entity2 = SCGameEntityManager.Instance.GetGameEntity(6020);	// Garden Wader
					mCoverFlowItems.Add (entity2);
					
					SCGameEntity entity3 = SCGameEntityManager.Instance.GetGameEntity(6015);   // Hoverboards skate
					mCoverFlowItems.Add (entity3);

					break;
				default:
					break;
			}

			//	Sort Cover Flow Elements
			SortCoverFlowItems();
			
			// Assigned field by field, so each device branch must set all six fields before the
			// value is passed to the carousel.
			CoverFlowInfo info ;

			if (SCUtilities.IsDeviceIPad()) {
				info.numberOfElements = mCoverFlowItems.Count;
				info.gapBetweenElement = 225;
				info.visibleCountOfElementInOneEnd = 1;
				info.elementSize = mElementSize;
				info.elementScaleValue = 1.9f;
				info.elementYDisplacementValue = -45;
			} else {
				info.numberOfElements = mCoverFlowItems.Count;
				info.gapBetweenElement = 130;
				info.visibleCountOfElementInOneEnd = 1;
				info.elementSize = mElementSize;
				info.elementScaleValue = 2.2f;
				info.elementYDisplacementValue = -20;
			}

			// Built after sorting, so element i shows mCoverFlowItems[i].
			List<CoverFlowItem> coveritem = GetElementsForEntities ();
			mCoverFlowElement.InitializeAndCreateCoverFlowElements(info, coveritem);
			
			// An empty list leaves the buy button disabled, with greyed text and coin.
			mBuyButton.interactable = (mCoverFlowItems.Count>0);
			
			if(!mBuyButton.IsInteractable())
			{
				Text_Ext.SetButtonTextEnable(mBuyButtonText, false);
				mCoinIcon.GetComponent<Image>().SetGrayScale(true);
			}
			else
			{
				Text_Ext.SetButtonTextEnable(mBuyButtonText, true);
				mCoinIcon.GetComponent<Image>().material = null;
			}			
			
			// Sanity check
			if(mSelectedItemIndex >= mCoverFlowItems.Count)
			{
				mSelectedItemIndex = 0;
			}
			
			UpdateScene (null);

			// Reset New in selected tab
			mTabCheffsNewIcon.SetActive(false);
			// The chefs badge counts unlocked cooks plus part-time cooks and appears only when
			// that total is above zero.
			int newCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorTypes.eSCActorTypeCook);
			newCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorTypes.eSCActorTypePartTimeCook);
			if(newCount > 0)
			{
				mTabCheffsNewIcon.SetActive(true);
				mTabCheffsNewIconNotifText.text = CUtilities.CStringWithFormat("%d", newCount);
			}

			mTabStaffNewIcon.SetActive(false);
			// The staff badge adds unlocked waiters, mini assistants and waiter-skates currency
			// entities.
			newCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorTypes.eSCActorTypeWaiter);
			newCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorTypes.eSCActorTypeMiniAssistant);
			newCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeCurrency, (uint)SCCurrencyType.eSCCurrencyWaiterSkates);
			if(newCount > 0)
			{
				mTabStaffNewIcon.SetActive(true);
				mTabStaffNewIconNotifText.text = string.Format("{0}",newCount);
			}
			ShowCoverflowAnimation();
		}

		/// <summary>
		/// Looks for the first newly unlocked item, checking the chefs tab first and then the
		/// boosters tab. It builds each list exactly as SelectTab does, sorted the same way, so the
		/// index it stores matches the carousel position. On a match it sets mSelectedItemIndex and
		/// mCurrentSelectedTab and returns true; otherwise it changes nothing and returns false.
		/// </summary>
		public bool CheckForNewItemIndex()
		{
			bool isNewItemIndex = false;

			//Generating chefsList
			List<SCGameEntity> chefsList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorTypes.eSCActorTypeCook);
			List<SCGameEntity> gardenChefCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorTypes.eSCActorTypePartTimeCook);
			
			chefsList.AddRange(gardenChefCoverFlowItems);

			if (chefsList.Count > 0) {
				chefsList.Sort (SCStaffsSceneSort);
			}

			for (int i = 0; i < chefsList.Count; i++) {

				SCGameEntity entity = chefsList [i];
				if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
				{
					mSelectedItemIndex = i;
					mCurrentSelectedTab = SCStaffsTabNames.eSCStaffsTabPurchase;
					isNewItemIndex = true;
					break;
				}
			}

			//Generating Staffslist
			if (isNewItemIndex == false) {
				List<SCGameEntity> staffsList = new List<SCGameEntity> ();

				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(15006);		// Garden Pest Control
				if (entity != null && entity.GetUnlockLevel() <= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()) {
					staffsList.Add (entity);
				}
				
				SCGameEntity entity1 = SCGameEntityManager.Instance.GetGameEntity(6025);	// 3rd waiter
				staffsList.Add (entity1);
				
				SCGameEntity entity2 = SCGameEntityManager.Instance.GetGameEntity(6020);	// Garden Wader
				staffsList.Add (entity2);
				
				SCGameEntity entity3 = SCGameEntityManager.Instance.GetGameEntity(6015);   // Hoverboards skate
				staffsList.Add (entity3);
				staffsList.Sort (SCStaffsSceneSort);

				for (int i = 0; i < staffsList.Count; i++) {
					
					SCGameEntity staffEntity = staffsList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(staffEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentSelectedTab = SCStaffsTabNames.eSCStaffsTabBoosters;
						isNewItemIndex = true;
						break;
					}
				}
			}
			
			return isNewItemIndex;
		}

		/// <summary>
		/// Creates one carousel element per entry of mCoverFlowItems for the current tab and
		/// returns them in list order. Chef entries get a staff list element with the chef image
		/// and, when an appliance is associated, a delayed appliance image. Booster entries get an
		/// item image or the skates element. Newly unlocked entries get a NEW label.
		/// </summary>
		public List<CoverFlowItem> GetElementsForEntities()
		{
			List<CoverFlowItem> coverItems = new List<CoverFlowItem> ();

			if(mCurrentSelectedTab == SCStaffsTabNames.eSCStaffsTabPurchase)
			{
				for (int i = 0; i < mCoverFlowItems.Count; i++)
				{
					SCGameEntity entity = mCoverFlowItems [i];
					GameObject csElem = GameObject.Instantiate (mCoverFlowItemGORef);
					CoverFlowItem coverItem = csElem.GetComponent<CoverFlowItem> ();

					coverItem.SetFrame(CGeometry.CRectMake(0, 0, mElementSize.width, mElementSize.height));
					coverItem.SetColor (SCDefaults.SC_CLEAR_COLOR);

					// Load Element Images
					{
						GameObject staffListElemGO = GameObject.Instantiate (mStaffListGORef);
						staffListElemGO.transform.SetParent (csElem.transform);
						staffListElemGO.transform.localPosition = Vector3.zero;
						staffListElemGO.transform.localScale = Vector3.one;
						// On iPad the inner element is raised by its own height inside the
						// carousel element.
						if (SCUtilities.IsDeviceIPad ()) {
							Vector3 pos = Vector3.zero;
							pos.y = staffListElemGO.GetComponent<RectTransform> ().rect.height;
							staffListElemGO.transform.localPosition = pos;
						}
						StaffListElement wsElem = staffListElemGO.GetComponent<StaffListElement> ();

						if (entity.GetAssociatedItems ().Count > 0) {
							uint associatedApplianceNumber = (uint)(entity.GetAssociatedItems () [0].mItemID);
							SCGameEntity applianceEntity = SCGameEntityManager.Instance.GetGameEntity (associatedApplianceNumber);

							(wsElem.mAppliance).color = UIUtilities.ConvertToUnityColor (SCDefaults.SC_CLEAR_COLOR);

							// Appliance images load with a delay that grows with distance from the
							// selection. With a selection of 3, items 2 and 4 wait one offset step
							// and item 0 waits three. With a selection of 0, the offset is simply
							// the item index.
							int staggerOffset = i;
							if (mSelectedItemIndex > 0) {
								//if the selected index is more than 0 then we will have to deal with the negative delays.
								staggerOffset = Math.Abs (i - mSelectedItemIndex);
							}

							// The delayed call is bound to the carousel element and captures
							// applianceEntity and wsElem from this loop pass, so each element
							// loads its own appliance.
							LeanTween.delayedCall (csElem, (SC_ITEM_LOAD_START_DELAY / 2) + (SC_ITEM_LOAD_OFFSET_DELAY * staggerOffset), () => {
								LoadEntityImageToElement (applianceEntity, wsElem.mAppliance);
							});

						} else {
							wsElem.mAppliance.gameObject.SetActive(false);
						}
						// The chef image loads at once; only the appliance image is delayed.
						LoadEntityImageToElement (entity, wsElem.mChef);
					}

					//Add Now Literal for New Unlocked Items
					if(SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID())) {
						// The NEW label's x is half the element width minus the scaled label width
						// times widthFactor. For example, on a phone with a 210-wide element and a
						// 40-wide label, x = 105 - 30 = 75. The y offset works the same way with
						// heightFactor.
						CSize newSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);
						float widthFactor = 0.75f;
						float heightFactor = 0.5f;
						if (SCUtilities.IsDeviceIPad()) {
							widthFactor = 0.5f;
						}
						UIUtilities.AddLocalizedText("NEW",  csElem.transform,
						                          CGeometry.CRectMake(mElementSize.width *0.5f - (newSize.width * widthFactor), mElementSize.height *0.5f - (newSize.height * heightFactor), newSize.width, newSize.height), 0);
					}

					// Apply text
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mBoostValueText, "staff_scene_anergy");
					// Every pass overwrites the shared boost text, so after the loop it holds the
					// last item's multiplier until UpdateDescription sets it for the selection.
					mBoostValueText.text = CUtilities.CStringWithFormat("%d%%", entity.GetMultiplier());

					coverItems.Add(coverItem);
				}
			}
			else if(mCurrentSelectedTab == SCStaffsTabNames.eSCStaffsTabBoosters)
			{
				for (int i = 0; i < mCoverFlowItems.Count; i++)
				{
					SCGameEntity entity = mCoverFlowItems [i];
					
					GameObject csElem = GameObject.Instantiate (mCoverFlowItemGORef);
					RectTransform csRT = csElem.GetComponent<RectTransform> ();
					csRT.localPosition = Vector3.zero;
					csRT.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, mElementSize.width);
					csRT.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, mElementSize.height);
					CoverFlowItem coverItem = csElem.GetComponent<CoverFlowItem> ();
					coverItem.SetColor (SCDefaults.SC_CLEAR_COLOR);

					WaiterSkatesElement wsElem = null;
                    // The waiter-skates currency item replaces the plain image with the skates
                    // element. The boot is always shown; the second and third images appear only
                    // when hoverboard skates objects or third-waiter objects exist in the game.
                    if (entity.GetEntityType ()== SCGameEntityTypes.eSCGameEntityTypeCurrency && entity.GetEntitySubType() == (uint)SCCurrencyType.eSCCurrencyWaiterSkates) {
						coverItem.mItemImage.gameObject.SetActive (false);
												
						GameObject wsElemGO = GameObject.Instantiate (mWaiterSkatesGORef);
						wsElemGO.transform.SetParent(csElem.transform);
						wsElemGO.transform.localPosition = Vector3.zero;
						wsElemGO.transform.localScale = Vector3.one;
						wsElem = wsElemGO.GetComponent<WaiterSkatesElement>();
						
						List<SCGameObject> hoverboardSkatesObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(6015);		//Hoverboard Skates
						List<SCGameObject> thirdWaiterObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(6025);     //3rd waiter

						wsElem.mSkatingBoot.SetActive(true);
						wsElem.mWaiterSkatesTwo.SetActive(hoverboardSkatesObjects.Count > 0);
						wsElem.mWaiterSkatesThree.SetActive(thirdWaiterObjects.Count > 0);
					} else {
						LoadEntityImageToElement (entity, coverItem.mItemImage);
					}

					// Begin Now
					if(SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID())) {
						CSize newSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);
						float widthFactor = 0.75f;
						float heightFactor = 0.5f;
						
						// NEW label factors differ by device and item. On iPad the skates use 0.5
						// and -0.30, which puts the label above the centre line, and other items
						// use 1.00 and 0.5. On a phone the skates use 0.75 and 0.30, and other
						// items use 1.30 and 0.5.
						if (SCUtilities.IsDeviceIPad()) {
							widthFactor = 0.5f;

							if (entity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeCurrency && entity.GetEntitySubType () == (uint)SCCurrencyType.eSCCurrencyWaiterSkates) {
								heightFactor = -0.30f;
							} else {
								widthFactor = 1.00f;
							}

						} else if (entity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeCurrency && entity.GetEntitySubType () == (uint)SCCurrencyType.eSCCurrencyWaiterSkates) {
							widthFactor = 0.75f;
							heightFactor = 0.30f;
						} else {
							widthFactor = 1.30f;
						}

						UIUtilities.AddLocalizedText("NEW",  csElem.transform, 
						                             CGeometry.CRectMake(mElementSize.width *0.5f - (newSize.width * widthFactor), mElementSize.height *0.5f - (newSize.height * heightFactor), newSize.width, newSize.height), 0);
					}
					// End Add Now Literal
					
					coverItems.Add(coverItem);
				}
			}
			
			return coverItems;
		}

		/// <summary>
		/// Switches off the button of the tab currently stored in mCurrentSelectedTab; other values
		/// leave both buttons unchanged.
		/// </summary>
		public void RestorePreviousTab()
		{
			switch(mCurrentSelectedTab)
			{
			case SCStaffsTabNames.eSCStaffsTabPurchase:
				mTabCheffsButton.SetState(false);
				break;
			case SCStaffsTabNames.eSCStaffsTabBoosters:
				mTabStaffButton.SetState(false);
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Refreshes the description first and the controls second. UpdateControls can then
		/// override texts that UpdateDescription wrote, such as the skates description while speedy
		/// service is active.
		/// </summary>
		public void UpdateScene(object inVal)
		{
			UpdateDescription();
			UpdateControls ();
		}
		
		/// <summary>
		/// Fills the name, description, lock and requirement texts for the selected entity. In the
		/// chefs tab it picks one of three cases: a garden-locked 1021 item, a level-locked item,
		/// or an unlocked item. The booster tab is handled per entity ID or type. Nothing except
		/// the boost holder changes when the list is empty.
		/// </summary>
		public void UpdateDescription()
		{
			mBoostInfoHolder.SetActive (false);
			if(mCoverFlowItems.Count > 0)
			{
				SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
				uint currentLevel = 0;
				currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
				uint unlockLevel = (uint)GetUnlockLevelForStaff(entity);
				// Decorative tables placed in the game; the booster unlock checks below count
				// them.
				List<SCGameObject> tableList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeTable);
				bool isHired = false;

				mServeIndicatorIcon.SetActive(false);
				mServingsCountIcon.SetActive(false);
				mChefHatIcon.SetActive(false);
				mCoinIcon.SetActive(true);
				
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mRequiredText, "staff_scene_req");
				
				if (mCurrentSelectedTab == SCStaffsTabNames.eSCStaffsTabPurchase)
				{
					// If Selected Chef is Alisha Check if Garden Resaurant Constructed
					int gardenContructedLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel () - 1;
					// A garden constructed level below 2 leaves items tied to 1021 locked, with
					// the garden message, even before the level check.
					if (gardenContructedLevel <= 0 
					    && entity.GetAssociatedItems ().Count > 0 
					    && entity.GetAssociatedItems ()[0].mItemID == 1021) {
						mDescriptionText.gameObject.SetActive (true);
						mDescriptionText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("AVAILABLE_ON_HIRE_GARDEN_REST");
						if (mLockedText != null) {
							mLockedText.gameObject.SetActive (false);
						}
						mLock.SetActive (true);
						if (mApplianceBoost != null) {
							mApplianceBoost.SetActive (false);
						}
						mRequiredText.gameObject.SetActive (false);
					} else if (unlockLevel > currentLevel) {
						string lockedStr = CLocalizationManager.Instance ().GetLocalizedStringForKey ("AVAILABLE_ON_HIRE_AT_LEVEL");

						mDescriptionText.gameObject.SetActive (false);
						if (mLockedText != null) {
							mLockedText.text = CUtilities.CStringWithFormat (lockedStr, unlockLevel);
							mLockedText.gameObject.SetActive (true);
						}
						mLock.SetActive (true);
						if (mApplianceBoost != null) {
							mApplianceBoost.SetActive (false);
						}
						mRequiredText.gameObject.SetActive (false);

						SCCookingStationObject chefAppliance = GetAssociatedStation ();
						if (chefAppliance != null) {
							if (chefAppliance.GetAssociatedChef () == null) {
								uint recipesReqToHire = NumberOfRecipesRequiredToCook ();
								if (recipesReqToHire > 0) {

									string currentLanguage = CLocalizationManager.Instance ().GetSelectedLanguage ();
									string cookMoreLiteral = CLocalizationManager.Instance ().GetLocalizedStringForKey ("COOK_MORE");
									string appliance = CLocalizationManager.Instance ().GetLocalizedStringForKey (chefAppliance.GetGameEntityRef ().GetEntityName () + "_1");
									// CStringWithFormat fills arguments in order, so for Chinese,
									// Korean and Japanese the appliance name is passed before the
									// count to match those templates.
									if (!currentLanguage.Contains ("zh") && !currentLanguage.Contains ("ko") && !currentLanguage.Contains ("ja")) {
										cookMoreLiteral = CUtilities.CStringWithFormat (cookMoreLiteral, recipesReqToHire, appliance);
									} else {
										cookMoreLiteral = CUtilities.CStringWithFormat (cookMoreLiteral, appliance, recipesReqToHire);
									}

									mRequiredText.text = cookMoreLiteral;
									mRequiredText.gameObject.SetActive (true);
								} else {
									string boostCookTimeLiteral = CLocalizationManager.Instance ().GetLocalizedStringForKey ("BOOST_COOK_TIME");
									boostCookTimeLiteral = CUtilities.CStringWithFormat (boostCookTimeLiteral, CLocalizationManager.Instance ().GetLocalizedStringForKey (chefAppliance.GetGameEntityRef ().GetEntityName ()), entity.GetMultiplier ());
									mRequiredText.text = boostCookTimeLiteral;
									mRequiredText.gameObject.SetActive (true);

								}
							}
						}
					} else {
						mDescriptionText.gameObject.SetActive (true);
						mDescriptionText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey (entity.GetDescription ());
						mBoostInfoHolder.SetActive (true);
						if (mBoostValueText != null) {
							mBoostValueText.text = CUtilities.CStringWithFormat ("%d%%", entity.GetMultiplier ());
						}
						if (mLockedText != null) {
							mLockedText.gameObject.SetActive (false);
						}
						mLock.SetActive (false);
						if (mApplianceBoost != null) {
							mApplianceBoost.SetActive (true);
						}

						string currentLanguage = CLocalizationManager.Instance ().GetSelectedLanguage ();

						SCCookingStationObject chefAppliance = GetAssociatedStation ();
						// With no station placed yet, nothing has been cooked, so the full count
						// of the first associated item is shown as the recipes required. This
						// branch reads index 0 of the associated items.
						if (GetAssociatedStation () == null) {
							SCCharacterEntity chefEntity = (SCCharacterEntity)mCoverFlowItems [mSelectedItemIndex];
							int associatedApplianceNumber = chefEntity.GetAssociatedItems () [0].mItemID;
							SCGameEntity applianceEntity = SCGameEntityManager.Instance.GetGameEntity ((uint)associatedApplianceNumber);
							uint recipesRequired = (uint)(chefEntity.GetAssociatedItems () [0].mCount);

							string cookMoreLiteral = CLocalizationManager.Instance ().GetLocalizedStringForKey ("COOK_MORE");
							string appliance = CLocalizationManager.Instance ().GetLocalizedStringForKey (applianceEntity.GetEntityName () + "_1");

							if (!currentLanguage.Contains ("zh") && !currentLanguage.Contains ("ko") && !currentLanguage.Contains ("ja")) {
								cookMoreLiteral = CUtilities.CStringWithFormat (cookMoreLiteral, recipesRequired, appliance);
							} else {
								cookMoreLiteral = CUtilities.CStringWithFormat (cookMoreLiteral, appliance, recipesRequired);
							}

							mRequiredText.text = cookMoreLiteral;
							mRequiredText.gameObject.SetActive (true);
						} else if (chefAppliance.GetAssociatedChef () == null) {

							uint recipesReqToHire = NumberOfRecipesRequiredToCook ();
							if (recipesReqToHire > 0) {
								string cookMoreLiteral = CLocalizationManager.Instance ().GetLocalizedStringForKey ("COOK_MORE");
								string appliance = CLocalizationManager.Instance ().GetLocalizedStringForKey (chefAppliance.GetGameEntityRef ().GetEntityName () + "_1");
								if (!currentLanguage.Contains ("zh") && !currentLanguage.Contains ("ko") && !currentLanguage.Contains ("ja")) {
									cookMoreLiteral = CUtilities.CStringWithFormat (cookMoreLiteral, recipesReqToHire, appliance);
								} else {
									cookMoreLiteral = CUtilities.CStringWithFormat (cookMoreLiteral, appliance, recipesReqToHire);
								}

								mRequiredText.text = cookMoreLiteral;
								mRequiredText.gameObject.SetActive (true);
							} else {
								string boostCookTimeLiteral = CLocalizationManager.Instance ().GetLocalizedStringForKey ("BOOST_COOK_TIME");
								boostCookTimeLiteral = CUtilities.CStringWithFormat (boostCookTimeLiteral, CLocalizationManager.Instance ().GetLocalizedStringForKey (chefAppliance.GetGameEntityRef ().GetEntityName ()), entity.GetMultiplier ());
								mRequiredText.text = boostCookTimeLiteral;
								mRequiredText.gameObject.SetActive (true);
							}
						} else {
							SCTextConfigManager.Instance().ApplyTextToTextComponent(mRequiredText, "staff_scene_req_hired");
							mRequiredText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("COOK_HIRED");
							mRequiredText.gameObject.SetActive(true);
							isHired = true;
						}


					}
					mServeIndicatorIcon.SetActive(false);
					mServingsCountIcon.SetActive(false);
					mChefHatIcon.SetActive(false);
					mCoinIcon.SetActive(true);
					mBuyButtonText.text = string.Format ("{0:n0}", entity.GetPriceCoins());
				}else if (mCurrentSelectedTab == SCStaffsTabNames.eSCStaffsTabBoosters)
				{
					// Entity 6025 stays locked until the number of placed tables reaches the
					// configured threshold. After that it shows the waiter boost text, or the
					// hired text once the third waiter has been hired.
					if (entity.GetEntityID() == 6025) {

						mBoostInfoHolder.SetActive (false);
						mLock.SetActive(true);
						if (mApplianceBoost != null) {
							mApplianceBoost.SetActive (false);
						}
						mRequiredText.gameObject.SetActive (false);
						mDescriptionText.gameObject.SetActive (false);
						mLockedText.gameObject.SetActive (false);
						if (tableList.Count < SCGameVariablesConfigManager.Instance ().GetTableCntToUnlktirdWaiter ()) {
							
							int tableCount = SCGameVariablesConfigManager.Instance ().GetTableCntToUnlktirdWaiter ();
							string lockedStr = CLocalizationManager.Instance ().GetLocalizedStringForKey ("UNLOCKS_ON_TABLE");
							mDescriptionText.gameObject.SetActive (false);
							if (mLockedText != null) {
								mLockedText.text = CUtilities.CStringWithFormat (lockedStr, tableCount);
								mLockedText.gameObject.SetActive (true);
							}
						} else {
							mLock.SetActive(false);
							if (mLockedText != null) {
								mLockedText.gameObject.SetActive(false);
							}

							if (SCUserDetailsManager.Instance.GetHasHiredThirdWaiter ()) {
								isHired = true;
							}

							mDescriptionText.gameObject.SetActive(true);
							mDescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_WAITER_TIME");
							
							mRequiredText.gameObject.SetActive(true);	

							if(SCUserDetailsManager.Instance.GetHasHiredThirdWaiter())
							{
								SCTextConfigManager.Instance().ApplyTextToTextComponent(mRequiredText, "staff_scene_req_hired");
								mRequiredText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("WAITER_HIRED");
							}
							else
							{
								mRequiredText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_WAITER_TIME");
								
							}
							
							mBuyButtonText.text = string.Format ("{0:n0}", entity.GetPriceCoins());
							
							
						}
					} else if ((entity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeActor) && (entity.GetEntitySubType () == (uint)SCActorTypes.eSCActorTypeWaiter)) {

						mLock.SetActive(false);
						mBoostInfoHolder.SetActive (false);
						if (mApplianceBoost != null) {
							mApplianceBoost.SetActive (false);
						}

						if (mInfoTab != null) {
							mInfoTab.gameObject.SetActive(false);
							SetInfoTabState(false, false); 
						}
						if (mLockedText != null) {
							mLockedText.gameObject.SetActive(false);
						}

						mRequiredText.gameObject.SetActive(false);
						// Entity 6015 shows the hired text only once at least 4 tables are placed.
						// Below that it stays locked with the table message.
						if (entity.GetEntityID () == 6015) {

							if (tableList.Count < 4) {
								
								int tableCount = 4;
								string lockedStr = CLocalizationManager.Instance ().GetLocalizedStringForKey ("UNLOCKS_ON_TABLE_4");
								mDescriptionText.gameObject.SetActive (false);

								if (mLockedText != null) {
									mLockedText.text = CUtilities.CStringWithFormat (lockedStr, tableCount);
									mLockedText.gameObject.SetActive (true);
									mLock.SetActive (true);
								}
							} else {
								mLockedText.gameObject.SetActive (false);
							
								mDescriptionText.gameObject.SetActive (true);
								mDescriptionText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey (entity.GetDescription ());
								
								SCTextConfigManager.Instance ().ApplyTextToTextComponent (mRequiredText, "staff_scene_req_hired");
								mRequiredText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("WAITER_HIRED");
								mRequiredText.gameObject.SetActive (true);
							}

						} else if (entity.GetEntityID () == 6020) {		// Garden Waders

							// Entity 6020 unlocks once the garden constructed level minus one is
							// above zero, that is at constructed level 2 or more.
							int gardenContructedLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel () - 1;
							if (gardenContructedLevel <= 0 ) {
								mDescriptionText.gameObject.SetActive (false);
								if (mLockedText != null) {
									mLockedText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("UNLOCKS_ON_GARDEN");
									mLockedText.gameObject.SetActive (true);
									mLock.SetActive (true);
								}
							} else {
								mDescriptionText.gameObject.SetActive (true);
								mDescriptionText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey (entity.GetDescription ());
						
								SCTextConfigManager.Instance ().ApplyTextToTextComponent (mRequiredText, "staff_scene_req_hired");
								mRequiredText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("WAITER_HIRED");
								mRequiredText.gameObject.SetActive (true);
							}
						}
					} else if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeCurrency && entity.GetEntitySubType() == (uint)SCCurrencyType.eSCCurrencyWaiterSkates) {

						mLock.SetActive(false);
						if (mApplianceBoost != null) {
							mApplianceBoost.SetActive (false);
						}

						if (mInfoTab != null) {
							mInfoTab.gameObject.SetActive(false);
							SetInfoTabState(false, false); 
						}

						if (mLockedText != null) {
							mLockedText.gameObject.SetActive(false);
						}
						
						mDescriptionText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey (entity.GetDescription ());
						mDescriptionText.gameObject.SetActive (true);
						
						int speedyServiceCount = SCUserDetailsManager.Instance.GetSpeedyServiceCount();
						
						if(speedyServiceCount > 0) {
							mRequiredText.gameObject.SetActive(false);
						}
						else {
							mRequiredText.gameObject.SetActive(false);
							if( mLockedText != null) {
								mLockedText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey (entity.GetDescription ());
								mLockedText.gameObject.SetActive(false);
							}
						}
						
						mServeIndicatorIcon.SetActive(true);
						mServingsCountIcon.SetActive(true);
						mChefHatIcon.SetActive(true);
						mCoinIcon.SetActive(false);
						
					}
					// Runs for every booster item after the branches above, so the requirement
					// text ends up hidden across the whole booster tab.
					mRequiredText.gameObject.SetActive(false);
				}

				mNameText.text = CLocalizationManager.Instance ().GetLocalizedStringForKey (entity.GetEntityName ());
			}
		}
		
		/// <summary>
		/// Resets the buy area to a baseline (buy button and price visible; count controls and
		/// hired text hidden) and then adjusts it for the selected item. That way, nothing from the
		/// previous selection carries over.
		/// </summary>
		public void UpdateControls()
		{
			mPlusButton.gameObject.SetActive(false);
			mMinusButton.gameObject.SetActive(false);
			mSpeedUpHatText.gameObject.SetActive(false);
			mSpeedyCountText.gameObject.SetActive(false);
			mBuyButton.gameObject.SetActive (true);
			mHiredText.gameObject.SetActive(false);
			mBuyButtonText.gameObject.SetActive(true);
			
			if(mCurrentSelectedTab == SCStaffsTabNames.eSCStaffsTabPurchase)
			{
				if(mCoverFlowItems.Count > 0)
				{
					SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
					mBuyButtonText.gameObject.SetActive(true);

					int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
					int unlockLevel = GetUnlockLevelForStaff(entity);

					// A chef can be bought only when unlocked by level and when its station is
					// placed, available for cooking and without a chef. A station that is
					// unavailable or already has a chef shows "hired", and a missing station only
					// greys out the button.
					if (unlockLevel <= currentLevel) {
						SCCookingStationObject chefAppliance = GetAssociatedStation ();
						if (chefAppliance != null) {
							if (chefAppliance.IsAvailableForCooking () && chefAppliance.GetAssociatedChef () == null) {
								mBuyButton.interactable = true;
								mCoinIcon.GetComponent<Image> ().material = null;
								SCTextConfigManager.Instance ().ApplyTextToTextComponent (mBuyButtonText, "staff_scene_hire", true);
								mBuyButtonText.text = string.Format ("{0:n0}", entity.GetPriceCoins ());
								Text_Ext.SetButtonTextEnable (mBuyButtonText, true);
							}else{
								mBuyButton.interactable = false;
								mCoinIcon.GetComponent<Image> ().SetGrayScale (true);
								mCoinIcon.SetActive (false);
								mHiredText.gameObject.SetActive (true);
								mChefHatIcon.gameObject.SetActive (false);
								Text_Ext.SetButtonTextEnable (mHiredText, false);
								mBuyButtonText.gameObject.SetActive (false);
							}
						} else {
							mBuyButton.interactable = false;
							mCoinIcon.GetComponent<Image> ().SetGrayScale (true);
							Text_Ext.SetButtonTextEnable (mBuyButtonText, false);
						}
					} else {
						mBuyButton.interactable = false;
						mCoinIcon.GetComponent<Image> ().SetGrayScale (true);
						Text_Ext.SetButtonTextEnable (mBuyButtonText, false);
					}
				}
			}
			else if(mCurrentSelectedTab == SCStaffsTabNames.eSCStaffsTabBoosters)
			{
				// The booster tab reads the selection without checking the count, and relies on
				// SelectTab always adding at least three entities to this list.
				SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
				mBuyButtonText.gameObject.SetActive(true);
				
				if(entity.GetEntityID() == 6025)//Third Waiter
				{					
					List<SCGameObject> tableList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeTable);
					
					// With enough tables placed, the third waiter is offered for hire, or shows as
					// hired once hired.
					if(tableList.Count >= SCGameVariablesConfigManager.Instance().GetTableCntToUnlktirdWaiter())
					{					
						SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "staff_scene_hire", true);
						mBuyButtonText.text = string.Format ("{0:n0}", entity.GetPriceCoins());
						if(SCUserDetailsManager.Instance.GetHasHiredThirdWaiter())
						{
							mBuyButton.interactable = false;
							mCoinIcon.GetComponent<Image>().SetGrayScale (true);
							mCoinIcon.SetActive(false);
							mHiredText.gameObject.SetActive(true);
							mChefHatIcon.gameObject.SetActive(false);
							Text_Ext.SetButtonTextEnable(mHiredText, false);
							mBuyButtonText.gameObject.SetActive(false);
						}
						else
						{
							mBuyButton.interactable = true;
							mCoinIcon.GetComponent<Image>().material = null;
							Text_Ext.SetButtonTextEnable(mBuyButtonText, true);
						}
					}
					else
					{
						mBuyButton.interactable = false;
						mCoinIcon.GetComponent<Image>().SetGrayScale (true);
						Text_Ext.SetButtonTextEnable(mBuyButtonText, false);
					}
				} else if (entity.GetEntityID () == 6020 || entity.GetEntityID () == 6015) {
					mBuyButton.interactable = false;
					mBuyButtonText.gameObject.SetActive (false);
					mCoinIcon.SetActive (false);
					mHiredText.gameObject.SetActive (true);
					mChefHatIcon.gameObject.SetActive (false);
					Text_Ext.SetButtonTextEnable(mHiredText, false);
				}
				else if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeCurrency && entity.GetEntitySubType() == (uint)SCCurrencyType.eSCCurrencyWaiterSkates)
				{

					// Each refresh resets the servings to the capacity factor and the hat cost to
					// its base. Changing the selection therefore discards a count chosen earlier.
					mCurrentSelectedServingsCount = entity.GetCapacityFactor ();
					mChefHatCount = entity.GetChefHatsRequired ();
					mBuyButton.interactable = true;
					mSpeedUpButton.interactable = true;

					Text_Ext.SetButtonTextEnable(mBuyButtonText, true);
					mBuyButtonText.gameObject.SetActive(false);
					
					mPlusButton.gameObject.SetActive(true);
					mMinusButton.gameObject.SetActive(true);
					mSpeedUpHatText.gameObject.SetActive(true);
					mSpeedyCountText.gameObject.SetActive(true);
					// For skates the regular buy button is hidden, and the plus, minus and
					// speed-up controls take its place.
					mBuyButton.gameObject.SetActive (false);
					
					int speedyServiceCount = SCUserDetailsManager.Instance.GetSpeedyServiceCount();
					// While some speedy service remains, every control is disabled and greyed, and
					// the texts show the remaining count instead of a choice.
					if(speedyServiceCount > 0) {
						mServeringCounter.SetActive (false);
						mRemainingServing.SetActive (true);
						mBuyButton.interactable = false;
						mSpeedUpButton.interactable = false;
						mCoinIcon.GetComponent<Image>().SetGrayScale(true);
						mSpeedyChefHatIcon.GetComponent<Image>().SetGrayScale(true);

						mPlusButton.interactable = false;
						mMinusButton.interactable = false;
						Text_Ext.SetButtonTextEnable(mSpeedUpHatText, false);
						Text_Ext.SetButtonTextEnable(mSpeedyCountText, false);
						mSpeedUpHatText.text = SCUserDetailsManager.Instance.GetSpeedyServiceCount ().ToString();
						mSpeedyCountText.text = "x" + CUtilities.CStringWithFormat("%d", speedyServiceCount);
						Text_Ext.SetButtonTextEnable(mBuyButtonText, false);
						mRemainingServingText.text = speedyServiceCount + "/" + SCUserDetailsManager.Instance.GetSpeedyServiceCount ();
						string desc = CLocalizationManager.Instance().GetLocalizedStringForKey("SPEEDY_SERVICE_AVAL_FOR");
						desc = CUtilities.CStringWithFormat(desc, speedyServiceCount);
						mDescriptionText.text = desc;
					}
					else {
						mServeringCounter.SetActive (true);
						mRemainingServing.SetActive (false);
						mCoinIcon.GetComponent<Image>().material = null;
						mSpeedyChefHatIcon.GetComponent<Image>().material = null;
						UpdateServings();
					}
				}
			}
		}

		/// <summary>
		/// Adapter that lets dialogs expecting an object-parameter callback close this scene.
		/// </summary>
		public void CloseDialogDelegate(object inObj)
		{
			CloseDialog ();
		}

		/// <summary>
		/// The tutorial handler gets the tap first; closing is refused whenever the tutorial
		/// consumes it.
		/// </summary>
		public override bool CanCloseDialog()
		{
			bool tutorialTookTap = false;
			tutorialTookTap = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint)DialogType.eSCUserInterfaceStore); 
			return !tutorialTookTap;
		}

		/// <summary>
		/// Saves the state, removes timers scheduled for this object, hides the ad and closes. All
		/// of this is skipped when the tutorial consumes the tap.
		/// </summary>
		public override void CloseDialog()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			bool tutorialTookTap = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint)DialogType.eSCUserInterfaceStore); 
			if (tutorialTookTap)
			{
				return;
			}
			SaveCurrentState();
			CTimeManager.Instance().RemoveAllSelectorsForObject(this);
			ShowSubBgAnimation(-1);
			SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdStaffs);
			base.CloseDialog();
		}	

		/// <summary>
		/// Object-parameter overload used as the retry callback of the out-of-currency dialog, so a
		/// successful top-up retries the purchase.
		/// </summary>
		public void BuyButtonTapped(object inObj)
		{
			BuyButtonTapped (false);
		}

		/// <summary>
		/// Routes the purchase by item. The third waiter is bought with coins. Waiter skates are
		/// bought with chef hats for the chosen servings. Any other item is bought with coins once
		/// no recipes remain, or otherwise goes through an instant-hire dialog priced in cash.
		/// </summary>
		public void BuyButtonTapped (bool inBypass = false) {
		
				SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
				
				if(entity.GetEntityID() == 6025)//Third Waiter
				{
					// Coins are spent only after the hire flag is set; the waiters are then
					// respawned and the dialog closes.
					if(SCUserDetailsManager.Instance.GetCoinsCount() >= entity.GetPriceCoins())
					{
						string item = entity.GetEntityName();
						SCEventManager.Instance.SendVirtualItemPurchaseEvent(item, SCEventNames.VIRTUAL_CURRENCY_COINS, entity.GetPriceCoins());

						SCEventManager.Instance.SendSimplePurchaseEvent((int)SCEventManager.SCValueForSimplePurchaseEvent.eSCItemUse, item, -1);
						
						SCUserDetailsManager.Instance.SetHasHiredThirdWaiter(true);
						SCUserDetailsManager.Instance.SpendCoins(entity.GetPriceCoins());
						
						SCGameObjectManager.Instance.CheckAndSpownWaiters();
						
						CloseDialog();
					}
					else
					{
						// Without enough coins, the out-of-currency dialog is shown for the full
						// coin price, with this method as its retry callback.
						SCEventManager.Instance.SetBypassGlobalVariables(entity.GetEntityName(), 3);
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)entity.GetPriceCoins(), new CSelectorWithParam(BuyButtonTapped), null);
					}
				}
				else if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeCurrency && entity.GetEntitySubType() == (uint)SCCurrencyType.eSCCurrencyWaiterSkates)
				{
					// Compares the player's chef hats of kind 1 with the running hat cost. On
					// success, the service starts, waiters switch to skating, the active dialog is
					// shown, and only then are the hats spent.
					if(SCUserDetailsManager.Instance.GetChefHats(1) >= mChefHatCount)
					{
						string item = entity.GetEntityName();
						SCEventManager.Instance.SendSimplePurchaseEvent((int)SCEventManager.SCValueForSimplePurchaseEvent.eSCItemUse, item, -1);

						SCEventManager.Instance.SendWaiterRealtedEvents(2, mCurrentSelectedServingsCount);	
						SCEventManager.Instance.SendChefHatSinkEvent((int)SCSinkingChefHatsReason.eSCChefHatSinkingServeWithWaiterSkates, 0, 1, mCurrentSelectedServingsCount, string.Empty);

						SCUserDetailsManager.Instance.AddToSpeedyService(mCurrentSelectedServingsCount);

						SCWaiterManager.Instance.UpdateWaitersForSkating();
						SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowSpeedyServiceActiveDialog (mCurrentSelectedServingsCount);

						SCUserDetailsManager.Instance.SpendChefHats(1, mChefHatCount);
						CloseDialog();
					}
					else
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyChefHats);
					}
				}
				else
				{
					// Coin hiring is offered only once the station has cooked enough recipes;
					// DoInstantHire brings that about by paying cash.
					if(NumberOfRecipesRequiredToCook() == 0 )
					{
						if(SCUserDetailsManager.Instance.GetCoinsCount() >= entity.GetPriceCoins())
						{
							string item = entity.GetEntityName();
							SCEventManager.Instance.SendVirtualItemPurchaseEvent(item, SCEventNames.VIRTUAL_CURRENCY_COINS, entity.GetPriceCoins());

							SCEventManager.Instance.SendSimplePurchaseEvent((int)SCEventManager.SCValueForSimplePurchaseEvent.eSCItemUse, item, -1);

							// Add Staff To Scene
							SCUserInterfaceManager.Instance().AddNewGameObject(entity.GetEntityType(), entity.GetEntityID(), false);
							SCUserDetailsManager.Instance.SpendCoins(entity.GetPriceCoins());
							
							// Send simple event to Analytics
							SCEventManager.Instance.SendCoinSinksByLevelEvent((int)SCEventValueForCoinSpentFrom.eSCCoinSpentInStore, entity.GetPriceCoins());

							CloseDialog();
						}
						else
						{
							SCEventManager.Instance.SetBypassGlobalVariables(entity.GetEntityName(), 3);
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)entity.GetPriceCoins(), new CSelectorWithParam(BuyButtonTapped), null);
						}
					} else {

						// Scales the cash price by the share of recipes not yet cooked, rounded
						// up. For example, a price of 10 with 5 of 20 recipes cooked gives 10 ×
						// 0.75 = 7.5, which becomes 8.
						int requiredCashToHire = entity.GetPriceCash ();

						SCCookingStationObject chefAppliance = GetAssociatedStation ();
						SCCharacterEntity chefEntity = (SCCharacterEntity)mCoverFlowItems [mSelectedItemIndex];
						int recipesRequired = chefEntity.GetAssociatedItems () [0].mCount;
						float multiplierFactor = 1 - ((float)chefAppliance.GetNumberOfRecipesCooked () / recipesRequired);
						requiredCashToHire = (int)Math.Ceiling (requiredCashToHire * multiplierFactor);

						SCEventManager.Instance.SetBypassGlobalVariables(chefEntity.GetEntityName(), 3);
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantHire, (uint)requiredCashToHire, new List<InstantPurchaseInfo>(), new CSelectorWithParam(DoInstantHire), new CSelectorWithParam(CloseDialogDelegate), null);
					}
				}
		}
		
		/// <summary>
		/// Accepted instant hire. It marks the station as having cooked all required recipes, so
		/// NumberOfRecipesRequiredToCook returns 0. It then refreshes the description and reruns
		/// BuyButtonTapped, which now takes the coin path.
		/// </summary>
		public void DoInstantHire(object inObj)
		{
			SCCookingStationObject chefAppliance = GetAssociatedStation ();
			SCCharacterEntity chefEntity = (SCCharacterEntity)mCoverFlowItems [mSelectedItemIndex];
			int recipesRequired = chefEntity.GetAssociatedItems () [0].mCount;
			if (chefAppliance != null) {
				chefAppliance.SetNumberOfRecipesCooked (recipesRequired);
			}

			UpdateDescription();

			BuyButtonTapped (true);
		}
		
		
		/// <summary>
		/// Carousel callback for a new selection. It closes the info tab when the newly chosen item
		/// is locked by level, stores the index, refreshes the panels, and marks the selected
		/// entity as visited.
		/// </summary>
		public void SelectedCoverFlowElementIndex(int inIndex)
		{
			if ((mSelectedItemIndex != inIndex)
			    && (0 <= inIndex && inIndex < mCoverFlowItems.Count)) {
				SCGameEntity entity = mCoverFlowItems [inIndex];
				int unlockLevel = GetUnlockLevelForStaff (entity);
				if (unlockLevel > SCUserDetailsManager.Instance.GetCurrentLevelNumber ()) {
					if (GetInfoTabState ()) {
						SetInfoTabState (false, true);
					}
				}
			}

			mSelectedItemIndex = inIndex;
			UpdateScene(null);
			if (mCoverFlowItems.Count > 0) {
				SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity (mCoverFlowItems [mSelectedItemIndex].GetEntityID ());
			}
		}
		
		/// <summary>
		/// Finds the placed cooking station for the selected chef. It takes the first associated
		/// item's ID, lists the game objects of that appliance's type and subtype, and returns the
		/// first whose entity ID matches. It returns null if the chef has no associated item or no
		/// such station is placed.
		/// </summary>
		public SCCookingStationObject GetAssociatedStation()
		{
			SCCookingStationObject chefAppliance = null;
			SCCharacterEntity chefEntity = (SCCharacterEntity)mCoverFlowItems [mSelectedItemIndex];
			if (chefEntity.GetAssociatedItems ().Count > 0) {
				int associatedApplianceNumber = chefEntity.GetAssociatedItems () [0].mItemID;
				SCGameEntity applianceEntity = SCGameEntityManager.Instance.GetGameEntity ((uint)associatedApplianceNumber);
				List<SCGameObject> decorList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType (applianceEntity.GetEntityType (), applianceEntity.GetEntitySubType (), false);
				for (int i = 0; i < decorList.Count; i++) {
					SCCookingStationObject station = (SCCookingStationObject)decorList [i];
					if (station.GetGameEntityRef ().GetEntityID () == associatedApplianceNumber) {
						chefAppliance = station;
						break;
					}
				}
			}

			return chefAppliance;
		}
		
		/// <summary>
		/// Returns the recipes the selected chef's station still has to cook: the first associated
		/// item's count minus the station's cooked count. The comparison is done in int so that a
		/// cooked count above the requirement returns 0 instead of wrapping the uint; for example,
		/// 20 required and 5 cooked gives 15. It reads the station and the associated item
		/// directly.
		/// </summary>
		public uint NumberOfRecipesRequiredToCook()
		{
			uint recipesRequired = 0;

			SCCookingStationObject chefAppliance = GetAssociatedStation ();
			SCCharacterEntity chefEntity = (SCCharacterEntity)mCoverFlowItems [mSelectedItemIndex];
			int recipesAssociatedWithAppliance = chefEntity.GetAssociatedItems () [0].mCount;
			if (recipesAssociatedWithAppliance - (int)chefAppliance.GetNumberOfRecipesCooked () > 0) {
				recipesRequired = (uint)recipesAssociatedWithAppliance - chefAppliance.GetNumberOfRecipesCooked ();
			}
				
			return recipesRequired;
		}

		public void ShowSubBgAnimation(int inMoveDirection) {
		}

		/// <summary>
		/// Every branch sets the carousel offset to the selected index and starts the slide, so the
		/// carousel always lands on the current selection.
		/// </summary>
		public void ShowCoverflowAnimation()
		{
			if (mSelectedItemIndex == 0) {
				if (mCoverFlowElement.GetOffset () == 0) {
					mCoverFlowElement.SetOffset (mSelectedItemIndex);
					mCoverFlowElement.SetSlideAnimation ();
				} else {
					mCoverFlowElement.SetOffset (mSelectedItemIndex);
					mCoverFlowElement.SetSlideAnimation ();
				}
			} else {
				mCoverFlowElement.SetOffset (mSelectedItemIndex);
				mCoverFlowElement.SetSlideAnimation ();
			}
		}
		
		public void CoverFlowTouchesMoved()
		{
		}
		
		public void CoverFlowTouchesEnded()
		{
		}

		public void WillStartToMoveToIndex(int inIndex)
		{
		}
		
		public void ReachedToIndex(int inIndex)
		{
		}

		/// <summary>
		/// Tab button handler. Choosing either tab starts from its first item; other indices are
		/// ignored.
		/// </summary>
		public void OnSelectTab(int inTabIndex)
		{
			switch(inTabIndex)
			{
			case (int)SCStaffsTabNames.eSCStaffsTabPurchase:
				SCAudioManager.SC_PLAY_SFX("tap");
				
				mSelectedItemIndex = 0;
				SelectTab(SCStaffsTabNames.eSCStaffsTabPurchase);
				break;
			case (int)SCStaffsTabNames.eSCStaffsTabBoosters:
				SCAudioManager.SC_PLAY_SFX("tap");
				
				mSelectedItemIndex = 0;
				SelectTab(SCStaffsTabNames.eSCStaffsTabBoosters);
				break;
			}
		}

		public void OnClickBuyButton()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			BuyButtonTapped (false);
		}

		public void OnClickInfoButton()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			SetInfoTabState (!GetInfoTabState (), true);
		}

		public void OnClickPlusButton()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			IncreaseServings ();
		}

		public void OnClickMinusButton()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			DecreaseServings ();
		}

		/// <summary>
		/// Closes through the base dialog directly. This skips the state save, timer removal and ad
		/// hiding done in this class's CloseDialog, though OnDestroy still hides the ad.
		/// </summary>
		public void OnClickCloseButton()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			bool tutorialTookTap = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint)DialogType.eSCUserInterfaceStore); 
			if (tutorialTookTap != true)
			{
				base.CloseDialog();
			}
		}
	}
}
