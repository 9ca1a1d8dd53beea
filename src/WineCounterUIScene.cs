/*
 * Drives the dialog for one wine counter object, with one row per slot: kitchen-region slots get a
 * RecipeFillView row and every other slot a FruitFillView row. LoadObjectDetailsFor stores the
 * object id and pre-fills slots. ReloadList then builds the rows through GetElementItemForIndex,
 * and UpdateUIForCurrentState sets their widgets from each slot's process record. Row taps lead to
 * AddIngredient, CollectButtonTapped or OnInstantUnlockSlot. These change the process record and
 * then ask for a one-shot animation through mAnimateItemAtIndex and mAnimationType. The next
 * refresh consumes that request and resets it to all rows with no animation. Update runs every
 * frame, drains the progress bars and starts the Complete animation when a slot's timer runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace StarChef
{
	/// <summary>
	/// Hands itself to each row view through SetDelegate, and the row buttons are wired back to the
	/// OnClick handlers at the end of the class.
	/// </summary>
	public class WineCounterUIScene : DialogScene, SelectableViewDelegate
	{
		/// <summary>
		/// Serialized scene references follow; the two fill-view objects are the prefabs cloned per
		/// row, and mScrollRectContentView is the parent every cloned row is attached to.
		/// </summary>
		public GameObject	mList;
		public Button 		mCloseBtn;
		public Text 		mHeaderText;
		public ScrollRect	mScrollRect;
		public GameObject	mScrollRectContentView;
		/// <summary>
		/// Prefab instantiated for slots whose entry region is the kitchen.
		/// </summary>
		public GameObject	mRecipeFillViewGORef;
		/// <summary>
		/// Prefab instantiated for every slot whose entry region is not the kitchen.
		/// </summary>
		public GameObject 	mFruitFillViewGORef;

		/// <summary>
		/// Id of the counter object; methods re-resolve it through SCGameObjectManager on every
		/// call instead of holding the object, so each checks for (or assumes) a live lookup.
		/// </summary>
		private int							mWineCounterObjectID;
		/// <summary>
		/// Row the next UpdateUIForCurrentState touches; -1 means every unlocked row is refreshed.
		/// </summary>
		private int							mAnimateItemAtIndex;
		/// <summary>
		/// Animation the next UpdateUIForCurrentState plays; it is reset to None at the end of
		/// every refresh that finds the counter.
		/// </summary>
		private SCWineCounterUIAnimType		mAnimationType;
		/// <summary>
		/// Row index remembered from the last CollectStart refresh, so UpdateUiForCollectionEnd can
		/// replay CollectEnd on the same row after the request fields have been cleared.
		/// </summary>
		private int							mAnimateStartIndex;
		/// <summary>
		/// Last row whose supply, tap area or unlock button was pressed; DoInstantSupply retries
		/// AddIngredient on this row after an instant purchase.
		/// </summary>
		private int 						mSelectedIndex;
		private Vector3						mRecipeBoxDisabledInitPos;
		private Vector3						mFruitBoxDisabledInitPos;
		/// <summary>
		/// Double-tap confirmation state for instant unlock: true after a first tap that was only a
		/// prompt.
		/// </summary>
		private bool 						mHasTappedOnce;
		/// <summary>
		/// Row of that first tap; a second tap counts only if it hits the same index.
		/// </summary>
		private int							mPreviouslyTappedIndex;
		/// <summary>
		/// Button currently carrying the guide pulse animation, kept so the pulse can be removed
		/// when another prompt or the instant dialog appears.
		/// </summary>
		private GameObject					mUnlockBtnAnimationHolder;
		/// <summary>
		/// Set by a collect; CloseDialog shows the interstitial only when this is true.
		/// </summary>
		bool mHasCollectedRewards;
		/// <summary>
		/// Row view components (RecipeFillView or FruitFillView) stored in slot order, so list
		/// index equals slot index in every loop that reads it.
		/// </summary>
		List<System.Object> mScrollCellViewList;


		/// <summary>
		/// Starts with no rewards collected; Awake sets the remaining fields.
		/// </summary>
		public WineCounterUIScene()
		{
			mHasCollectedRewards = false;
		}

		/// <summary>
		/// Resets the selection, animation and double-tap state, and creates the empty row list
		/// before any list is loaded.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			// Lets a tap outside the dialog close it, which goes through CloseDialog and its
			// interstitial check.
			CanCloseDialogForOutsideTap = true;
			mAnimateItemAtIndex = -1;
			mSelectedIndex = -1;
			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
			// The scroll rect is switched on and then left disabled once Awake finishes.
			mScrollRect.enabled = true;
			mScrollCellViewList = new List<object>();
			mScrollRect.enabled = false;
			mHasTappedOnce = false;
			mPreviouslyTappedIndex = -1;
			mUnlockBtnAnimationHolder = null;

			// On non-iPad devices the top menu is hidden while the dialog is open; OnDestroy makes
			// it visible again under the same condition.
			if(!SCUtilities.IsDeviceIPad())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuActive(false);
			}
		}

		/// <summary>
		/// Tells the counter object to refresh its terrain UI, if it still exists, and restores the
		/// top menu before the base teardown.
		/// </summary>
		public override void OnDestroy()
		{
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if (lWineCounterRef != null)
				lWineCounterRef.UpdateTheTerrainUI(true);
			
			if(!SCUtilities.IsDeviceIPad())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuActive(true);
			}
			
			base.OnDestroy();
		}

		/// <summary>
		/// Clears the start index that UpdateUiForCollectionEnd reads and styles the header with
		/// the wine counter header config.
		/// </summary>
		public override void SetupScene()
		{
			base.SetupScene();
			mAnimateStartIndex = -1;
			if(mHeaderText != null)
			{
				// The text is blanked before the style is applied; LoadObjectDetailsFor later
				// replaces it with the counter's localized name.
				mHeaderText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "wine_ctr_ui_hdr", false, true);
			}
			
			// Preloads the wine counter interstitial so that CloseDialog can show it without
			// waiting.
			SCAdManager.Instance.LoadInterstiaialAd(SCInterstitialAdConfigId.eSCInterstitialAdConfigIdWineCounter);
		}

		/// <summary>
		/// Destroys the current row views and builds one new row per slot info of the counter
		/// entity.
		/// </summary>
		public void ReloadList()
		{
			if(mScrollCellViewList != null)
			{
				// Each row is destroyed and removed from the front until the list is empty.
				while(mScrollCellViewList.Count > 0)
				{
					GameObject.DestroyObject(mScrollCellViewList[0] as UnityEngine.Object);
					mScrollCellViewList.RemoveAt(0);
				}
				
				mScrollCellViewList.Clear();
			}

			// If the counter can no longer be found, the list stays empty and later refreshes
			// index into an empty list.
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if (lWineCounterRef != null)
			{
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
				// The row count comes from the entity's slot infos, while UpdateUIForCurrentState
				// and Update loop over the object's slot process infos and index this list with
				// the same counter.
				for (int lCtr = 0; lCtr < lWineCounter.GetSlotInfos().Count; ++lCtr)
				{
					mScrollCellViewList.Add(GetElementItemForIndex(lCtr));
				}
			}
		}

		/// <summary>
		/// Entry point that binds the dialog to a counter object; call it before anything else that
		/// uses mWineCounterObjectID. It fills the first slots when the counter already has a slot
		/// or stage level, then rebuilds and refreshes the list.
		/// </summary>
		public void LoadObjectDetailsFor(int inObjectId)
		{
			mWineCounterObjectID = inObjectId;
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectId);
			// The object from the lookup is used without a null check here, unlike the other
			// methods.
			SCGameEntity lWineCounterGameEntity = lWineCounterRef.GetGameEntityRef();

			// The pre-fill runs only when the counter has a slot level or a stage level above
			// zero.
			if(lWineCounterRef.GetCurrentSlotLevel() > 0 || lWineCounterRef.GetCurrentStageLevel() > 0)
			{
				// The first object of entity id 11003, if any, has its slot and stage levels set
				// back to zero.
				List<SCGameObject> lCutoutBoardList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(11003);
				if(lCutoutBoardList.Count > 0)
				{
					SCSpecialObject lCutoutBoardRef = (SCSpecialObject)lCutoutBoardList[0];
					lCutoutBoardRef.SetCurrentSlotLevel(0);
					lCutoutBoardRef.SetCurrentStageLevel(0);
				}
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterGameEntity;
				List<SCSlotInfo> lSlotInfo = lWineCounter.GetSlotInfos();
				// Number of slots to pre-fill: the slot level, plus one when the stage level is
				// above zero, and never fewer than 2. Example: slot 0, stage 1 gives 1, which is
				// raised to 2; slot 3, stage 2 gives 4.
				int lCurrentSlotLevel = lWineCounterRef.GetCurrentSlotLevel();
				if(lWineCounterRef.GetCurrentStageLevel() > 0 )
				{
					++lCurrentSlotLevel;
				}
				
				if(lCurrentSlotLevel < 2)
				{
					lCurrentSlotLevel = 2;
				}
				List<SCSlotProcessInfo> lSlotProcess = lWineCounterRef.GetSlotProcessInfos();
				// Each pre-filled slot is unlocked and started at the current time. Its duration
				// is the slot's mMaxLimit, and its gain is the chosen ingredient's maximum sale
				// price times its count. Example: price 12.5 and count 4 give a gain of 50.
				for(int lCtr = 0; lCtr < lCurrentSlotLevel; ++lCtr)
				{
					SCSlotProcessInfo lProcessInfo = lSlotProcess[lCtr];
					SCSlotInfo lSlotCapacityInfo = lSlotInfo[lCtr];
					lProcessInfo.mIsUnlocked = true;
					// Run once before reading mSelectedNextIngreID and again after it has been
					// copied into mSelectedIngreID, so the slot's next ingredient is generated
					// again once the current one is set.
					lWineCounterRef.GenerateIngredientForSlot(lCtr);
					SCGameEntity lSelectedGameEntity = SCGameEntityManager.Instance.GetGameEntity(lProcessInfo.mSelectedNextIngreID);
					float lDollerAmount = lSelectedGameEntity.GetMaximumSalePrice() * lProcessInfo.mSelectedCountToProcess;
					lProcessInfo.mProcessStartTime = SCGameTimeManager.Instance().GetCurrentTime();
					lProcessInfo.mTotalProcessTime = lSlotCapacityInfo.mMaxLimit;
					lProcessInfo.mTotalGainCount = (uint)lDollerAmount;
					lProcessInfo.mSelectedIngreID = lProcessInfo.mSelectedNextIngreID;
					lWineCounterRef.GenerateIngredientForSlot(lCtr);
				}

				// A zero-delta update so the counter object recomputes its slot state from the new
				// start times before the rows read it.
				lWineCounterRef.Update(0.0f);
			}
			if(mHeaderText != null)
			{
				// The header becomes the counter entity's localized name, replacing the config
				// text set in SetupScene.
				mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(lWineCounterGameEntity.GetEntityName(), string.Empty);
			}
			ReloadList();
			// Rows are rebuilt before the refresh, and the request is cleared so every row is
			// drawn in its plain state.
			mAnimateItemAtIndex = -1;
			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
			UpdateUIForCurrentState();
		}

		/// <summary>
		/// Refreshes again once the show transition ends, so values that changed during the
		/// transition are shown.
		/// </summary>
		public override void DialogShowComplete(System.Object inObject)
		{
			base.DialogShowComplete(inObject);
			UpdateUIForCurrentState();
		}

		/// <summary>
		/// Collects a finished slot: the counter object is handed the world position of the row's
		/// first coin icon and the slot index. The button is locked, and a CollectStart refresh of
		/// that row is requested and run at once.
		/// </summary>
		public void CollectButtonTapped(int inIndex)
		{
			System.Object lCurrentCell = mScrollCellViewList[inIndex];
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			List<SCSlotInfo> lSlotInfos = ((SCUtilityItem)lWineCounterRef.GetGameEntityRef()).GetSlotInfos();
			SCSlotInfo lSlotInfo = lSlotInfos[inIndex];
			// Kitchen slots hold a RecipeFillView and all others a FruitFillView; the cast must
			// follow the same region test used in GetElementItemForIndex.
			bool lIsRecipeType = (lSlotInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionKitchen);
			Button lCollectBtn = null;
			GameObject coinRef = null;
			
			if(lIsRecipeType)
			{
				lCollectBtn = ((RecipeFillView)lCurrentCell).mCollectBtn;
				coinRef = ((RecipeFillView)lCurrentCell).mCoinIcon1;
			}
			else
			{
				lCollectBtn = ((FruitFillView)lCurrentCell).mCollectBtn;
				coinRef = ((FruitFillView)lCurrentCell).mCoinIcon1;
			}
			
			lWineCounterRef.CollectValues(coinRef.transform.position, inIndex);
			// Disabling the button stops a second collect on the same slot until a refresh finds
			// the slot finished again.
			lCollectBtn.interactable = false;
			mAnimateItemAtIndex = inIndex;
			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart;
			// This refresh stores inIndex in mAnimateStartIndex, because the animation type is
			// CollectStart.
			UpdateUIForCurrentState();
			mHasCollectedRewards = true;
		}

		/// <summary>
		/// Replays the collect on the row stored by the last CollectStart refresh, this time with
		/// CollectEnd. If no collect happened since SetupScene the stored index is -1, and
		/// CollectEnd is then applied to every unlocked row.
		/// </summary>
		public void UpdateUiForCollectionEnd()
		{
			mAnimateItemAtIndex = mAnimateStartIndex;
			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectEnd;
			UpdateUIForCurrentState();
			mAnimateItemAtIndex = -1;
		}

		/// <summary>
		/// The wine counter interstitial is shown on close only if a collect happened while the
		/// dialog was open.
		/// </summary>
		public override void CloseDialog()
		{
			if (mHasCollectedRewards)
				SCAdManager.Instance.ShowInterstiaialAd(SCInterstitialAdConfigId.eSCInterstitialAdConfigIdWineCounter);
			base.CloseDialog();
		}

		/// <summary>
		/// Matches the callback shape that ShowInstantDialog takes for its close action, so closing
		/// the instant dialog through this path closes this dialog as well.
		/// </summary>
		public void CloseDialog(object inObject)
		{
			CloseDialog();
		}

		/// <summary>
		/// Handles the instant-unlock button. When the player setting asks for double taps and the
		/// player can pay, the first tap only shows a "TAP_TO_CONFIRM" prompt and a pulse, and a
		/// second tap on the same row unlocks. In every other case it goes straight to UnlockSlot,
		/// which opens the cash store when the player is short.
		/// </summary>
		public void OnInstantUnlockSlot(int inIndex, GameObject flyTextRefHolder, Button instantButton)
		{
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if (lWineCounterRef != null)
			{
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
				List<SCSlotInfo> lSlotInfo = lWineCounter.GetSlotInfos();
				SCSlotInfo lSlotCapacityInfo = lSlotInfo[inIndex];
				
				// Both conditions are needed for the prompt: a player who cannot pay skips the
				// confirmation and is sent straight to the store by UnlockSlot.
				if(PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer() && SCUserDetailsManager.Instance.GetCashCount() >= (long)lSlotCapacityInfo.mUnlockCash)
				{
					// Second tap on the same row: the double-tap state is cleared before
					// unlocking, so a later tap starts over.
					if(mHasTappedOnce && inIndex == mPreviouslyTappedIndex)
					{
						mHasTappedOnce = false;
						mPreviouslyTappedIndex = -1;
						UnlockSlot(inIndex);
					}
					else
					{
						// A first tap, or a tap on a different row, makes this row the pending
						// one; the pulse moves from the previous button to this one.
						mHasTappedOnce = true;
						mPreviouslyTappedIndex = inIndex;
						if (mUnlockBtnAnimationHolder != null)
						{
							mUnlockBtnAnimationHolder.RemoveAllAnimations();
						}
						SCUtilities.ShowFlyingTextForObject(flyTextRefHolder.gameObject, "TAP_TO_CONFIRM", true);
						AnimationManager.Instance().LoadGuideAnimationForElement(instantButton.gameObject, "guide/button_resize_anim",true);
						mUnlockBtnAnimationHolder = instantButton.gameObject;
					}
				}
				else
				{
					UnlockSlot(inIndex);
				}
			}
		}

		/// <summary>
		/// Unlocks a slot for its mUnlockCash price. It sends an analytics event named after the
		/// slot's region, spends the cash, marks the slot unlocked, gives it an ingredient and
		/// saves. The list is then rebuilt, because locked and unlocked rows are laid out
		/// differently in GetElementItemForIndex.
		/// </summary>
		public void UnlockSlot(int inIndex)
		{
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			
			if (lWineCounterRef != null)
			{
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
				List<SCSlotInfo> lSlotInfo = lWineCounter.GetSlotInfos();
				List<SCSlotProcessInfo> lSlotProcess = lWineCounterRef.GetSlotProcessInfos();
				SCSlotInfo lSlotCapacityInfo = lSlotInfo[inIndex];
				SCSlotProcessInfo lProcessInfo = lSlotProcess[inIndex];
				int lPlayerCashCount = 0;
				lPlayerCashCount = SCUserDetailsManager.Instance.GetCashCount();
				// The cash check is repeated here because OnInstantUnlockSlot can call this method
				// without having checked.
				if(lPlayerCashCount >= (long)lSlotCapacityInfo.mUnlockCash)
				{
					// Only the wine counter and kitchen regions send the event; a slot in any
					// other region is still unlocked, just without the event.
					if(lSlotCapacityInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionWineCounter)
					{
						SCEventManager.Instance.SendInstantOptionUsedEvent(SCCounterReferenceType.eSCCounterReferenceTypeWineCounter, "Slot_Unlock", (int)lSlotCapacityInfo.mUnlockCash);
					}
					else if(lSlotCapacityInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionKitchen)
					{
						SCEventManager.Instance.SendInstantOptionUsedEvent(SCCounterReferenceType.eSCCounterReferenceTypeKitchenCounter, "Slot_Unlock", (int)lSlotCapacityInfo.mUnlockCash);
					}
					SCUserDetailsManager.Instance.SpendCash((int)lSlotCapacityInfo.mUnlockCash, true);
					
					SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");

					if(lProcessInfo != null)
					{
						lProcessInfo.mIsUnlocked = true;
						lWineCounterRef.GenerateIngredientForSlot(inIndex);
					}
					SCUserStateManager.Instance.SaveUserStateForPlayer(false);
					// A full rebuild is needed here: locked rows were built with their base, cap
					// and supply widgets hidden, and the refresh alone does not turn those back
					// on.
					ReloadList();
					mAnimateItemAtIndex = -1;
					mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
					UpdateUIForCurrentState();
				}
				else
				{
					// Not enough cash: the cash purchase screen opens instead and nothing changes
					// on the slot.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
				}
			}
		}

		/// <summary>
		/// Starts a slot's process with its selected next item if the player has enough of it, or
		/// when shouldSkip is true. Otherwise it opens the instant-purchase dialog for the missing
		/// amount. Fruit slots use ingredient stock and recipe slots use cooked recipes, and the
		/// bonus rates come from the fill info for the player's current level.
		/// </summary>
		public void AddIngredient(int inIndex, bool shouldSkip = false)
		{
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if (lWineCounterRef != null)
			{
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
				List<SCSlotInfo> lSlotInfo = lWineCounter.GetSlotInfos();
				List<SCSlotProcessInfo> lSlotProcess = lWineCounterRef.GetSlotProcessInfos();
				int lCurrentChefLevel = 0;
				lCurrentChefLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
				SCWineCtrFillInfo lWineCounterFillInfo = SCWineCounterFillInfoManager.Instance.GetWineCouterFillInfo(lCurrentChefLevel);
				SCSlotInfo lSlotCapacityInfo = lSlotInfo[inIndex];
				SCSlotProcessInfo lProcessInfo = lSlotProcess[inIndex];
				float lNeedCount = lProcessInfo.mSelectedCountToProcess;
				uint lSelectedIngreID = lProcessInfo.mSelectedNextIngreID;
				
				SCGameEntity lSelectedGameEntity = SCGameEntityManager.Instance.GetGameEntity(lSelectedIngreID);
				// Gain = price times count, plus the level bonus (price times mCoinGainIncRate
				// percent) times count. Example: price 10, count 5, rate 20 gives 50 + 2 * 5 = 60.
				float lDollerAmount = lSelectedGameEntity.GetMaximumSalePrice() * lProcessInfo.mSelectedCountToProcess;
				float lAddedDoller = 0.0f;
				lAddedDoller = lSelectedGameEntity.GetMaximumSalePrice() * (lWineCounterFillInfo.mCoinGainIncRate / 100.0f);
				lDollerAmount += lAddedDoller * lProcessInfo.mSelectedCountToProcess;
				int lAvaliableCount = 0;
				// Duration starts at the slot's mMaxLimit and below is raised by the region's use
				// rate in percent. Example: 600 with a rate of 50 gives 600 + 300 = 900.
				float lNeedDuration = (float)lSlotCapacityInfo.mMaxLimit;

				if(lSlotCapacityInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionWineCounter)
				{
					lAvaliableCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(lSelectedIngreID);
					lNeedDuration += (long)lSlotCapacityInfo.mMaxLimit * lWineCounterFillInfo.mFruitUseIncRete / 100.0f;
				}
				else
				{
					// A recipe the player has never cooked is not in the dictionary and counts as
					// 0.
					lAvaliableCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey(lSelectedIngreID) ? SCGameStateManager.Instance.GetCookedRecipes()[lSelectedIngreID] : 0);
					lNeedDuration += (long)lSlotCapacityInfo.mMaxLimit * lWineCounterFillInfo.mRecipeUseIncRete / 100.0f;
				}

				// shouldSkip is set only by DoInstantSupply after an instant purchase, and it lets
				// the fill go ahead whatever the stock is.
				if(lAvaliableCount >= lNeedCount || shouldSkip)
				{
					System.Object lCurrentCell = mScrollCellViewList[inIndex];
					if(lCurrentCell != null)
					{
						Button lTapArea = null;
						GameObject lContainerOpen = null;
						GameObject lSupplyFood = null;
						Button lAddBtn = null;
						
						if(lSlotCapacityInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionWineCounter)
						{
							FruitFillView lCurrentView = (FruitFillView)lCurrentCell;
							lTapArea = lCurrentView.mTapArea.GetComponent<Button>();
							lContainerOpen = lCurrentView.mBarrelCapOpen;
							lSupplyFood = lCurrentView.mSceneSupplyFood;
							lAddBtn = lCurrentView.mAddSupplyBtn;
							GameObject lBarrelCap = lCurrentView.mBarrelCap;
							// For fruit rows the barrel cap is hidden and a lid-toss animation
							// plays with the ingredient's image; LidTossAnimDidEnd shows the cap
							// again and runs the refresh.
							lBarrelCap.SetActive(false);
							GameObject tossAnim = lCurrentView.mTossAnim;
							if (tossAnim != null)
							{
								tossAnim.SetActive(true);
								string lPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
								string lImgName = lSelectedGameEntity.GetIngredientImageName();
								lPath = lPath + "/" + lImgName;
								AnimationManager.Instance().LoadAnimationForElement(tossAnim,"ui/add_supply_lid_toss_anim", lPath, "assets/images/ui_graphics/collection_scene",false, 1, LidTossAnimDidEnd);
							}
							GameObject lSupplyFoodRef = lCurrentView.mSceneSupplyFood;
							if(lSupplyFoodRef != null)
							{
								GameObject lArrowAnimPlace = lCurrentView.mArrowAnimPlace;
								lArrowAnimPlace.SetActive(false);
							}
							SCEventManager.Instance.SendNewWineCounterFillEvent(lSelectedGameEntity.GetEntityName());
							// With shouldSkip the amount taken from stock is what the player has,
							// not the full need. Example: need 5, have 3 takes 3, while the slot
							// still records a capacity of 5.
							SCGameStateManager.Instance.UseIngredient(lSelectedIngreID, shouldSkip ? lAvaliableCount : (int)lNeedCount);
						}
						else
						{
							RecipeFillView lCurrentView = (RecipeFillView)lCurrentCell;
							lTapArea = lCurrentView.mTapArea.GetComponent<Button>();
							lContainerOpen = lCurrentView.mBoxOpen;
							lSupplyFood = lCurrentView.mSupplyFood;
							lAddBtn = lCurrentView.mAddSupplyBtn;
							GameObject lBarrelCap = lCurrentView.mBoxCap;
							// Recipe rows use the box widgets and the lid-open animation with the
							// recipe image instead; BoxOpenAnimDidEnd shows the cap again.
							lBarrelCap.SetActive(false);
							GameObject lBoxOpenAnim = lCurrentView.mBoxOpenAnim;
							if (lBoxOpenAnim != null)
							{
								lBoxOpenAnim.SetActive(true);
								string lPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeRecipe, 0);
								string lImgName = lSelectedGameEntity.GetImageName(0);
								lPath = lPath + "/" + lImgName;

								AnimationManager.Instance().LoadAnimationForElement(lBoxOpenAnim,"ui/add_supply_lid_open_anim", lPath, "assets/images/ui_graphics/collection_scene",false, 1, BoxOpenAnimDidEnd);
							}
							GameObject lSupplyFoodRef = lCurrentView.mSupplyFood;
							if(lSupplyFoodRef != null)
							{
								GameObject lArrowAnimPlace = lCurrentView.mArrowAnimPlace;
								lArrowAnimPlace.SetActive(false);
							}
							SCEventManager.Instance.SendNewWineCounterFillEvent(lSelectedGameEntity.GetEntityName());
							SCGameStateManager.Instance.UseRecipe(lSelectedIngreID, shouldSkip ? lAvaliableCount : (int)lNeedCount);
							// Using cooked recipes changes the stock the order wheel on the
							// terrain reads, so it is redrawn.
							SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
						}
						// The tap area and add button are locked so the slot cannot be filled
						// twice while the animation plays.
						lTapArea.interactable = false;
						lContainerOpen.SetActive(false);
						lAddBtn.interactable = false;
						mAnimateItemAtIndex = inIndex;

						// This AddSupply request is not drawn here; the refresh run by the lid
						// animation's end callback picks it up for this row.
						mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeAddSupply;
						// The process record is filled in: start time now, the item being
						// processed, duration and gain cast to uint (900.0 becomes 900, 60.4
						// becomes 60), and the capacity is the full need.
						lProcessInfo.mProcessStartTime = SCGameTimeManager.Instance().GetCurrentTime();
						lProcessInfo.mSelectedIngreID = lSelectedIngreID;
						lProcessInfo.mTotalProcessTime = (uint)lNeedDuration;
						lProcessInfo.mCurrentCapacity = (uint)lNeedCount;
						lProcessInfo.mTotalGainCount = (uint)lDollerAmount;
						// The next item is generated only after the current one is stored in
						// mSelectedIngreID, which the refresh then uses for the running animation
						// image.
						lWineCounterRef.GenerateIngredientForSlot(inIndex);
						
						lWineCounterRef.SetCurrentWorkingState(SCSpecialObjectStates.eSCSpecialObjectStateIdle);
						// The counter is put in its idle state and the user state is saved right
						// away, so the fill is not lost if the app stops during the animation.
						SCUserStateManager.Instance.SaveUserStateForPlayer(false);
					}
				}
				else
				{
					SCEventManager.Instance.SetBypassGlobalVariables("Wine Counter", 6);
					// The cash cost covers the gap between need and stock, priced by
					// GetBypassCashCount.
					int lRequiredCash = GetBypassCashCount(inIndex, (int)lNeedCount);
					List<InstantPurchaseInfo> instantPurchaseDetails = new List<InstantPurchaseInfo>();
					InstantPurchaseInfo instantPurchaseInfo;
					// One purchase entry describes the missing item: its id, how many the player
					// has and how many are needed.
					instantPurchaseInfo = new InstantPurchaseInfo();
					instantPurchaseInfo.mEntityId = (int)lSelectedIngreID;
					instantPurchaseInfo.mHaveCount = lAvaliableCount;
					instantPurchaseInfo.mNeedCount = (int)lNeedCount;
					
					instantPurchaseDetails.Add(instantPurchaseInfo);

					if (mUnlockBtnAnimationHolder != null)
					{
						mUnlockBtnAnimationHolder.RemoveAllAnimations();
					}

					// Confirming runs DoInstantSupply, which retries this row with shouldSkip; the
					// close callback is this scene's CloseDialog(object), so closing the purchase
					// dialog closes this dialog too.
					SCUserInterfaceManager.Instance()
						.GetUserInterfaceScene()
							.ShowInstantDialog(SCInstantType.eSCInstantCounterItem, (uint)lRequiredCash,
						                   instantPurchaseDetails, DoInstantSupply, CloseDialog);
				}
			}
		}

		/// <summary>
		/// End of the fruit lid-toss animation: the animation object is hidden and the row's barrel
		/// cap and arrow are shown again. The row is found two parents above the animation element,
		/// so the prefab hierarchy must keep that depth.
		/// </summary>
		public void LidTossAnimDidEnd(object inObj)
		{
			AnimationElement lAnimElement = (AnimationElement)inObj;
			if (lAnimElement.gameObject != null)
			{
				lAnimElement.gameObject.SetActive(false);
			}
			Transform lParent = lAnimElement.transform.parent.parent;
			if(lParent != null)
			{
				GameObject lParentObj = lParent.gameObject;
				FruitFillView lRow = lParentObj.GetComponent<FruitFillView>();
				if(lRow != null)
				{
					GameObject lBarrelCap = lRow.mBarrelCap;
					lBarrelCap.SetActive(true);
					GameObject lArrowAnimPlace = lRow.mArrowAnimPlace;
					lArrowAnimPlace.SetActive(true);
				}
				// The first refresh draws the pending AddSupply animation; the one 0.3 seconds
				// later is a plain full refresh, because the first one has already cleared the
				// request.
				UpdateUIForCurrentState();
				LeanTween.delayedCall(0.3f, ()=>{
					UpdateUIForCurrentState();
				});
			}
		}

		/// <summary>
		/// Same as LidTossAnimDidEnd for recipe rows, except that the RecipeFillView is found three
		/// parents above the animation element and the component is used without a null check.
		/// </summary>
		public void BoxOpenAnimDidEnd(object inObj)
		{
			AnimationElement lAnimElement = (AnimationElement)inObj;
			if (lAnimElement.gameObject != null)
			{
				lAnimElement.gameObject.SetActive(false);
			}
			Transform lParent = lAnimElement.transform.parent.parent.parent;
			if(lParent != null)
			{
				GameObject lParentObj = lParent.gameObject;
				RecipeFillView lRow = lParentObj.GetComponent<RecipeFillView>();
				GameObject lBoxCap = lRow.mBoxCap;
				lBoxCap.SetActive(true);
				GameObject lArrowAnimPlace = lRow.mArrowAnimPlace;
				lArrowAnimPlace.SetActive(true);
				UpdateUIForCurrentState();
				LeanTween.delayedCall(0.3f, ()=>{
					UpdateUIForCurrentState();
				});
			}
		}

		/// <summary>
		/// Runs when the container move started by a CollectEnd refresh completes. It puts the
		/// moved container back to scale one from its tweened 1.265, clears any request and redraws
		/// every row.
		/// </summary>
		public void NewContainerArrived(object inObj)
		{
			GameObject lBoxMoved = (GameObject)inObj;
			if(lBoxMoved != null)
			{
				lBoxMoved.transform.localScale = Vector3.one;
			}

			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
			mAnimateItemAtIndex = -1;
			UpdateUIForCurrentState();
		}

		/// <summary>
		/// Callback for every fade-out: it deactivates the object and resets its Image alpha, or
		/// its Text alpha if it has no Image, to 1. That way the next SetActive(true) shows it
		/// fully opaque and not at its faded alpha.
		/// </summary>
		public void FadeToHideDidEnd(object inObj)
		{
			GameObject lBoxFaded = (GameObject)inObj;
			if(lBoxFaded != null)
			{
				lBoxFaded.SetActive(false);
				if(lBoxFaded.GetComponent<Image>() != null)
				{
					lBoxFaded.GetComponent<Image>().SetAlpha(1.0f);
				}
				else if(lBoxFaded.GetComponent<Text>() != null)
				{
					lBoxFaded.GetComponent<Text>().SetAlpha(1.0f);
				}
			}
		}

		/// <summary>
		/// Fade-in callback; nothing needs to happen after a fade-in ends.
		/// </summary>
		public void FadeToShowDidEnd(object inObj)
		{
		}

		/// <summary>
		/// Draws every unlocked row, or only mAnimateItemAtIndex when it is 0 or more, from its
		/// slot process record. It then adds the one-shot animation named by mAnimationType. Each
		/// row goes through three sections, supply, collect button and container, and each section
		/// sets its plain state before its animation overrides. The request is cleared at the end,
		/// so calling again without a new request gives a plain full redraw.
		/// </summary>
		public void UpdateUIForCurrentState()
		{
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if (lWineCounterRef != null)
			{
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
				List<SCSlotInfo> lSlotInfo = lWineCounter.GetSlotInfos();
				List<SCSlotProcessInfo> lSlotProcess = lWineCounterRef.GetSlotProcessInfos();
				// Timing values shared by every fade and tween in this method, in the same units
				// used by LeanTween below.
				float lWineCounterFadeOutDelay = 0.9f;
				float lWineCounterFadeInDelay = 0.4f;
				float lWineCounterMoveDuration = 0.8f;
				
				for (int lCtr = 0; lCtr < lSlotProcess.Count; ++lCtr)
				{
					SCSlotInfo lSlotCapacityInfo = lSlotInfo[lCtr];
					SCSlotProcessInfo lProcessInfo = lSlotProcess[lCtr];
					System.Object lCurrentCell = mScrollCellViewList[lCtr];
					// A negative mAnimateItemAtIndex other than -1 matches no row.
					bool lShouldUpdateThisRow = mAnimateItemAtIndex == -1 || (mAnimateItemAtIndex >= 0 && mAnimateItemAtIndex == lCtr);
					if(lCurrentCell != null && lProcessInfo.mIsUnlocked && lShouldUpdateThisRow)
					{
						float lNeedCount = lProcessInfo.mSelectedCountToProcess;
						Button lCollectBtn = null;
						Image lLoaderProgress = null;
						GameObject lSupplyFood = null;
						GameObject lBoxBase = null;
						GameObject lBoxCap = null;
						Text lCollectTimeText = null;
						GameObject lBoxDisabled = null;
						GameObject lBoxOpen = null;
						Text lDisplayLine1Text = null;
						Text lDisplayLine2Text = null;
						GameObject lBoxAnim = null;
						GameObject lLoaderBase = null;
						GameObject lTimeBg = null;
						Button lTapArea = null;
						Text lCollectText = null;
						GameObject lStarGlowAnim = null;
						GameObject lArrowAnimPlace = null;
						GameObject lRecipe = null;
						GameObject lIngreBg = null;
						Button lAddBtn = null;
						Text lHaveText = null;
						Text lNeedText = null;
						Text lNameText = null;
						GameObject lCoinIcon1 = null;
						GameObject lCoinIcon2 = null;
						// The same region test as GetElementItemForIndex decides which view type
						// the stored cell is cast to; the two branches only map differently named
						// fields onto the same locals.
						bool lIsRecipeType = (lSlotCapacityInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionKitchen);
						if(lIsRecipeType)
						{
							RecipeFillView lCurrentView = (RecipeFillView)lCurrentCell;
							lCollectBtn = lCurrentView.mCollectBtn;
							lTapArea = lCurrentView.mTapArea.GetComponent<Button>();
							lSupplyFood = lCurrentView.mSupplyFood;
							lBoxBase = lCurrentView.mBoxBase;
							lBoxCap = lCurrentView.mBoxCap;
							lBoxDisabled = lCurrentView.mBoxDisabled;
							lBoxOpen = lCurrentView.mBoxOpen;
							lBoxAnim = lCurrentView.mBoxAnim;
							lLoaderProgress = lCurrentView.mLoaderProgress;
							lLoaderBase = lCurrentView.mLoaderBase;
							lTimeBg = lCurrentView.mTimeBg;
							lCollectTimeText = lCurrentView.mCollectTimeText;
							lDisplayLine1Text = lCurrentView.mDisplayLine1Text;
							lDisplayLine2Text = lCurrentView.mDisplayLine2Text;
							lArrowAnimPlace = lCurrentView.mArrowAnimPlace;
							lRecipe = lCurrentView.mRecipe;
							lIngreBg = lCurrentView.mIngreBg;
							lAddBtn = lCurrentView.mAddSupplyBtn;
							lHaveText = lCurrentView.mHaveText;
							lNeedText = lCurrentView.mNeedText;
							lNameText = lCurrentView.mNameText;
							lCollectText = lCurrentView.mCollectText;
							lStarGlowAnim = lCurrentView.mStarGlowAnim;
							lCoinIcon1 = lCurrentView.mCoinIcon1;
							lCoinIcon2 = lCurrentView.mCoinIcon2;
						}
						else
						{
							FruitFillView lCurrentView = (FruitFillView)lCurrentCell;
							lCollectBtn = lCurrentView.mCollectBtn;
							lTapArea = lCurrentView.mTapArea.GetComponent<Button>();
							lSupplyFood = lCurrentView.mSceneSupplyFood;
							lBoxBase = lCurrentView.mBarrel;
							lBoxCap = lCurrentView.mBarrelCap;
							lBoxDisabled = lCurrentView.mBarrelDisabled;
							lBoxOpen = lCurrentView.mBarrelCapOpen;
							lBoxAnim = lCurrentView.mBarrelAnim;
							lLoaderProgress = lCurrentView.mLoaderProgress;
							lLoaderBase = lCurrentView.mLoaderBase;
							lTimeBg = lCurrentView.mTimeBg;
							lCollectTimeText = lCurrentView.mCollectTimeText;
							lDisplayLine1Text = lCurrentView.mDisplayName1Text;
							lDisplayLine2Text = lCurrentView.mDisplayName2Text;
							lArrowAnimPlace = lCurrentView.mArrowAnimPlace;
							lRecipe = lCurrentView.mRecipe;
							lIngreBg = lCurrentView.mIngreBg;
							lAddBtn = lCurrentView.mAddSupplyBtn;
							lHaveText = lCurrentView.mHaveText;
							lNeedText = lCurrentView.mNeedText;
							lNameText = lCurrentView.mNameText;
							lCollectText = lCurrentView.mCollectText;
							lStarGlowAnim = lCurrentView.mStarGlowAnim;
							lCoinIcon1 = lCurrentView.mCoinIcon1;
							lCoinIcon2 = lCurrentView.mCoinIcon2;
						}
						// Supply section: only rows whose prefab has a supply area go through it.
						if(lSupplyFood != null)
						{
							lNeedText.gameObject.SetActive(true);
							lHaveText.gameObject.SetActive(true);
							lNameText.gameObject.SetActive(true);
							SCGameEntity lRecItem = SCGameEntityManager.Instance.GetGameEntity(lProcessInfo.mSelectedNextIngreID);
							lRecipe.SetActive(true);
							if(lRecItem != null)
							{
								// The image shows the next item; the disabled flag is true while
								// the slot has not started (start time 0 or less).
								FillImageForSupply(lRecipe.GetComponent<Image>(), lRecItem, lProcessInfo.mProcessStartTime <= 0);
								lNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(lRecItem.GetEntityName(), string.Empty);
							}
							else
							{
								// Fallback label when the next item's entity cannot be found.
								lNameText.text = "Add Supply!!";
							}
							
							int lAvailableCount = 0;
							if(lIsRecipeType)
							{
								lAvailableCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey(lProcessInfo.mSelectedNextIngreID) ? SCGameStateManager.Instance.GetCookedRecipes()[lProcessInfo.mSelectedNextIngreID] : 0);
							}
							else
							{
								lAvailableCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(lProcessInfo.mSelectedNextIngreID);
							}
							
							// Stock and need use "n0" formatting, so 1234 shows as "1,234" with
							// the current culture's group separator, and the need shows as "/5".
							lHaveText.text = string.Format("{0:n0}", lAvailableCount);
							lNeedText.text = string.Format("/{0:n0}", (int)lNeedCount);
							// While a process runs, the arrow and add button are hidden and the
							// item sits on a half-transparent background with the dimmed "_d" text
							// styles.
							if(lProcessInfo.mProcessStartTime > 0)
							{
								lArrowAnimPlace.SetActive(false);
								lAddBtn.gameObject.SetActive(false);
								lIngreBg.SetActive(true);
								lIngreBg.GetComponent<Image>().SetAlpha(0.5f);
								SCTextConfigManager.Instance().ApplyTextToTextComponent(lHaveText, "wine_ctr_ui_sply_have_d", true);
								SCTextConfigManager.Instance().ApplyTextToTextComponent(lNeedText, "wine_ctr_ui_sply_need_d", true);
								SCTextConfigManager.Instance().ApplyTextToTextComponent(lNameText, "wine_ctr_ui_sply_name_d");
							}
							else
							{
								lArrowAnimPlace.SetActive(true);
								lAddBtn.gameObject.SetActive(true);
								lRecipe.GetComponent<Image>().SetGrayScale(false);
								lIngreBg.SetActive(false);
								// When idle, the have-count turns red when stock is below need,
								// through a font material if the text uses one or a color if not.
								// Example: have 3, need 5 turns it red; have 5, need 5 keeps the
								// normal style.
								if(lNeedCount > lAvailableCount)
								{
									SCTextConfigManager.Instance().ApplyTextToTextComponent(lHaveText, "wine_ctr_ui_sply_have_red", true);
									if(lHaveText.material != null)
									{
										lHaveText.SetTextMaterial("Materials/UI_Red_FontMat");
									}
									else
									{
										lHaveText.SetColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
									}
								}
								else
								{
									SCTextConfigManager.Instance().ApplyTextToTextComponent(lHaveText, "wine_ctr_ui_sply_have", true);
									if(lHaveText.material != null)
									{
										lHaveText.SetTextMaterial("Materials/Description_01_FontMat");
									}
									else
									{
										lHaveText.SetColor(SCDefaults.SC_UI_DESCRIPTION_01_FONT_COLOR);
									}
								}
								
								SCTextConfigManager.Instance().ApplyTextToTextComponent(lNeedText, "wine_ctr_ui_sply_need", true);
								SCTextConfigManager.Instance().ApplyTextToTextComponent(lNameText, "wine_ctr_ui_sply_name");
							}
							// AddSupply forces the arrow and add button visible so they can fade
							// out; FadeToHideDidEnd then deactivates them.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeAddSupply)
							{
								lArrowAnimPlace.SetActive(true);
								lAddBtn.gameObject.SetActive(true);
								SCUtilities.Fade(lArrowAnimPlace, lWineCounterFadeOutDelay, 0.1f, 0.01f, null, FadeToHideDidEnd);
								SCUtilities.Fade(lAddBtn.gameObject, lWineCounterFadeOutDelay, 0.1f, 0.01f, null, FadeToHideDidEnd);
							}

							// CollectStart dims the arrow and add button to alpha 0.1, and
							// CollectEnd fades them back in.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart)
							{
								lArrowAnimPlace.GetComponent<Image>().SetAlpha(0.1f);
								lAddBtn.GetComponent<Image>().SetAlpha(0.1f);
							}
							
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectEnd)
							{
								SCUtilities.Fade(lArrowAnimPlace, lWineCounterFadeInDelay, lWineCounterFadeOutDelay, 1.0f, null, FadeToShowDidEnd);
								SCUtilities.Fade(lAddBtn.gameObject, lWineCounterFadeInDelay, lWineCounterFadeOutDelay, 1.0f, null, FadeToShowDidEnd);
							}
						}
						
						// Collect section: the button, amount, glow and coins are hidden first and
						// shown only when the process has started and its time is used up.
						if(lCollectBtn != null)
						{
							lCollectBtn.interactable = false;
							lCollectText.gameObject.SetActive(false);
							lStarGlowAnim.SetActive(false);
							lCoinIcon1.SetActive(false);
							lCoinIcon2.SetActive(false);
							if(lProcessInfo.mProcessStartTime > 0 && lProcessInfo.mRemainingTime <= 0)
							{
								lCollectBtn.interactable = true;
								lCollectText.gameObject.SetActive(true);
								lStarGlowAnim.SetActive(true);
								lCoinIcon1.SetActive(true);
								lCoinIcon2.SetActive(true);
								// The label shows the recorded gain, for example 60 as "60".
								lCollectText.text = string.Format("{0:n0}", lProcessInfo.mTotalGainCount);
								AnimationManager.Instance().LoadAnimationForElement(lStarGlowAnim,"ui/star_glow_anim", "", "assets/images/ui_graphics/level_up", true, 1, null);
							}
							
							// CollectStart keeps the amount and coins visible while the collect
							// plays, even though the section above has hidden them for a
							// non-finished slot.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart)
							{
								lCollectText.gameObject.SetActive(true);
								lCoinIcon1.SetActive(true);
								lCoinIcon2.SetActive(true);
							}
							// CollectEnd shows the amount and coins and then fades them out.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectEnd)
							{
								lCollectText.gameObject.SetActive(true);
								lCoinIcon1.SetActive(true);
								lCoinIcon2.SetActive(true);
								SCUtilities.Fade(lCollectText.gameObject, lWineCounterFadeOutDelay, 0.1f, 0.01f, null, FadeToHideDidEnd);
								SCUtilities.Fade(lCoinIcon1, lWineCounterFadeOutDelay, 0.1f, 0.01f, null, FadeToHideDidEnd);
								SCUtilities.Fade(lCoinIcon2, lWineCounterFadeOutDelay, 0.1f, 0.01f, null, FadeToHideDidEnd);
							}
							
							// Complete starts the amount, coins and glow at alpha 0.1 and fades
							// them in, so a slot that has just finished appears gradually.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeComplete)
							{
								lCollectText.GetComponent<Text>().SetAlpha(0.1f);
								lCoinIcon1.GetComponent<Image>().SetAlpha(0.1f);
								lCoinIcon2.GetComponent<Image>().SetAlpha(0.1f);
								lStarGlowAnim.GetComponent<Image>().SetAlpha(0.1f);
								SCUtilities.Fade(lCollectText.gameObject, lWineCounterFadeInDelay, lWineCounterFadeOutDelay, 1.0f, null, FadeToShowDidEnd);
								SCUtilities.Fade(lCoinIcon1, lWineCounterFadeInDelay, lWineCounterFadeOutDelay, 1.0f, null, FadeToShowDidEnd);
								SCUtilities.Fade(lCoinIcon2, lWineCounterFadeInDelay, lWineCounterFadeOutDelay, 1.0f, null, FadeToShowDidEnd);
								SCUtilities.Fade(lStarGlowAnim, lWineCounterFadeInDelay, lWineCounterFadeOutDelay, 1.0f, null, FadeToShowDidEnd);
							}
						}
						
						// Container section: the idle layout is set first (open container, base
						// visible, tap area on, timers hidden), and a started process then
						// overrides it.
						lTimeBg.SetActive(false);
						lCollectTimeText.gameObject.SetActive(false);
						lLoaderProgress.gameObject.SetActive(false);
						lLoaderBase.SetActive(false);
						lBoxCap.SetActive(false);
						lDisplayLine1Text.gameObject.SetActive(false);
						lDisplayLine2Text.gameObject.SetActive(false);
						lBoxDisabled.SetActive(false);
						lBoxOpen.SetActive(true);
						lBoxBase.SetActive(true);
						lBoxAnim.SetActive(false);
						lTapArea.interactable = true;
						
						// A started slot shows the closed, disabled container with the loader and
						// locks the tap area.
						if(lProcessInfo.mProcessStartTime > 0)
						{
							lDisplayLine1Text.gameObject.SetActive(true);
							lDisplayLine2Text.gameObject.SetActive(true);
							lLoaderProgress.gameObject.SetActive(true);
							lLoaderBase.SetActive(true);
							lTapArea.interactable = false;
							lBoxCap.SetActive(true);
							lBoxDisabled.SetActive(true);
							lBoxOpen.SetActive(false);
							
							// While time remains and an item is recorded, the timer and the
							// remaining-time texts are shown and the base is swapped for a looping
							// animation with the item's recipe or ingredient image.
							if (lProcessInfo.mRemainingTime > 0 && lProcessInfo.mSelectedIngreID > 0)
							{
								lTimeBg.SetActive(true);
								lCollectTimeText.gameObject.SetActive(true);
								lDisplayLine1Text.text = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_REM_TM_1", string.Empty);
								lDisplayLine2Text.text = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_REM_TM_2", string.Empty);
								lBoxAnim.SetActive(true);
								lBoxBase.SetActive(false);
								if(lIsRecipeType)
								{
									string lPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeRecipe, 0);
									SCGameEntity lAssetEntity = SCGameEntityManager.Instance.GetGameEntity(lProcessInfo.mSelectedIngreID);
									string lImgName = lAssetEntity.GetImageName(0);
									lPath = lPath + "/" + lImgName;
									AnimationManager.Instance().LoadAnimationForElement(lBoxAnim,"ui/recipe_anim", lPath, "assets/images/ui_graphics/collection_scene", true, 1, null);
								}
								else
								{
									string lPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
									SCGameEntity lAssetEntity = SCGameEntityManager.Instance.GetGameEntity(lProcessInfo.mSelectedIngreID);
									string lImgName = lAssetEntity.GetIngredientImageName();
									lPath = lPath + "/" + lImgName;
									AnimationManager.Instance().LoadAnimationForElement(lBoxAnim,"ui/wine_barrel_anim", lPath, "assets/images/ui_graphics/collection_scene", true, 1, null);
								}
							}
							else
							{
								lLoaderProgress.gameObject.SetActive(false);
								lLoaderBase.SetActive(false);
								lDisplayLine1Text.text = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COL_NOW_1", string.Empty);
								lDisplayLine2Text.text = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COL_NOW_2", string.Empty);
							}
						}
						
						// CollectStart shows the closed container state while the collect is
						// handled.
						if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart)
						{
							lBoxDisabled.SetActive(true);
							lBoxOpen.SetActive(false);
							lBoxBase.SetActive(true);
							lBoxCap.SetActive(true);
							lDisplayLine1Text.gameObject.SetActive(true);
							lDisplayLine2Text.gameObject.SetActive(true);
						}
						
						// CollectEnd fades out the full container and its texts, then moves the
						// disabled container onto the base's local position and scales it to 1.265
						// over 0.8 after a 0.9 delay; NewContainerArrived resets it when the move
						// ends.
						if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectEnd)
						{
							lBoxDisabled.SetActive(true);
							lBoxOpen.SetActive(false);
							lBoxBase.SetActive(true);
							lBoxCap.SetActive(true);
							lDisplayLine1Text.gameObject.SetActive(true);
							lDisplayLine2Text.gameObject.SetActive(true);
							SCUtilities.Fade(lBoxBase, lWineCounterFadeOutDelay, 0.01f, 0.01f, null, FadeToHideDidEnd);
							SCUtilities.Fade(lBoxCap, lWineCounterFadeOutDelay, 0.01f, 0.01f, null, FadeToHideDidEnd);
							SCUtilities.Fade(lDisplayLine1Text.gameObject, lWineCounterFadeOutDelay, 0.01f, 0.01f, null, FadeToHideDidEnd);
							SCUtilities.Fade(lDisplayLine2Text.gameObject, lWineCounterFadeOutDelay, 0.01f, 0.01f, null, FadeToHideDidEnd);
							lBoxDisabled.transform.localScale = Vector3.one;
							LeanTween.moveLocal(lBoxDisabled,lBoxBase.transform.localPosition,lWineCounterMoveDuration).setDelay(lWineCounterFadeOutDelay).setOnComplete(()=>{
								NewContainerArrived(lBoxDisabled);
							});
							LeanTween.scale(lBoxDisabled,new Vector3(1.265f,1.265f,1.0f),lWineCounterMoveDuration).setDelay(lWineCounterFadeOutDelay);
						}
						
						// AddSupply fades the disabled container in from 0.1 back to the alpha it
						// had, starts a shake after the fade-in delay, and fades the texts and
						// timer background in.
						if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeAddSupply)
						{
							float lAlpha = lBoxDisabled.GetComponent<Image>().color.a;
							lBoxDisabled.GetComponent<Image>().SetAlpha(0.1f);
							SCUtilities.Fade(lBoxDisabled, lWineCounterFadeInDelay, 0.1f, lAlpha, null, FadeToShowDidEnd);
							LeanTween.delayedCall(lWineCounterFadeInDelay,()=>{
								AnimationManager.Instance().LoadGuideAnimationForElement(lBoxDisabled, "guide/alert_shake_anim");
							});
							
							lDisplayLine1Text.GetComponent<Text>().SetAlpha(0.1f);
							lDisplayLine2Text.GetComponent<Text>().SetAlpha(0.1f);
							lTimeBg.GetComponent<Image>().SetAlpha(0.1f);
							SCUtilities.Fade(lDisplayLine1Text.gameObject, lWineCounterFadeInDelay, 0.1f, 1.0f, null, FadeToShowDidEnd);
							SCUtilities.Fade(lDisplayLine2Text.gameObject, lWineCounterFadeInDelay, 0.1f, 1.0f, null, FadeToShowDidEnd);
							SCUtilities.Fade(lTimeBg, lWineCounterFadeInDelay, 0.1f, 1.0f, null, FadeToShowDidEnd);
						}

						// Complete shows the timer and loader so they can fade out; the timer
						// parts fade out sooner, using the shorter fade-in delay.
						if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeComplete)
						{
							lTimeBg.SetActive(true);
							lCollectTimeText.gameObject.SetActive(true);
							lLoaderProgress.gameObject.SetActive(true);
							lLoaderBase.SetActive(true);
							SCUtilities.Fade(lLoaderProgress.gameObject, lWineCounterFadeOutDelay, 0.1f, 0.01f, null, FadeToHideDidEnd);
							SCUtilities.Fade(lLoaderBase, lWineCounterFadeOutDelay, 0.1f, 0.01f, null, FadeToHideDidEnd);
							
							SCUtilities.Fade(lTimeBg, lWineCounterFadeInDelay, 0.1f, 0.1f, null, FadeToHideDidEnd);
							SCUtilities.Fade(lCollectTimeText.gameObject, lWineCounterFadeInDelay, 0.1f, 0.1f, null, FadeToHideDidEnd);
						}
					}
				}

				// Only a CollectStart refresh records its row for UpdateUiForCollectionEnd; the
				// request is then cleared whatever it was.
				if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart)
				{
					mAnimateStartIndex = mAnimateItemAtIndex;
				}
				mAnimateItemAtIndex = -1;
				mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
			}
		}

		/// <summary>
		/// Loads the supply image for an entity into objImage. It builds a texture file name from
		/// the entity type, id, image name and disabled flag, and a cloned render element sized to
		/// the image's rect. It then starts a coroutine that produces the texture, sets the sprite
		/// and releases the render element.
		/// </summary>
		public void FillImageForSupply(Image objImage, SCGameEntity inEntity, bool isDisabled)
		{
			Neuron.CRenderElement snapEle = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
			RectTransform rect = objImage.gameObject.GetComponent<RectTransform>();
			Neuron.CRect lFrame = new Neuron.CRect(0.0f, 0.0f, rect.rect.width, rect.rect.height);
			snapEle.SetFrame(lFrame);
			snapEle.SetTextureSizeToTex(false);
			snapEle.SetName("snapEle");
			snapEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
			string lImgFileName = Neuron.CUtilities.CStringWithFormat("f_%d_%d_%s_%d.texture", inEntity.GetEntityType(), inEntity.GetEntityID(), inEntity.GetImageName(0), isDisabled);
			UnityEngine.Texture2D texObj = Neuron.CTextureManager.Instance().LoadTextureWithFile(lImgFileName, Neuron.TextureAlpha.TextureAlphaHigh);
			if (texObj != null)
			{
				Neuron.CTextureManager.Instance().UnloadTextureWithFileName(lImgFileName);
				texObj = null;
			}
			
			if (texObj == null)
			{
				// If the extension-name texture flag has not been set yet, it is set for retina or
				// iPad devices just for this load and switched off again in the callback. If it
				// was already set, the name gets a "_100" suffix before its extension, as in
				// name.texture becoming name_100.texture.
				bool setVal = false;
				if (!Neuron.CGameManagerWrapper.IsExtensionNameTexturesSet())
				{
					setVal = SCUtilities.IsRetina() || SCUtilities.IsDeviceIPad();
					Neuron.CGameManagerWrapper.SetUseExtensionNameTextures(setVal);
				}
				else
				{
					lImgFileName = SCUtilities.StringByDeletingPathExtenstion(lImgFileName) + "_100." + SCUtilities.PathExtension(lImgFileName);
				}
				// The callback runs after the texture is ready; objImage is checked again because
				// the row may have been destroyed by then.
				Neuron.CCoroutineCreator.Instance().StartCoroutine(SCGameObjectManager.Instance.GetTextureForGameObject((outTexObj)=>{
					if (setVal)
						Neuron.CGameManagerWrapper.SetUseExtensionNameTextures(false);
					if(objImage != null)
					{
						// The StencilGrey material is applied only when isDisabled is false, which
						// in the refresh means the slot's process has started.
						if(!isDisabled)
						{
							Material	lBWMaterial = Resources.Load<Material>("Materials/StencilGrey");
							if(lBWMaterial != null)
							{
								objImage.material = lBWMaterial;
							}
						}
						Rect lRect2 = new Rect(0f, 0f, outTexObj.width, outTexObj.height);
						// The sprite covers the whole texture, with a centered pivot and 100
						// pixels per unit.
						objImage.sprite = UnityEngine.Sprite.Create( outTexObj, lRect2, new Vector2(0.5f, 0.5f), 100.0f );
						// Each texture name is recorded once in mLoadedTextureNames.
						if (mLoadedTextureNames != null && outTexObj != null && !mLoadedTextureNames.Contains(outTexObj.name))
							mLoadedTextureNames.Add(outTexObj.name);
						objImage.color = SCDefaults.SC_WHITE_COLOR.ConvertToUnityColor();
					}
					// The render element's children are removed and the element is released once
					// the texture has been used.
					snapEle.RemoveAllChilds();
					snapEle.Release();
				}
				, snapEle, inEntity, lImgFileName, isDisabled, false));
			}
			else if(objImage != null)
			{
				Rect lRect2 = new Rect(0f, 0f, texObj.width, texObj.height);
				objImage.color = SCDefaults.SC_WHITE_COLOR.ConvertToUnityColor();
				objImage.sprite = UnityEngine.Sprite.Create( texObj, lRect2, new Vector2(0.5f, 0.5f) );
				if(!isDisabled)
				{
					Material	lBWMaterial = Resources.Load<Material>("Materials/StencilGrey");
					if(lBWMaterial != null)
					{
						objImage.material = lBWMaterial;
					}
				}
			}
		}

		/// <summary>
		/// Per-frame pass over unlocked rows. It moves each progress bar and timer text, and when a
		/// slot's remaining time goes below zero it requests the Complete animation for that row.
		/// </summary>
		public void Update()
		{
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if (lWineCounterRef != null)
			{
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
				List<SCSlotInfo> lSlotInfo = lWineCounter.GetSlotInfos();
				List<SCSlotProcessInfo> lSlotProcess = lWineCounterRef.GetSlotProcessInfos();
				for (int lCtr = 0; lCtr < lSlotProcess.Count; ++lCtr)
				{
					SCSlotInfo lSlotCapacityInfo = lSlotInfo[lCtr];
					SCSlotProcessInfo lProcessInfo = lSlotProcess[lCtr];
					System.Object lCurrentCell = mScrollCellViewList[lCtr];
					if(lCurrentCell != null && lProcessInfo.mIsUnlocked)
					{
						bool lIsRecipeType = (lSlotCapacityInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionKitchen);
						Image lLoaderProgress = null;
						Text lCollectTimeText = null;
						Button lCollectBtn = null;
						if(lIsRecipeType)
						{
							RecipeFillView lCurrentView = (RecipeFillView)lCurrentCell;
							lLoaderProgress = lCurrentView.mLoaderProgress;
							lCollectTimeText = lCurrentView.mCollectTimeText;
							lCollectBtn = lCurrentView.mCollectBtn;
						}
						else
						{
							FruitFillView lCurrentView = (FruitFillView)lCurrentCell;
							lLoaderProgress = lCurrentView.mLoaderProgress;
							lCollectTimeText = lCurrentView.mCollectTimeText;
							lCollectBtn = lCurrentView.mCollectBtn;
						}
						// Remaining time below zero means the slot has just finished. The Complete
						// refresh runs only while the collect button is still locked, and that
						// refresh unlocks it, so it plays once per finish. The time is then
						// clamped to 0 so this branch does not run again.
						if(lProcessInfo.mRemainingTime < 0)
						{
							if(lCollectBtn != null && !lCollectBtn.IsInteractable())
							{
								mAnimateItemAtIndex = lCtr;
								mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeComplete;
								UpdateUIForCurrentState();
							}
							lProcessInfo.mRemainingTime = 0;
						}
						if(lLoaderProgress != null && lProcessInfo.mTotalProcessTime > 0)
						{
							// Fill is remaining over total, so the bar drains as time passes.
							// Example: 300 left of 900 gives 0.333.
							lLoaderProgress.fillAmount = lProcessInfo.mRemainingTime / (float)lProcessInfo.mTotalProcessTime;
						}
						// The timer text is written only while the refresh keeps it visible.
						if(lCollectTimeText != null && lCollectTimeText.gameObject.activeSelf)
						{
							lCollectTimeText.text = SCUtilities.GetShortStringForTime(lProcessInfo.mRemainingTime);
						}
					}
				}
			}
		}

		/// <summary>
		/// Confirm callback of the instant-purchase dialog; it retries the last selected row with
		/// shouldSkip so the fill goes ahead with the stock the player has.
		/// </summary>
		public void DoInstantSupply(System.Object inObj)
		{
			if (mSelectedIndex >= 0)
			{
				AddIngredient(mSelectedIndex, true);
			}
		}

		/// <summary>
		/// Prices the missing part of a slot's need in cash. Fruit slots price the missing count by
		/// goodies and by half the harvest time, or by half the build time when no object of that
		/// entity exists. Recipe slots add up the goodies and cook time of each component, going
		/// one level into sub-recipes, plus the recipe's own cook time.
		/// </summary>
		public int GetBypassCashCount(int inIndex, int inNeededCount)
		{
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
			List<SCSlotInfo> lSlotInfos = lWineCounter.GetSlotInfos();
			List<SCSlotProcessInfo> lSlotProcess = lWineCounterRef.GetSlotProcessInfos();
			SCSlotInfo lSlotInfo = lSlotInfos[inIndex];
			SCSlotProcessInfo lProcessInfo = lSlotProcess[inIndex];
			int lCash = 0;
			int lGoodies = 0;
			if(lSlotInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionWineCounter)
			{
				SCGameEntity lSelectedGameEntity = SCGameEntityManager.Instance.GetGameEntity(lProcessInfo.mSelectedNextIngreID);
				int lNeedExtraCount = 0;
				Dictionary<uint, uint> lIngredientList = SCGameStateManager.Instance.GetAvailableIngredients();
				if(lIngredientList != null && lIngredientList.ContainsKey(lProcessInfo.mSelectedNextIngreID))
				{
					lNeedExtraCount = (int)lIngredientList[lProcessInfo.mSelectedNextIngreID];
				}
				// Missing = needed minus owned, where an item not in the stock dictionary counts
				// as 0 owned. Example: need 5, have 2 gives 3.
				lNeedExtraCount = inNeededCount - lNeedExtraCount;
				if(lSelectedGameEntity != null && lNeedExtraCount > 0)
				{
					lGoodies += lSelectedGameEntity.GetGoodiesRequired() * lNeedExtraCount;
				}

				int lTempCash = 0;
				List<SCGameObject> lTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(lProcessInfo.mSelectedNextIngreID);
				// An existing object of the ingredient's entity means the time cost uses half its
				// harvest time; otherwise half its build time. Example: harvest 600 with 3 missing
				// prices 300 * 3 = 900.
				if(lTemp.Count > 0)
				{
					lTempCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)((lSelectedGameEntity.GetHarvestTime() / 2) * lNeedExtraCount), SCTimeLinearType.eSCPurposeGeneral);	
				}
				else
				{
					lTempCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)((lSelectedGameEntity.GetBuildTime() / 2) * lNeedExtraCount), SCTimeLinearType.eSCPurposeGeneral);	
				}
				lCash += lTempCash;
				// Goodies are converted to cash separately and added to the time cost.
				lCash += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)lGoodies);
			}
			else
			{
				Dictionary<uint, uint> lCookedItemList =  SCGameStateManager.Instance.GetCookedRecipes();
				SCGameEntity lSelectedGameEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, lProcessInfo.mSelectedNextIngreID);
				// With no cooked stock the full need is missing.
				int lNeedExtraCount = inNeededCount;
				if(lCookedItemList.ContainsKey(lProcessInfo.mSelectedNextIngreID))
				{
					lNeedExtraCount = inNeededCount - (int)lCookedItemList[lProcessInfo.mSelectedNextIngreID];
				}
				if(lSelectedGameEntity != null && lNeedExtraCount > 0)
				{
					List<SCAssociatedItemInfo>lList = lSelectedGameEntity.GetAssociatedItems();
					int lTempGoodiesCount = 0;
					int lTempCash = 0;
					foreach(SCAssociatedItemInfo lInfo in lList)
					{
						SCGameEntity lTempItem = SCGameEntityManager.Instance.GetGameEntity((uint)lInfo.mItemID);
						// Each component is needed per recipe times the missing count. Example: 2
						// per recipe with 3 missing needs 6.
						int lTempNeedCount = lInfo.mCount * lNeedExtraCount;
						// A component that is itself a recipe is priced by its own ingredients'
						// goodies and by its cook time for the needed count. Example: a sub-recipe
						// made of 4 items at 2 goodies each adds 8 * 3 = 24 goodies for 3 needed.
						if(lTempItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
						{
							int lAssociatedGoodiesCount = 0;
							SCGameEntity lAssociatedItem = SCGameEntityManager.Instance.GetGameEntity((uint)lInfo.mItemID);
							List<SCAssociatedItemInfo>lList2 = lAssociatedItem.GetAssociatedItems();
							foreach(SCAssociatedItemInfo lInfo2 in lList2)
							{
								SCGameEntity lTempSelectedGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lInfo2.mItemID);
								lAssociatedGoodiesCount += lTempSelectedGameEntity.GetGoodiesRequired() * lInfo2.mCount;
							}
							lGoodies = lGoodies + lAssociatedGoodiesCount * lTempNeedCount;
							lTempCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(lAssociatedItem.GetBuildTime() * lTempNeedCount), SCTimeLinearType.eSCPurposeRecipeCook);
							lCash += lTempCash;
						}
						else
						{
							// Plain ingredients add only their goodies times the needed count.
							lGoodies += lTempItem.GetGoodiesRequired() * lTempNeedCount;
						}
					}
					// Goodies from all components are converted at once, then the recipe's own
					// cook time for the missing count is added.
					lCash += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)lGoodies);
					lTempCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(lSelectedGameEntity.GetBuildTime() * lNeedExtraCount), SCTimeLinearType.eSCPurposeRecipeCook);
					lCash += lTempCash;
				}
			}
			return lCash;
		}

		/// <summary>
		/// Layout for the list element: one column, and one row per slot info, or a zero point if
		/// the counter cannot be found.
		/// </summary>
		public Neuron.CPoint ListElementItemOrder(Neuron.CListElement inListElement)
		{
			Neuron.CPoint lReturn = Neuron.CGeometry.CPointZero;
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if (lWineCounterRef != null)
			{
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
				lReturn = Neuron.CGeometry.CPointMake(1.0f, lWineCounter.GetSlotInfos().Count);
			}
			return lReturn;
		}

		/// <summary>
		/// Builds the row for slot inIndex from the recipe or fruit prefab, puts it under the
		/// scroll content and wires its buttons to this scene's handlers. It then sets the locked
		/// or unlocked layout and returns the view component that ReloadList stores for later
		/// casting.
		/// </summary>
		public System.Object GetElementItemForIndex(int inIndex)
		{
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			System.Object lReturn = null;
			{
				SCUtilityItem lWineCounter = (SCUtilityItem)lWineCounterRef.GetGameEntityRef();
				SCSlotInfo lSlotCapacityInfo = lWineCounter.GetSlotInfos()[inIndex];
				SCSlotProcessInfo lProcessInfo = lWineCounterRef.GetSlotProcessInfos()[inIndex];
				bool lIsRecipeType = (lSlotCapacityInfo.mEntryRegion == SCRelatedEntryRegion.eSCRelatedEntryRegionKitchen);
				bool lIsUnlocked = lProcessInfo.mIsUnlocked;
				Button		lTapArea = null;
				Button 		mCollectBtn = null;
				Button		mAddSupplyBtn = null;
				Image 		lLoaderProgress = null;
				GameObject 	lTimeBg = null;
				GameObject 	lLoaderBase = null;
				Text 		mCollectNameText = null;
				Text		mCollectName1Text = null;
				Text 		mCollectTimeText = null;
				Text 		mDisplayLine1Text = null;
				Text		mDisplayLine2Text = null;
				GameObject 	lBoxOpen = null;
				GameObject	lSupplyFood = null;
				Button 		lInstantBtn = null;
				GameObject 	lInstantUnlkIcon = null;
				Text 		lInstantUnlkText = null;
				GameObject 	lBoxAnim = null;
				GameObject 	lBoxOpenAnim = null;
				GameObject 	lArrowAnimPlace = null;
				Text 		mCollectText = null;
				GameObject	lStarGlowAnim = null;
				GameObject 	lIngredent = null;
				GameObject 	lRecipe = null;
				GameObject	lIngreBg = null;
				GameObject 	lFlyTextRefHolder = null;
				Text 		mHaveText = null;
				Text		mNeedText = null;
				Text		mNameText = null;

				if(lIsRecipeType)
				{
					GameObject currentGameObject = GameObject.Instantiate(mRecipeFillViewGORef);
					// The clone is reparented and its local position and scale reset, so it starts
					// at the content origin at unit scale.
					currentGameObject.transform.SetParent(mScrollRectContentView.transform);
					currentGameObject.transform.localPosition = Vector3.zero;
					currentGameObject.transform.localScale = Vector3.one;
					RecipeFillView lCurrentView = currentGameObject.GetComponent<RecipeFillView>();
					lCurrentView.SetDelegate(this);
					// The row keeps its slot index as item data.
					lCurrentView.itemData = inIndex;
					mCollectBtn = lCurrentView.mCollectBtn;
					lTapArea = lCurrentView.mTapArea.GetComponent<Button>();
					lSupplyFood	= lCurrentView.mSupplyFood;
					lLoaderProgress = lCurrentView.mLoaderProgress;
					lTimeBg = lCurrentView.mTimeBg;
					lLoaderBase = lCurrentView.mLoaderBase;
					mCollectNameText = lCurrentView.mCollectNameText;
					mCollectName1Text = lCurrentView.mCollectName1Text;
					mCollectTimeText = lCurrentView.mCollectTimeText;
					mDisplayLine1Text = lCurrentView.mDisplayLine1Text;
					mDisplayLine2Text = lCurrentView.mDisplayLine2Text;
					lBoxOpen = lCurrentView.mBoxOpen;
					lInstantBtn = lCurrentView.mInstantUnlkBtn;
					lInstantUnlkText = lCurrentView.mInstantUnlkText;
					lInstantUnlkIcon = lCurrentView.mInstantUnlkIcon;
					lFlyTextRefHolder = lCurrentView.mFlyTextRefHolder;
					GameObject lBoxDisabled = lCurrentView.mBoxDisabled;
					lBoxDisabled.SetActive(!lIsUnlocked);
					GameObject lBoxBase = lCurrentView.mBoxBase;
					lBoxBase.SetActive(lIsUnlocked);
					// A locked row shows the disabled container at the base's world position,
					// fully opaque, with base and cap hidden.
					if(!lIsUnlocked)
					{
						lBoxDisabled.transform.position = lBoxBase.transform.position;
						lBoxDisabled.GetComponent<Image>().SetAlpha(1.0f);
					}
					GameObject lBoxCap = lCurrentView.mBoxCap;
					lBoxCap.SetActive(lIsUnlocked);
					lBoxOpenAnim = lCurrentView.mBoxOpenAnim;
					lBoxAnim = lCurrentView.mBoxAnim;
					mCollectText = lCurrentView.mCollectText;
					lStarGlowAnim = lCurrentView.mStarGlowAnim;
					lArrowAnimPlace	= lCurrentView.mArrowAnimPlace;
					lIngredent = lCurrentView.mIngredent;
					lRecipe		= lCurrentView.mRecipe;
					lIngreBg = lCurrentView.mIngreBg;
					mAddSupplyBtn = lCurrentView.mAddSupplyBtn;
					mHaveText = lCurrentView.mHaveText;
					mNeedText = lCurrentView.mNeedText;
					mNameText = lCurrentView.mNameText;
					lReturn = currentGameObject.GetComponent<RecipeFillView>();
				}
				else
				{
					GameObject currentGameObject = GameObject.Instantiate(mFruitFillViewGORef);
					currentGameObject.transform.SetParent(mScrollRectContentView.transform);
					currentGameObject.transform.localPosition = Vector3.zero;
					currentGameObject.transform.localScale = Vector3.one;
					FruitFillView  lCurrentView = currentGameObject.GetComponent<FruitFillView>();
					lCurrentView.SetDelegate(this);
					lCurrentView.itemData = inIndex;
					mCollectBtn = lCurrentView.mCollectBtn;
					lTapArea = lCurrentView.mTapArea.GetComponent<Button>();
					lSupplyFood	= lCurrentView.mSceneSupplyFood;
					lLoaderProgress = lCurrentView.mLoaderProgress;
					lTimeBg = lCurrentView.mTimeBg;
					lLoaderBase = lCurrentView.mLoaderBase;
					mCollectNameText = lCurrentView.mCollectNameText;
					mCollectName1Text = lCurrentView.mCollectName1Text;
					mCollectTimeText = lCurrentView.mCollectTimeText;
					mDisplayLine1Text = lCurrentView.mDisplayName1Text;
					mDisplayLine2Text = lCurrentView.mDisplayName2Text;
					lBoxOpen = lCurrentView.mBarrelCapOpen;
					lFlyTextRefHolder = lCurrentView.mFlyTextRefHolder;
					lInstantBtn = lCurrentView.mInstantUnlkBtn;
					lInstantUnlkText = lCurrentView.mInstantUnlkText;
					lInstantUnlkIcon = lCurrentView.mInstantUnlkIcon;
					GameObject lBoxDisabled = lCurrentView.mBarrelDisabled;
					lBoxDisabled.SetActive(!lIsUnlocked);
					GameObject lBoxBase = lCurrentView.mBarrel;
					lBoxBase.SetActive(lIsUnlocked);
					if(!lIsUnlocked)
					{
						lBoxDisabled.transform.position = lBoxBase.transform.position;
						lBoxDisabled.GetComponent<Image>().SetAlpha(1.0f);

					}
					GameObject lBoxCap = lCurrentView.mBarrelCap;
					lBoxCap.SetActive(lIsUnlocked);
					lBoxOpenAnim = lCurrentView.mTossAnim;
					lBoxAnim = lCurrentView.mBarrelAnim;
					mCollectText = lCurrentView.mCollectText;
					lStarGlowAnim = lCurrentView.mStarGlowAnim;
					lArrowAnimPlace	= lCurrentView.mArrowAnimPlace;
					lIngredent = lCurrentView.mIngredent;
					lRecipe		= lCurrentView.mRecipe;
					lIngreBg = lCurrentView.mIngreBg;
					mAddSupplyBtn = lCurrentView.mAddSupplyBtn;
					mHaveText = lCurrentView.mHaveText;
					mNeedText = lCurrentView.mNeedText;
					mNameText = lCurrentView.mNameText;
					lReturn = currentGameObject.GetComponent<FruitFillView>();
				}
				lBoxOpen.SetActive(lIsUnlocked);
				lBoxAnim.SetActive(false);
				lBoxOpenAnim.SetActive(false);
				if(lLoaderProgress != null)
				{
					lLoaderProgress.fillAmount = 0.0f;
					lLoaderProgress.gameObject.SetActive(false);
				}
				if(lLoaderBase != null)
				{
					lLoaderBase.SetActive(false);
				}
				// Each listener captures inIndex, so a row always reports the slot it was built
				// for; the add button and the tap area both start a fill.
				mCollectBtn.onClick.AddListener(() =>
				                 {
					OnClickCollectBtnForIndex(inIndex);
				});
				mAddSupplyBtn.onClick.AddListener(() =>
				                 {
					OnClickSupplyBtnForIndex(inIndex);
				});
				lTapArea.onClick.AddListener(() =>
				                             {
					OnClickSupplyBtnForIndex(inIndex);
				});
				// The unlock listener also passes the row's fly-text holder and the button itself,
				// which OnInstantUnlockSlot uses for the confirmation prompt and pulse.
				lInstantBtn.onClick.AddListener(() =>
				                 {
					OnClickUlLockBtnForIndex(inIndex, lFlyTextRefHolder, lInstantBtn);
				});
				if(mCollectBtn != null && lIsUnlocked)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mCollectText, "wine_ctr_ui_col_btn_txt");
					lStarGlowAnim.SetActive(false);
				}
				mCollectBtn.gameObject.SetActive(lIsUnlocked);
				// An unlocked row starts with the arrow and add button visible, the item image
				// hidden, and placeholder have/need labels until the first refresh writes counts.
				if(lSupplyFood != null && lIsUnlocked)
				{
					lArrowAnimPlace.SetActive(true);
					lRecipe.SetActive(false);
					lIngredent.SetActive(false);
					lIngreBg.SetActive(false);
					mAddSupplyBtn.gameObject.SetActive(true);
					mHaveText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HAVE", string.Empty);
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mHaveText, "wine_ctr_ui_sply_have", true);
					mNeedText.text = "/" + CLocalizationManager.Instance().GetLocalizedStringForKey("NEED", string.Empty);
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mNeedText, "wine_ctr_ui_sply_need", true);
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mNameText, "wine_ctr_ui_sply_name");
				}
				// The supply area, timer, loader and tap area are on only for unlocked rows, and
				// the unlock texts only for locked ones.
				lSupplyFood.SetActive(lIsUnlocked);
				lTimeBg.SetActive(lIsUnlocked);
				lLoaderBase.SetActive(lIsUnlocked);
				lTapArea.interactable = lIsUnlocked;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mCollectNameText, "wine_ctr_ui_unlk_1");
				mCollectNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT", string.Empty);
				mCollectNameText.gameObject.SetActive(!lIsUnlocked);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mCollectName1Text, "wine_ctr_ui_unlk_2");
				string lLevelStr = CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL_NUMBER", string.Empty);
				// The unlock text formats the level number into the localized "LEVEL_NUMBER"
				// pattern.
				string lLevelNumber = Neuron.CUtilities.CStringWithFormat("%d", lSlotCapacityInfo.mUnlockLevel);
				mCollectName1Text.text = Neuron.CUtilities.CStringWithFormat(lLevelStr, lLevelNumber); 
				mCollectName1Text.gameObject.SetActive(!lIsUnlocked);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mCollectTimeText, "wine_ctr_ui_col_time");
				mCollectTimeText.gameObject.SetActive(lIsUnlocked);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mDisplayLine1Text, "wine_ctr_ui_msg_txt1");
				mDisplayLine1Text.gameObject.SetActive(lIsUnlocked);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mDisplayLine2Text, "wine_ctr_ui_msg_txt2");
				mDisplayLine2Text.gameObject.SetActive(lIsUnlocked);
				lInstantUnlkIcon.SetActive(!lIsUnlocked);
				lInstantBtn.gameObject.SetActive(!lIsUnlocked);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(lInstantUnlkText, "wine_ctr_ui_instant_unlk");
				lInstantUnlkText.gameObject.SetActive(!lIsUnlocked);
				if(!lIsUnlocked)
				{
					// Locked rows show the slot's cash unlock price on the instant button.
					lInstantUnlkText.text = Neuron.CUtilities.CStringWithFormat("%d", lSlotCapacityInfo.mUnlockCash);
				}
			}
			return lReturn;
		}

		/// <summary>
		/// Every row uses the same schema size whatever its type, or a zero size if the counter
		/// cannot be found.
		/// </summary>
		public Neuron.CSize ListElementItemSize(Neuron.CListElement inListElement)
		{
			Neuron.CSize lReturn = Neuron.CGeometry.CSizeZero;
			SCSpecialObject lWineCounterRef = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if (lWineCounterRef != null)
			{
				lReturn = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/fruit_fill");
			}
			return lReturn;
		}

		/// <summary>
		/// Collect button handler: plays the tap sound and collects the row's slot.
		/// </summary>
		public void OnClickCollectBtnForIndex(int index)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			CollectButtonTapped(index);
		}

		/// <summary>
		/// Close button handler; it goes through CloseDialog so the interstitial check still
		/// applies.
		/// </summary>
		public void OnClickCloseBtn()
		{
			CloseDialog(null);
		}

		/// <summary>
		/// Supply handler: records the row for DoInstantSupply and then tries to fill it.
		/// </summary>
		public void OnClickSupplyBtnForIndex(int index)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			mSelectedIndex = index;
			AddIngredient(index);
		}

		/// <summary>
		/// Same effect as the supply button.
		/// </summary>
		public void OnClickFillTapAreaBtnForIndex(int index)
		{
			mSelectedIndex = index;
			OnClickSupplyBtnForIndex(index);
		}
		
		/// <summary>
		/// Instant-unlock handler: records the row and passes the prompt target and button on for
		/// the double-tap check.
		/// </summary>
		public void OnClickUlLockBtnForIndex(int index, GameObject flyTextRefHolder, Button instantButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			mSelectedIndex = index;
			OnInstantUnlockSlot(index, flyTextRefHolder, instantButton);
		}

		/// <summary>
		/// Delegate callback; it only writes a log line.
		/// </summary>
		public void SelectedObject(System.Object sendingObj, System.Object selectedObj)
		{
			Debug.Log("SelectedObject");
		}

		/// <summary>
		/// Delegate callback with no action.
		/// </summary>
		public void Notify(System.Object sendingObj, System.Object obj)
		{
			
		}
	}
}
