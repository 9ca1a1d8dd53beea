/*
 * Shows the player's chef store as a one-column scrolling list of slot cells and handles taps on
 * them. The behaviour depends on the user scene. In the owner's kitchen scene the cells let the
 * player fill empty slots, take items off sale, collect sold items and buy or earn extra slots. In
 * any other scene, tapping an item that is for sale starts a purchase. ListItemOrder runs on each
 * ListHandler reload: it counts the rows and records which indices after the sale slots are FB,
 * buy or native-ad cells. ListItemAtIndex and FillItemInfoForElement then build each cell from
 * those indices. Taps reach SelectedObject, which sends work to SCChefStoreManager. Its callbacks
 * (UpdateItemAtIndex, UpdatePurchasedItemAtIndex) rebuild one cell in place, and the cell is found
 * by its child position under the ScrollRect content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Neuron;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// A class to show ChefStore with list view.
	public class ChefStoreScene : DialogScene, ListDelegate, SelectableViewDelegate
	{
#region public member variables

		public ChefStoreSceneTags	m_ChefStore;					//!< Container for all elements in ChefStore
		public GameObject			m_ListAddItemPrefab;			//!< An add slot item prefab
		public GameObject			m_ListUnlockItemPrefab;			//!< An item prefab that is unlocked
		public GameObject			m_ListSaleItemPrefab;			//!< A sale item in a slot prefab
		public GameObject			m_ListSoldItemPrefab;			//!< A sold item in a slot prefab
		/// <summary>
		/// This prefab's RectTransform size is also used as the size of every list cell container
		/// made in GetItemAtIndex.
		/// </summary>
		public GameObject			m_ListBuyItemPrefab;			//!< A buy item in a slot prefab
		public GameObject			m_ListFbItemPrefab;				//!< A FB locked item in a slot
		public GameObject			m_ListNativeAdIconPrefab;		//!< A Native AD Icon item in a slot
		public GameObject			m_BuyerDetailItemPrefab;		//!< Buyer profile pic

#endregion // public member variables

#region private and protected member variables

		/// <summary>
		/// Slot id kept while the out-of-currency dialog is open, so BuyAnItemAtIndexWithCash can
		/// retry that purchase. -1 means no purchase is waiting.
		/// </summary>
		private int 				_selectedSlotIdOfOutOfCurrency;

		/// <summary>
		/// Assigned only by ListItemOrder. It holds the list index that comes after every unlocked
		/// FB slot and the locked FB slot. It stays -1 outside the kitchen scene, so no tap can
		/// match it there.
		/// </summary>
		private int					mBuySlotIndex;					//!< slot index of buy item
		/// <summary>
		/// -1 when ListItemOrder found no locked FB slot to show, or when the scene is not the
		/// kitchen.
		/// </summary>
		private int					mLockedFBSlotIndex;				//!< slot of locked fb slot
		/// <summary>
		/// Rebuilt by ListItemOrder on every reload. It holds consecutive indices starting at the
		/// unlocked sale-slot count, one per unlocked FB slot.
		/// </summary>
		private List<int>			mUnlockedFBSlotIndices;			//!< list of unlocked fb slot's slot indicies
		/// <summary>
		/// Row to scroll to when the dialog opens. SetupScene computes it, DialogShowComplete uses
		/// it and then sets it back to -1. Only values above 0 cause a pan.
		/// </summary>
		private int 				mAnimSlotIndex; 				//!< index where animation need to be panned
		/// <summary>
		/// Together with mTappedIndex this is the double-tap state for buying. The first tap arms a
		/// slot, and a second tap on the same slot id confirms it. There is no time limit between
		/// the two taps.
		/// </summary>
		private bool 				mHasTappedOnce;					//!< track the double tap events
		private int 				mTappedIndex;					//!< track the slot index which is touched
		/// <summary>
		/// The cell image currently running the guide animation. Its animations are removed when
		/// another slot is armed, so only one guide animation plays at a time.
		/// </summary>
		private GameObject 			mSaleItemAnimationHolder;		//!< sale item holder where animation need to played if its tapped

		/// <summary>
		/// Keys are list indices placed after the buy slot, and values are the native-ad config ids
		/// that ListItemOrder found showable. The dictionary is only cleared there, never
		/// re-created.
		/// </summary>
		private Dictionary<int,int>	mNativeAdIndexIdInfos;			//!< list of native ad blocks with index as key & slot id as value

#endregion // private and protected member variables

#region class overrides

		/// \cond
		public ChefStoreScene()
			: base()
		{
			// Created in the constructor rather than in Awake, because ListItemOrder calls Clear
			// on it and must find a live dictionary on the first reload.
			mNativeAdIndexIdInfos = new Dictionary<int, int>();
		}

		/// \endcond
		// MonoBehaviour ///
		public override void Awake()
		{
			base.Awake();

			// -1 marks "no special cell" until the first ListItemOrder call assigns real indices.
			// Without it, index 0 would match the buy or locked FB slot.
			mBuySlotIndex = -1;
			mLockedFBSlotIndex = -1;
			mAnimSlotIndex = -1;
			mUnlockedFBSlotIndices = new List<int>();
			// By default a tap outside the dialog closes it. The level check below turns this off
			// for one case.
			CanCloseDialogForOutsideTap = true;
			mHasTappedOnce = false;
			mTappedIndex = -1;
			mSaleItemAnimationHolder = null;

			// The HUD is adjusted only when a user interface scene exists and the player is in
			// their own kitchen. OnDestroy restores the same elements under the same test, checked
			// again at that time.
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null
				&& SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true, false);
				// The top menu is hidden only on non-iPad devices; on iPad it stays as it was.
				if(!SCUtilities.IsDeviceIPad()) {
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
				}

				uint currentUserLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();

				// At level 9 an outside tap cannot close the dialog. The close button still goes
				// through HandleButtonAction, which uses the same level number in
				// CheckForStarUpDialog.
				if(currentUserLevelNumber == 9){
					CanCloseDialogForOutsideTap = false;
				}
			}

			if(m_ChefStore.m_SceneClose != null && m_ChefStore.m_SceneClose.GetComponent<Button>() != null) {
				Button tButtonComponent = m_ChefStore.m_SceneClose.GetComponent<Button>();
				tButtonComponent.onClick.RemoveAllListeners(); /// remove any existing listeners
				// The close button calls HandleButtonAction rather than CloseDialog directly, so
				// the tutorial handler can claim the tap first.
				tButtonComponent.onClick.AddListener(() => {
					HandleButtonAction((int)e_UISceneButtonTags.UISceneButtonTagChefsStoreClose);
				});
			}
		}

		/// \cond
		public override void OnDestroy()
		{
			// clean up
			LeanTween.cancel(this.gameObject);

			// Reverses the visibility changes Awake made. If the user scene has changed since the
			// dialog opened, the condition fails and nothing is restored.
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null
				&& SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true, false);
				if(!SCUtilities.IsDeviceIPad()) {
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
				}
			}

			// Tweens on this object are cancelled before the base teardown. This also stops the
			// staggered FB unlock animations that UnlockFBSlots queues on this game object.
			base.OnDestroy();
		}
		/// \endcond

		// DialogScene ///
		public override void SetupScene()
		{
			base.SetupScene();
			// Clears any purchase left waiting from an earlier use of this dialog.
			_selectedSlotIdOfOutOfCurrency = -1;

			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ChefStore.m_HeaderText, "cs_header_text", false, true, false);
			m_ChefStore.m_HeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ENT_CHEF_S_STORE"));			

			// Players at level 20 or below see the first tip key, and everyone else sees the
			// second.
			if (SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() <= 20)
			{
				m_ChefStore.m_TipText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CHEF_STORE_TIP1"));
			}
			else
			{
				m_ChefStore.m_TipText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CHEF_STORE_TIP2"));
			}

			// The delegate is set and autoload turned off before Reload, so the reload calls back
			// into ListItemOrder and ListItemAtIndex on this scene. The scroll logic below reads
			// mUnlockedFBSlotIndices, which only ListItemOrder fills, so Reload must come first.
			m_ChefStore.m_SceneList.GetComponent<ListHandler>().ListDelegate = this;
			m_ChefStore.m_SceneList.GetComponent<ListHandler>().autoload = false;
			m_ChefStore.m_SceneList.GetComponent<ListHandler>().Reload();
			// The list's own background image is disabled and its sprite dropped, so only the
			// cells are drawn.
			if(m_ChefStore.m_SceneList.GetComponent<Image>() != null) {
				m_ChefStore.m_SceneList.GetComponent<Image>().enabled = false;
				m_ChefStore.m_SceneList.GetComponent<Image>().sprite = null;
			}

			AnimationManager.Instance().LoadAnimationForElement(m_ChefStore.m_HandAnim, "ui/chef_hand_anim", string.Empty, "assets/images/store");

			// ItemOrder is the (columns, rows) vector that ListItemOrder returned, which is (1, n)
			// here. A pan target is chosen only when the list can scroll and both values are
			// positive.
			ListHandler tListHandler = m_ChefStore.m_SceneList.GetComponent<ListHandler>();
			Vector2 tItemOrder = tListHandler.ItemOrder;
			if (tListHandler.CanScroll() && tItemOrder.x > 0 && tItemOrder.y > 0)
			{
				if (SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen)
				{
					List<SCChefStoreSlotInfo> tSoldItems = SCChefStoreManager.Instance.GetSoldItems();
					if (mUnlockedFBSlotIndices.Count != 0)
					{
						// Takes the middle entry of the FB indices and turns it into a row by
						// subtracting the remainder and dividing by the column count. For example,
						// [5,6,7] gives index 6, and with one column that is row 6. With two
						// columns, index 7 would give (7 - 1) / 2 = 3.
						int tIndex = mUnlockedFBSlotIndices[mUnlockedFBSlotIndices.Count / 2];
						mAnimSlotIndex = (tIndex - (tIndex % (int)tItemOrder.x)) / (int)tItemOrder.x;
					}
					else if (tSoldItems.Count != 0)
					{
						// Row of the first sold item, stored one higher. DialogShowComplete
						// subtracts 1 before panning, so an item in row 0 becomes 1, which passes
						// its "> 0" test, and pans to 0.
						mAnimSlotIndex = (tSoldItems[0].mSlotID - (tSoldItems[0].mSlotID % (int)tItemOrder.x)) / (int)tItemOrder.x;
						mAnimSlotIndex = mAnimSlotIndex + 1;
					}
				}
				else
				{
					// Outside the kitchen the pan target is the first item on sale, or failing
					// that the first non-empty slot. Both use the same row+1 encoding.
					List<SCChefStoreSlotInfo> tSaleItems = SCChefStoreManager.Instance.GetSaleItems();
					List<SCChefStoreSlotInfo> tNonEmptySlots = SCChefStoreManager.Instance.GetNonEmptySlots();

					if (tSaleItems.Count != 0)
					{
						mAnimSlotIndex = (tSaleItems[0].mSlotID - (tSaleItems[0].mSlotID % (int)tItemOrder.x)) / (int)tItemOrder.x;
						mAnimSlotIndex = mAnimSlotIndex + 1;
					}
					else if (tNonEmptySlots.Count != 0)
					{
						mAnimSlotIndex = (tNonEmptySlots[0].mSlotID - (tNonEmptySlots[0].mSlotID % (int)tItemOrder.x)) / (int)tItemOrder.x;
						mAnimSlotIndex = mAnimSlotIndex + 1;
					}
				}
			}
		}

		public void HandleButtonAction(int inButtonTag)
		{
			// The tutorial handler sees every button first; when it reports the tap as handled,
			// the switch is skipped entirely.
			bool tHandledByTutorial = SCTutorialManager.Instance().GetTutorialHandler().ChefStoreSceneButtonTappedCallback((uint)inButtonTag);

			if(!tHandledByTutorial) {
				// perform action based on button tag
				switch(inButtonTag) {
					case (int)e_UISceneButtonTags.UISceneButtonTagChefsStoreClose: {
							// The star-up tutorial step is queued before the dialog closes.
							// CloseDialog then asks the tutorial handler again and may still
							// refuse to close.
							CheckForStarUpDialog();
							CloseDialog();
						}
						break;
					// Any other button tag is ignored.
					default: {
						}
						break;
				}
			}
		}

		public void CheckForStarUpDialog()
		{
			// safety check
			uint tCurrentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Acts only at level 9, and only while the "go to one star visit screen" tutorial step
			// is not completed. It then shows that step and the star-up goal dialog.
			if(tCurrentLevelNumber == 9 &&
				!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)eTutorialStepType.eTutorialStep_Go_To_One_Star_Visit_Screen)) {

				SCTutorialManager.Instance().ShowTutorialStep((uint)eTutorialStepType.eTutorialStep_Go_To_One_Star_Visit_Screen);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(true);
			}

		}

		/// <summary>
		/// Single callback for every cell view. selectedObj is the itemData that
		/// FillItemInfoForElement set, meaning the cell's list index. Taps on a BuyerDetail (the
		/// buyer photo) open that buyer's restaurant, and every other view is treated as a tap on
		/// the cell.
		/// </summary>
		public void SelectedObject(object sendingObj, object selectedObj)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			// Convert.ToInt32 accepts the boxed index stored in itemData. A non-numeric value
			// would throw here.
			int tTag = Convert.ToInt32(selectedObj);
			if (sendingObj is BuyerDetail)
			{
				VisitProfileAtIndex(tTag);
			}
			else
			{
				ListItemTapEnded(sendingObj, tTag);
			}
		}

		/// <summary>
		/// Notifications from the cell views are accepted and ignored.
		/// </summary>
		public void Notify(object sendingObj, object obj)
		{			
		}

		public void ListItemTapEnded(object inObject, int inIndex)
		{
			if(inObject != null) {
				// The tutorial handler is asked with the generic store-item tag, not the tapped
				// index, and can swallow any cell tap.
				bool tHandledByTutorial = SCTutorialManager.Instance().GetTutorialHandler().ChefStoreSceneButtonTappedCallback((uint)e_UISceneButtonTags.UISceneButtonTagChefsStoreItem);

				if(!tHandledByTutorial) {
					Vector2 tItemOrder = m_ChefStore.m_SceneList.GetComponent<ListHandler>().ItemOrder;

					if(inIndex >= 0) {
						// Indices below the unlocked slot count are real sale slots, whose list
						// index is also their slot index. Higher indices can only be the special
						// cells that ListItemOrder recorded.
						int tLastVisibleIndex = SCChefStoreManager.Instance.GetUnlockedSlotCount();

						if(inIndex >= 0 && inIndex < tLastVisibleIndex) {
							SCChefStoreSlotInfo tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inIndex);

							uint tSaleStatus = (uint)tSlotInfo.mSaleStatus;
							// A slot that has already been sent to the server ignores taps, so a
							// second request cannot start while the first is pending.
							if(tSlotInfo.mIsSentToServer == false) {
								switch(tSaleStatus) {
									case (uint)SCChefStoreSlotStates.eSCChefStoreSlotStateNone: {
											SCAudioManager.SC_PLAY_SFX("tap");
											EmptySlotTapped(tSlotInfo.mSlotID);
										}
										break;

									case (uint)SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale: {
											SelectableView tSaleItem = inObject as SelectableView;
											SCAudioManager.SC_PLAY_SFX("tap");
											OnKeptForSaleSlotTapped(tSaleItem.gameObject, tSlotInfo.mSlotID, 0);
										}
										break;
									// Only the Sold status is collected here. A slot marked
									// SoldToOthers is drawn like a sold cell by
									// FillItemInfoForElement, but it falls to the default case and
									// the tap does nothing.
									case (uint)SCChefStoreSlotStates.eSCChefStoreSlotStateSold: {
											SelectableView tSaleItem = inObject as SelectableView;
											SCAudioManager.SC_PLAY_SFX("tap");
											SoldSlotTapped(tSaleItem.gameObject, tSlotInfo.mSlotID);
											break;
										}
									default: {
										}
										break;
									}
							}
						}
						else if(inIndex == mLockedFBSlotIndex) {
							// The locked FB cell starts the add-friend flow and does not change
							// any slot state here.
							SCAudioManager.SC_PLAY_SFX("tap");
							SCFacebookFriend.Instance.AddFacebookFriend();
						}
						else if(inIndex == mBuySlotIndex) {
							uint tUserCash = (uint)SCUserDetailsManager.Instance.GetCashCount();
							uint tExpectedCash = (uint)SCChefStoreConfigManager.Instance.GetSlotUnlockCash();

							SCAudioManager.SC_PLAY_SFX("tap");
							// Cash must cover the configured unlock price. Otherwise the cash
							// in-app store opens instead. The amount is recorded, the slot is
							// unlocked and reloaded, and only then is the cash spent and reported.
							if(tExpectedCash <= tUserCash) {
								SCUserDetailsManager.Instance.SetChefStoreSpentAmountForPlot((int)tExpectedCash);

								UnlockNewSlot();
								SCUserDetailsManager.Instance.SpendCash((int)tExpectedCash, true);
								SCEventManager.Instance.SendCashSinksByLevelEvent((int)eSCSinkByLevel.eSCSinkByLevelChefStorePlotUnlock, (int)tExpectedCash);
								// tLastVisibleIndex was read before the unlock, so adding 1
								// reports the new slot count. For example, 4 unlocked slots before
								// the purchase are reported as 5.
								SCEventManager.Instance.SendChefsStoreSlotPurchasedEvent(tLastVisibleIndex + 1);
							}
							else {
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
							}
						}
						else if (mNativeAdIndexIdInfos.ContainsKey(inIndex))
						{
							// Every native-ad cell looks up the ad info with id 6 here, whatever
							// id ListItemOrder stored for the tapped index, and shows it only if
							// the ad manager allows it.
							SCNativeAdInfo tNativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithId(6);
							if (SCAdManager.Instance.CanShowNativeAd(tNativeAdInfo))
							{
								SCAdManager.Instance.ShowNativeAdView(tNativeAdInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// In the kitchen, the visit is reported to the store manager first. If FB slots can be
		/// unlocked, the scroll-to-items pan is dropped and the FB alert is shown instead.
		/// </summary>
		public override void DialogShowComplete(object inObject)
		{
			bool tShowFBAlert = false;
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
				SCChefStoreManager.Instance.VisitChefStore();
				if (SCChefStoreManager.Instance.CanUnlockFBSlots())
				{
					mAnimSlotIndex = -1; /// stop sold items animation. show fb items animation
					tShowFBAlert = true;
				}
			}

			ListHandler tListHandler = m_ChefStore.m_SceneList.GetComponent<ListHandler>();
			if (tListHandler.CanScroll())
			{
				if (tListHandler.ItemOrder.x > 0)
				{
					// Pans only when the row is above 0 and no greater than the row count. The row
					// is decremented back from its row+1 encoding, then divided by the row count
					// as a float fraction. For example, a stored 4 with 10 rows pans to 3 / 10 =
					// 0.3, animated.
					if (tListHandler.ItemOrder.y > 0 && mAnimSlotIndex > 0)
					{
						if (mAnimSlotIndex <= tListHandler.ItemOrder.y)
					    {
					        mAnimSlotIndex--;
						    float tTotalItems = tListHandler.ItemOrder.y;

						    float tPanPos = mAnimSlotIndex / tTotalItems;

						    tListHandler.PanContentsBy(tPanPos, true, null);
					    }						
					}
				}
			}

			if (tShowFBAlert)
			{
				CCoroutineCreator.Instance().StartCoroutine(ShowFBSlotAlert());
			}

			// Reset after use so the pan happens only on the first show-complete after SetupScene.
			mAnimSlotIndex = -1;

			base.DialogShowComplete(inObject);
		}

		/// <summary>
		/// Waits one second, then shows an alert whose message is formatted with the number of
		/// unlocked FB slots. The alert carries the ChefStoreUnlockFB cached-alert tag.
		/// </summary>
		private IEnumerator ShowFBSlotAlert()
		{
			yield return new WaitForSeconds(1f);

			string tUnlockMessage = CLocalizationManager.Instance().GetLocalizedStringForKey("FB_CHF_SLT_D");
			tUnlockMessage = tUnlockMessage.CStringWithFormat(SCChefStoreManager.Instance.GetUnlockedFBSlotsCount());
			SCUtilities.ShowAlertDialogForString("FB_CHF_SLT_H", tUnlockMessage, (uint)e_LocalCachedAlertViewTags.eLocalCachedAlertViewTag_ChefStoreUnlockFB, "OK");

			yield return null;
		}

		public override void DialogShowWillStart(object inObject)
		{
			base.DialogShowWillStart(inObject);
		}

		/// <summary>
		/// After the hide finishes, the tile map gets its store-items refresh with no argument. The
		/// store manager's RemoveAllUpdateSelectors is called, as VisitProfileAtIndex also does
		/// before closing.
		/// </summary>
		public override void DialogHideComplete(CAnimation canimation = null)
		{
			base.DialogHideComplete(canimation);

			SCTileMapScene tTileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
			if(tTileMapScene != null) {
				tTileMapScene.ChefStoreItemsUpdated(null);
			}

			SCChefStoreManager.Instance.RemoveAllUpdateSelectors();
		}

		/// <summary>
		/// Empty slots can be filled only by the owner in the kitchen scene. The slot id is passed
		/// to the item pick scene as a uint.
		/// </summary>
		public void EmptySlotTapped(int inSlotId)
		{
			// if we are in main in game user kitchen scene
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStoreItemPickScene((uint)inSlotId);
			}
		}


		/// <summary>
		/// A double tap is needed only when the player preference asks for it and the scene is not
		/// the kitchen, so only purchases use it. A tap on a different slot re-arms for that slot
		/// rather than confirming. For example, tapping slot 2 then slot 3 arms 3, and only another
		/// tap on 3 buys.
		/// </summary>
		public void OnKeptForSaleSlotTapped(GameObject inItem, int inSlotId, int inCoinCredited)
		{
			if(PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer() && SCUserSceneManager.Instance().GetCurrentUserScene() != eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
				if(mHasTappedOnce && inSlotId == mTappedIndex) {
					mHasTappedOnce = false;
					mTappedIndex = -1;
					KeptForSaleSlotTapped(inItem, inSlotId, inCoinCredited);
				}
				else {
					mHasTappedOnce = true;
					mTappedIndex = inSlotId;
					if(mSaleItemAnimationHolder != null) {
						mSaleItemAnimationHolder.RemoveAllAnimations();
					}
					// The first tap shows a "tap to confirm" text over the price board and a pulse
					// on the recipe image. Both expect the cell to carry a StoreSceneSaleItem.
					SCUtilities.ShowFlyingTextForObject(inItem.GetComponent<StoreSceneSaleItem>().m_PriceBoard.gameObject, "TAP_TO_CONFIRM", false);
					AnimationManager.Instance().LoadGuideAnimationForElement(inItem.GetComponent<StoreSceneSaleItem>().m_SaleSceneRecipe, "guide/button_resize_anim");
					mSaleItemAnimationHolder = inItem.GetComponent<StoreSceneSaleItem>().m_SaleSceneRecipe;
				}
			}
			else {
				KeptForSaleSlotTapped(inItem, inSlotId, inCoinCredited);
			}
		}

		/// <summary>
		/// In the kitchen this opens the remove-item dialog for the slot. Elsewhere it tries to buy
		/// the item, but only when the item's unlock level is no higher than the player's level.
		/// The item must also fit into the storage it would land in, and the player's coins must
		/// cover it.
		/// </summary>
		public void KeptForSaleSlotTapped(GameObject inItem, int inSlotId, int inCoinCredited)
		{
			// if we are in main in game sell scene
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
#region safety check

				GameObject tItem = inItem;
				if(tItem != null) {
					StoreSceneSaleItem tSaleItemScript = tItem.GetComponent<StoreSceneSaleItem>();
					// The busy spinner starts before the delete dialog opens and is not stopped
					// here. It stays until the cell is rebuilt.
					AnimationManager.Instance().LoadAnimationForElement(tSaleItemScript.m_RotatingItem, "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui");
				}

#endregion

				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefStoreItemDeleteDialog(inSlotId);
			}
			else {
				// show delete dialog
				SCChefStoreSlotInfo tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inSlotId);
				SCGameEntity tGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);

				// A purchase is refused without any message when the slot or entity is missing or
				// the item unlocks at a higher level than the player's.
				if (tSlotInfo != null && tGameEntity != null && (tGameEntity.GetUnlockLevel() <= (long)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()))
				{
					bool tCanSellItem = false;
					SCStorageSubTypes tEffectedStorageType = SCStorageSubTypes.eSCStorageTypeNone;
					int tAvailableCount, tMaximumCount, tToBeStoredCount;
					if (tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
					{
						tAvailableCount = SCGameStateManager.Instance.GetAvailableRecipeCount();
						tMaximumCount = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();
						// Capacity test: what is already stored plus the slot's count must not
						// exceed the maximum. For example, 40 of 50 with 8 for sale gives 48 and
						// is allowed, while 12 for sale gives 52 and shows the storage-full
						// dialog. Entity types other than recipe and farm item leave tCanSellItem
						// false, so they always get the storage-full dialog with type None.
						tToBeStoredCount = tAvailableCount + tSlotInfo.mSaleCount;
						tCanSellItem = (tToBeStoredCount <= tMaximumCount);
						tEffectedStorageType = SCStorageSubTypes.eSCStorageTypePantry;
					}
					else if (tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					{
						tAvailableCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
						tMaximumCount = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
						tToBeStoredCount = tAvailableCount + tSlotInfo.mSaleCount;
						tCanSellItem = (tToBeStoredCount <= tMaximumCount);
						tEffectedStorageType = SCStorageSubTypes.eSCStorageTypeWoodenCabinet;
					}

					if (tCanSellItem)
					{
						int tCurrentCoinCount = SCUserDetailsManager.Instance.GetCoinsCount();
						// Coins already promised to other pending purchases are subtracted first.
						// For example, 500 coins with 200 pending leaves 300, which covers a price
						// of 250. A price of 350 fails, and the dialog then asks for 350 + 200 =
						// 550 coins.
						int tAllItemsPriceCount = SCChefStoreManager.Instance.GetAllPendingItemsPriceCount();
						tCurrentCoinCount -= tAllItemsPriceCount;
						
						if (tCurrentCoinCount >= tSlotInfo.mSalePrice)
						{
							// The spinner is shown only when strict food-truck purchase is
							// configured.
							if (inItem != null && SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck())
							{
								GameObject tItem = inItem;
								AnimationManager.Instance().LoadAnimationForElement(tItem.GetComponent<StoreSceneSaleItem>().m_RotatingItem, "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui");
							}
							if (tGameEntity != null)
							{
								SCEventManager.Instance.SendChefStore_PlayerVisitAndPurchaseEvent(tGameEntity.GetEntityName(), tSlotInfo.mSaleCount, tSlotInfo.mSalePrice);
							}
							// inCoinCredited is 0 on a normal tap. It is the dialog's required
							// coins when the purchase is retried from BuyAnItemAtIndexWithCash.
							// UpdatePurchasedItemAtIndex rebuilds the cell when the request
							// completes.
							SCChefStoreManager.Instance.RequestForPurchaseOfItem(inSlotId, inCoinCredited, new CSelectorWithParam(UpdatePurchasedItemAtIndex));
							
						}
						else {
							SCEventManager.Instance.SetBypassGlobalVariables("Store_Items", (int)eBypassReasons.eBypassReasons_OOC);
						    	// The slot id is kept so the dialog's callback, which receives
						    	// only the dialog, can find which slot to retry.
						    	_selectedSlotIdOfOutOfCurrency = inSlotId;
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, ((uint)tSlotInfo.mSalePrice + (uint)tAllItemsPriceCount), new CSelectorWithParam(BuyAnItemAtIndexWithCash), null);
						}
					}
                    else
                    {
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)tEffectedStorageType);
					}
				}
			}
		}

		public void BuyAnItemAtIndexWithCash(object inData)
		{
			// The direct cast throws if the callback passes anything other than an
			// OutOfCurrencyDialog. A null argument gets through and leaves the credited coins at
			// 0.
			OutOfCurrencyDialog tScript = (OutOfCurrencyDialog)inData;
			int tCoinsRequired = 0;
			if (tScript != null)
			{
				tCoinsRequired = (int)tScript.GetCoinsRequired();
			}
			if (_selectedSlotIdOfOutOfCurrency >= 0)
			{
				// The tile inside the content child at position slot id, that slot's cell, which
				// holds while sale slots start the single-column list.
				GameObject tItem = m_ChefStore.m_SceneList.GetComponent<ScrollRect>().content.GetChild(_selectedSlotIdOfOutOfCurrency).GetChild(0).gameObject;
				// Re-runs the full purchase path, including the level, storage and coin checks,
				// now with the credited coins passed along.
				KeptForSaleSlotTapped(tItem, _selectedSlotIdOfOutOfCurrency, tCoinsRequired);

				// Cleared after the retry, so a second callback for the same dialog does nothing.
				_selectedSlotIdOfOutOfCurrency = -1;
			}
		}

		public void VisitProfileAtIndex(int inIndex)
		{
			// Only sale slots can open a profile. Special cells at or above the unlocked count are
			// ignored.
			int tLastVisibleIndex = SCChefStoreManager.Instance.GetUnlockedSlotCount();

				if(inIndex < tLastVisibleIndex) {
				SCChefStoreSlotInfo slotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inIndex);

				// A slot with an empty purchaser id has no buyer to visit, so nothing happens.
				if(slotInfo.mPurchasedUserId.Length > 0) {
					SCEventManager.Instance.SendChefStore_PlayerVisitEvent();

					SCUserStateManager.Instance.SetVisitSource(SCFriendVisitSource.eSCFriendVisitSourceChefStore);
					SCUserStateManager.Instance.SetFriendName(slotInfo.mPurchasedUserName);
					// The temporary intro scene is loaded first. The friend's restaurant is
					// requested 0.1 seconds later through a delayed call that captures the slot
					// info, and meanwhile the store detaches from manager updates and closes.
					CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().LoadTempIntroScene();
					LeanTween.delayedCall(0.1f, () => {
						SCUserInterfaceScene tUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						tUserInterfaceScene.ShowFriendRestaurantWithID(slotInfo.mPurchasedUserId);
					});

					SCChefStoreManager.Instance.RemoveAllUpdateSelectors();
					CloseDialog();
				}
			}
		}

		/// <summary>
		/// Plays the unlock effect on each unlocked FB cell in turn. Only cells that exist under
		/// the content and hold exactly one child are used. Each effect is delayed by 0.25 seconds
		/// per position, so three slots start at 0, 0.25 and 0.5 seconds.
		/// </summary>
		public void UnlockFBSlots()
		{
			int tAvailableUIChildCount = m_ChefStore.m_SceneList.GetComponent<ScrollRect>().content.childCount;
			if(SCChefStoreManager.Instance.CanUnlockFBSlots() && tAvailableUIChildCount > 0) {
				RectTransform tScrollRect = m_ChefStore.m_SceneList.GetComponent<ScrollRect>().content;
				// play animation for all fb unlock slots
				for(int i = 0; i < mUnlockedFBSlotIndices.Count; i++) {
					GameObject slotItem = null;
					if(mUnlockedFBSlotIndices[i] < tAvailableUIChildCount && tScrollRect.GetChild(mUnlockedFBSlotIndices[i]).gameObject.transform.childCount == 1) {
						slotItem = tScrollRect.GetChild(mUnlockedFBSlotIndices[i]).gameObject.transform.GetChild(0).gameObject;
					}
					if(slotItem != null) {
						StoreSceneFBItem fbItem = slotItem.GetComponent<StoreSceneFBItem>();
						if(fbItem != null) {
							fbItem.m_UnlockSceneAnim.SetActive(true);
							if (fbItem.m_UnlockSceneAnim.GetComponent<Image>() != null)
							{
								// The effect object's own image is hidden, cleared and scaled to
								// half size, so only the star-blast animation loaded into it is
								// visible.
								fbItem.m_UnlockSceneAnim.GetComponent<Image>().enabled = false;
								fbItem.m_UnlockSceneAnim.GetComponent<Image>().color = Color.clear;
								fbItem.m_UnlockSceneAnim.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
							}
							AnimationDidEndSelector sel = null;
							// Only the last entry gets the end callback, and
							// FBSlotUnlockAnimDidEnd performs the actual unlock and reload. If the
							// last index has no usable cell, no callback is attached and that step
							// does not run from here.
							if (i == (mUnlockedFBSlotIndices.Count - 1))
							{
								sel = new AnimationDidEndSelector(FBSlotUnlockAnimDidEnd);
							}
							// The delay is tied to this game object, so the LeanTween.cancel in
							// OnDestroy also cancels effects still waiting.
							LeanTween.delayedCall(base.gameObject, i * 0.25f, () =>
							{
								AnimationManager.Instance().LoadAnimationForElement(fbItem.m_UnlockSceneAnim, "ui/star_blast_anim", string.Empty, "assets/images/particles", false, 1, sel);
							});
						}
					}
				}				
			}
		}

		/// <summary>
		/// Collecting a sold item is allowed only in the kitchen. The slot is read by slot id,
		/// which equals the list index for sale slots.
		/// </summary>
		public void SoldSlotTapped(GameObject inItem, int inSlotId)
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
				SCChefStoreSlotInfo tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inSlotId);

				// start the animation on the delete button)
				if(inItem != null) {
					StoreSceneSoldItem tSoldItemScript = inItem.GetComponent<StoreSceneSoldItem>();
					AnimationManager.Instance().LoadAnimationForElement(tSoldItemScript.m_RotatingItem, "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui");
				}

				// The coins, their fly-in animation and the income event are granted locally
				// before the clear request is sent. A slot already marked as sent to the server
				// only gets the clear request. Taps through ListItemTapEnded reach here only for
				// slots not yet sent.
				if(!tSlotInfo.mIsSentToServer) {
					SCAudioManager.SC_PLAY_SFX("sfx_coins_gain");
					SCUserDetailsManager.Instance.AddToCoinsCount(tSlotInfo.mSalePrice, false, false);
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCoinsCollectingAnimation(inItem.GetComponent<StoreSceneSoldItem>().m_SoldSceneCoinIcon.transform.position, tSlotInfo.mSalePrice);
					SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)eSCSourceDimensionByLevel.eSCSourceDimensionByLevelChef_s_Store, tSlotInfo.mSalePrice);
				}
				// Once the slot is cleared, UpdateItemAtIndex rebuilds that one cell, normally as
				// an empty add cell.
				SCChefStoreManager.Instance.ClearAnItemKeptForSale(inSlotId, new CSelectorWithParam(UpdateItemAtIndex));
			}
		}

		public void UnlockNewSlot()
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
				// The slot is unlocked before Reload, so ListItemOrder counts the extra sale slot
				// and moves the FB, buy and ad indices down by one.
				SCChefStoreManager.Instance.UnlockNextSlot();
				Vector2 tChefSceneListOrder = m_ChefStore.m_SceneList.GetComponent<ListHandler>().ItemOrder;
				m_ChefStore.m_SceneList.GetComponent<ListHandler>().Reload();

				// call to save chef store unlocks and no auto save
				SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
			}
		}

		public void UpdateAddItem(GameObject inListItem)
		{
			if(inListItem != null) {
				StoreSceneAddItem tAddItemScript = inListItem.GetComponent<StoreSceneAddItem>();
				// The same add cell reads "add" for the owner in the kitchen and "empty" in any
				// other scene.
				if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
					tAddItemScript.m_AddSceneAddText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CS_ADD");
				}
				else {
					tAddItemScript.m_AddSceneAddText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CS_EMPTY");
				}
			}
		}

		/// <summary>
		/// Fills the texts and image of a cell that FillItemInfoForElement already built. Its lock
		/// test must give the same answer as the one used there, because it fetches
		/// StoreSceneUnlockItem or StoreSceneSaleItem from the instantiated prefab. A missing
		/// entity leaves the cell unfilled.
		/// </summary>
		public void UpdateSaleItem(GameObject inListItem, int inIndex)
		{
			if(inListItem != null) {
				SCChefStoreSlotInfo tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inIndex);

#region safety
				SCGameEntity tGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);
				if(tGameEntity == null) {
					return;
				}
#endregion // safety

				bool tIsItemLocked = false;
				uint tCurrentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				uint tUnlockLevel = (uint)tGameEntity.GetUnlockLevel();
				// An item counts as locked only outside the kitchen and only when its unlock level
				// is above the player's current level.
				if(SCUserSceneManager.Instance().GetCurrentUserScene() != eSCUserScene.eSCUserSceneMainInGameUserKitchen && tUnlockLevel > tCurrentLevel) {
					tIsItemLocked = true;
				}

				if(tIsItemLocked) {
					StoreSceneUnlockItem tItemScript = inListItem.GetComponent<StoreSceneUnlockItem>();
					if(tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
						tItemScript.m_UnlockSceneRecipe.GetComponent<Image>().color = Color.white;
						// Recipes load through FillRecipeForElement. The callback adds each loaded
						// texture name once to mLoadedTextureNames, skipping nulls and names
						// already listed. Farm items use LoadEntityImageToElement instead.
						SCGameObjectManager.Instance.FillRecipeForElement(tItemScript.m_UnlockSceneRecipe.GetComponent<Image>(), tSlotInfo.mItermID, SCCookStates.eSCCookStateComplete, true, delegate (Texture2D texObj) {
							if(mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name)) {
								mLoadedTextureNames.Add(texObj.name);
							}
						}
						);
					}
					else if(tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
						LoadEntityImageToElement(tGameEntity, tItemScript.m_UnlockSceneRecipe.GetComponent<Image>(), false);
					}

					string tUnlockAtLevelString = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
					// The unlock-level template is filled with the item's unlock level.
					tItemScript.m_UnlockSceneUnlockLevel.text = tUnlockAtLevelString.CStringWithFormat(tUnlockLevel);

					if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
						GameObject tPlayerVisitAnim = tItemScript.m_UnlockSceneVisitAnim.transform.childCount > 0 ? tItemScript.m_UnlockSceneVisitAnim.transform.GetChild(0).gameObject : null;
						if(tPlayerVisitAnim != null) {
							GameObject tPlayerVisitHolder = tPlayerVisitAnim.transform.childCount > 0 ? tPlayerVisitAnim.transform.GetChild(0).gameObject : null;
							if(tPlayerVisitHolder != null) {
								GameObject tPlayerVisit = tPlayerVisitHolder.transform.childCount > 0 ? tPlayerVisitHolder.transform.GetChild(0).gameObject : null;
								if(tPlayerVisit != null) {
									BuyerDetail tBuyerScript = tPlayerVisit.GetComponent<BuyerDetail>();
									tBuyerScript.m_PlayerName.SetText(tSlotInfo.mPurchasedUserName);
								}
							}
						}
					}

				}
				else {
					StoreSceneSaleItem tItemScript = inListItem.GetComponent<StoreSceneSaleItem>();
					if(tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
						tItemScript.m_SaleSceneRecipe.GetComponent<Image>().color = Color.white;
						SCGameObjectManager.Instance.FillRecipeForElement(tItemScript.m_SaleSceneRecipe.GetComponent<Image>(), tSlotInfo.mItermID, SCCookStates.eSCCookStateComplete, true, delegate (Texture2D texObj) {
							if(mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name)) {
								mLoadedTextureNames.Add(texObj.name);
							}
						});
					}
					else if(tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
						LoadEntityImageToElement(tGameEntity, tItemScript.m_SaleSceneRecipe.GetComponent<Image>(), false);
					}

					// The n0 format adds the current culture's group separators and no decimals.
					// For example, a count of 1200 shows as "1,200x" under en-US.
					tItemScript.m_SaleSceneCountValue1.text = String.Format("{0:n0}x", tSlotInfo.mSaleCount);
					tItemScript.m_SaleSceneCoinValue.text = String.Format("{0:n0}", tSlotInfo.mSalePrice);
				}
			}
		}

		/// <summary>
		/// Same flow as UpdateSaleItem, but the unlocked case targets a StoreSceneSoldItem and, in
		/// the kitchen, also writes the buyer's name into the nested player-visit view.
		/// </summary>
		public void UpdateSoldItem(GameObject inListItem, int inIndex)
		{
			if(inListItem != null) {
				SCChefStoreSlotInfo tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inIndex);

#region safety
				SCGameEntity tGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);
				if(tGameEntity == null) {
					return;
				}
#endregion // safety

				bool tIsItemLocked = false;
				uint tCurrentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				uint tUnlockLevel = (uint)tGameEntity.GetUnlockLevel();
				if(SCUserSceneManager.Instance().GetCurrentUserScene() != eSCUserScene.eSCUserSceneMainInGameUserKitchen && tUnlockLevel > tCurrentLevel) {
					tIsItemLocked = true;
				}

				if(tIsItemLocked) {
					StoreSceneUnlockItem tItemScript = inListItem.GetComponent<StoreSceneUnlockItem>();
					if(tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
						tItemScript.m_UnlockSceneRecipe.GetComponent<Image>().color = Color.white;
						SCGameObjectManager.Instance.FillRecipeForElement(tItemScript.m_UnlockSceneRecipe.GetComponent<Image>(), tSlotInfo.mItermID, SCCookStates.eSCCookStateComplete, true, delegate (Texture2D texObj) {
							if(mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name)) {
								mLoadedTextureNames.Add(texObj.name);
							}
						});
					}
					else if(tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
						LoadEntityImageToElement(tGameEntity, tItemScript.m_UnlockSceneRecipe.GetComponent<Image>(), false);
					}

					string tUnlockAtLevelString = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
					tItemScript.m_UnlockSceneUnlockLevel.text = tUnlockAtLevelString.CStringWithFormat(tUnlockLevel);

					if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
						GameObject tPlayerVisitAnim = tItemScript.m_UnlockSceneVisitAnim.transform.childCount > 0 ? tItemScript.m_UnlockSceneVisitAnim.transform.GetChild(0).gameObject : null;
						if(tPlayerVisitAnim != null) {
							GameObject tPlayerVisitHolder = tPlayerVisitAnim.transform.childCount > 0 ? tPlayerVisitAnim.transform.GetChild(0).gameObject : null;
							if(tPlayerVisitHolder != null) {
								GameObject tPlayerVisit = tPlayerVisitHolder.transform.childCount > 0 ? tPlayerVisitHolder.transform.GetChild(0).gameObject : null;
								if(tPlayerVisit != null) {
									BuyerDetail tBuyerScript = tPlayerVisit.GetComponent<BuyerDetail>();
									tBuyerScript.m_PlayerName.SetText(tSlotInfo.mPurchasedUserName);
								}
							}
						}
					}

				}
				else {
					StoreSceneSoldItem tItemScript = inListItem.GetComponent<StoreSceneSoldItem>();
					if(tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
						tItemScript.m_SoldSceneRecipe.GetComponent<Image>().color = Color.white;
						SCGameObjectManager.Instance.FillRecipeForElement(tItemScript.m_SoldSceneRecipe.GetComponent<Image>(), tSlotInfo.mItermID, SCCookStates.eSCCookStateComplete, true, delegate (Texture2D texObj) {
							if(mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name)) {
								mLoadedTextureNames.Add(texObj.name);
							}
						});
					}
					else if(tGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
						LoadEntityImageToElement(tGameEntity, tItemScript.m_SoldSceneRecipe.GetComponent<Image>(), false);
					}

					tItemScript.m_SoldSceneCoinValue.text = String.Format("{0:n0}", tSlotInfo.mSalePrice);

					if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
						// The buyer view lives three levels under the visit-animation object:
						// animation, then holder, then buyer. Any missing level leaves the name
						// unset.
						GameObject tPlayerVisitAnim = tItemScript.m_SoldSceneVisitAnim.transform.childCount > 0 ? tItemScript.m_SoldSceneVisitAnim.transform.GetChild(0).gameObject : null;
						if(tPlayerVisitAnim != null) {
							GameObject tPlayerVisitHolder = tPlayerVisitAnim.transform.childCount > 0 ? tPlayerVisitAnim.transform.GetChild(0).gameObject : null;
							if(tPlayerVisitHolder != null) {
								GameObject tPlayerVisit = tPlayerVisitHolder.transform.childCount > 0 ? tPlayerVisitHolder.transform.GetChild(0).gameObject : null;
								if(tPlayerVisit != null) {
									BuyerDetail tBuyerScript = tPlayerVisit.GetComponent<BuyerDetail>();
									tBuyerScript.m_PlayerName.SetText(tSlotInfo.mPurchasedUserName);
								}
							}
						}
					}

					// This replaces the n0-formatted count set in FillItemInfoForElement with
					// plain concatenation. For example, 1200 becomes "1200x" without a separator.
					tItemScript.m_SoldSceneCountValue.text = tSlotInfo.mSaleCount + "x";
				}
			}
		}

		public bool IsUnlockedFBSlotIndex(int inIndex)
		{
			return mUnlockedFBSlotIndices.Contains(inIndex);
		}

#endregion // class overrides

#region custom implementation

		private GameObject GetItemAtIndex(int inX,int inY) {
			Vector2 tItemOrder = m_ChefStore.m_SceneList.GetComponent<ListHandler>().ItemOrder;

			// Linear index = column + row × columns. With the single column from ListItemOrder,
			// the index is the row, so x=0 and y=4 gives 4.
			int tItemIndex = inX + (inY * (int)tItemOrder.x);
			GameObject lItem = null;

			int tLastVisibleIndex = SCChefStoreManager.Instance.GetUnlockedSlotCount();
			// Sale slots get a fresh container sized like the buy prefab, and
			// FillItemInfoForElement puts the real cell inside it. Indices past every known cell
			// return null.
			if(tItemIndex < tLastVisibleIndex) {
				// create prefab instance
				lItem = new GameObject("list_sell_item", new Type[] {
					typeof(RectTransform)
				});
				RectTransform tItemTransform = lItem.GetComponent<RectTransform>();
				tItemTransform.sizeDelta = m_ListBuyItemPrefab.GetComponent<RectTransform>().rect.size; // the values are same for all items
				
				FillItemInfoForElement(lItem, tItemIndex);
			}

			if (SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen)
			{
				// ListItemOrder places the special indices at the unlocked slot count and above,
				// so this block and the sale-slot block above do not both build a cell for one
				// index.
				if (tItemIndex == mBuySlotIndex || tItemIndex == mLockedFBSlotIndex || IsUnlockedFBSlotIndex(tItemIndex) || mNativeAdIndexIdInfos.ContainsKey(tItemIndex))
				{
					// create prefab instance
					lItem = new GameObject("list_special_item", new Type[] {
					typeof(RectTransform)
					});
					RectTransform tItemTransform = lItem.GetComponent<RectTransform>();
					tItemTransform.sizeDelta = m_ListBuyItemPrefab.GetComponent<RectTransform>().rect.size; // the values are same for all items
				
					FillItemInfoForElement(lItem, tItemIndex);
				}				
			}
			
			return lItem;
		}

		/// <summary>
		/// Chooses a cell prefab from the slot status, or, when no slot exists at the index, from
		/// the special indices recorded by ListItemOrder. It clears the container's old cell,
		/// builds and fills the new one, then shows the busy spinner only while the slot awaits the
		/// server.
		/// </summary>
		public void FillItemInfoForElement(GameObject inListItem, int inItemIndex) {
			SCChefStoreSlotInfo tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inItemIndex);
			int tItemType = 0; // 'add'

			if(tSlotInfo != null) {
				tItemType = (int)tSlotInfo.mSaleStatus;
				// SoldToOthers is drawn with the Sold layout.
				if(tSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSoldToOthers) {
					tItemType = (int)SCChefStoreSlotStates.eSCChefStoreSlotStateSold;
				}
			}
			else if(inItemIndex == mLockedFBSlotIndex) {
				// Codes 3 to 6 are local cell types (buy, locked FB, unlocked FB, native ad)
				// handled by the switch below. C# requires distinct case labels, so they cannot
				// equal the None, KeptForSale or Sold values.
				tItemType = 4;
			}
			else if (IsUnlockedFBSlotIndex(inItemIndex))
			{
				tItemType = 5;
			}
			else if (mNativeAdIndexIdInfos.ContainsKey(inItemIndex))
			{
				tItemType = 6;
			}
			else {
				// An index with no slot and no special role falls back to the buy cell.
				tItemType = 3;
			}

			// remove any existing child element
			if(inListItem.transform.childCount > 0) {
				// The old cell is destroyed immediately rather than at frame end. This way,
				// callers that rebuild in place see only the new child at GetChild(0), and
				// BuyAnItemAtIndexWithCash and UnlockFBSlots depend on that.
				UnityEngine.Object.DestroyImmediate(inListItem.transform.GetChild(0).gameObject);
			}

			GameObject tRotateAnim = null;
			switch(tItemType) {
				case (int)SCChefStoreSlotStates.eSCChefStoreSlotStateNone: {
						GameObject tListAddItem = Instantiate(m_ListAddItemPrefab);
						StoreSceneAddItem tAddScript = tListAddItem.GetComponent<StoreSceneAddItem>();
						tAddScript.SetDelegate(this);
						tAddScript.itemData = inItemIndex;
						tListAddItem.transform.SetParent(inListItem.transform);
						tListAddItem.transform.localPosition = Vector3.zero;
						tListAddItem.transform.localScale = Vector3.one;

						SCTextConfigManager.Instance().ApplyTextToTextComponent(tAddScript.m_AddSceneAddText, "cs_add_item", false, false, false);

						tAddScript.m_AddScenePlate.GetComponent<Image>().color = Color.white;
						UIUtilities.FillImage(tAddScript.m_AddScenePlate.GetComponent<Image>(), "assets/images/recipe/plate_0002.png", null, "gen_texture/", true);

						UpdateAddItem(tListAddItem);
						tRotateAnim = tAddScript.m_RotatingItem;
					}
					break;

				case (int)SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale: {
						// safety when the player unlocks a new level which
						// contains a new Sale item.
						bool tIsItemLocked = false;
						// The same lock rule as UpdateSaleItem: never locked in the kitchen, and
						// otherwise locked only for a known entity whose unlock level is above the
						// player's level.
						if(SCUserSceneManager.Instance().GetCurrentUserScene() != eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
							uint tCurrentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
							SCGameEntity tGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);
							if(tGameEntity != null) {
								uint tLevel = (uint)tGameEntity.GetUnlockLevel();

								if(tLevel > tCurrentLevel) {
									tIsItemLocked = true;
								}
							}
						}

						GameObject tListSaleItemContainer = null;
						if(tIsItemLocked) {
							tListSaleItemContainer = Instantiate(m_ListUnlockItemPrefab);
							StoreSceneUnlockItem tItemScript = tListSaleItemContainer.GetComponent<StoreSceneUnlockItem>();
							tItemScript.SetDelegate(this);
							tItemScript.itemData = inItemIndex;
							tListSaleItemContainer.transform.SetParent(inListItem.transform);
							tListSaleItemContainer.transform.localPosition = Vector3.zero;
							tListSaleItemContainer.transform.localScale = Vector3.one;

							if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
								// enable player visit anim game object
								tItemScript.m_UnlockSceneVisitAnim.RemoveAllChilds();
                                AnimationManager.Instance().LoadAnimationForElement(tItemScript.m_UnlockSceneVisitAnim, "ui/player_visit_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", false);
								tItemScript.m_UnlockSceneVisitAnim.GetComponent<Image>().color = Color.clear;
								GameObject tPlayerVisitAnim = tItemScript.m_UnlockSceneVisitAnim.transform.childCount > 0 ? tItemScript.m_UnlockSceneVisitAnim.transform.GetChild(0).gameObject : null;
								if(tPlayerVisitAnim != null) {
									GameObject tPlayerVisitHolder = tPlayerVisitAnim.transform.childCount > 0 ? tPlayerVisitAnim.transform.GetChild(0).gameObject : null;
									if(tPlayerVisitHolder != null) {
										GameObject tPlayerVisit = tPlayerVisitHolder.transform.childCount > 0 ? tPlayerVisitHolder.transform.GetChild(0).gameObject : null;
										if(tPlayerVisit == null) {
											// A buyer view is added only if the loaded animation's
											// holder does not already contain one.
											tPlayerVisit = Instantiate(m_BuyerDetailItemPrefab);
											tPlayerVisit.transform.SetParent(tPlayerVisitHolder.transform);
											tPlayerVisit.transform.localPosition = Vector3.zero;
											tPlayerVisit.transform.localScale = Vector3.one;
										}
										BuyerDetail tBuyerScript = tPlayerVisit.GetComponent<BuyerDetail>();
										tBuyerScript.SetDelegate(this);
										// The buyer view carries the list index too, so tapping it
										// reaches VisitProfileAtIndex through SelectedObject.
										tBuyerScript.itemData = inItemIndex;
										SCTextConfigManager.Instance().ApplyTextToTextComponent(tBuyerScript.m_PlayerName, "cs_buy_name", false, false, false);
										DynamicTextImage.AddDynamicTextImageToText(tBuyerScript.m_PlayerName, 1, true);
										tBuyerScript.m_PlayerName.SetText(tSlotInfo.mPurchasedUserName);
										PlayerInfoLoader.LoadPlayerInfo(tBuyerScript.m_PlayerPhoto.GetComponent<Image>(), tBuyerScript.m_PlayerName, tSlotInfo.mPurchasedUserId, tSlotInfo.mPurchasedFBId, string.Empty, tSlotInfo.mPurchasedUserName);
									}
								}
							}
							else {
								tItemScript.m_UnlockSceneVisitAnim.SetActive(false);
							}

							SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_UnlockSceneUnlockLevel, "cs_unlock_text", false, false, false);

							SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_UnlockSceneSoldText, "cs_sold_text", false, false, false);
							tItemScript.m_UnlockSceneSoldText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SOLD");
							// This case is entered only for KeptForSale, so the "sold" label of
							// the unlock layout is hidden here.
							if(tSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale) {
								tItemScript.m_UnlockSceneSoldText.gameObject.SetActive(false);
							}

							tRotateAnim = tItemScript.m_RotatingItem;
						}
						else {
							tListSaleItemContainer = Instantiate(m_ListSaleItemPrefab);
							StoreSceneSaleItem tItemScript = tListSaleItemContainer.GetComponent<StoreSceneSaleItem>();
							tItemScript.SetDelegate(this);
							tItemScript.itemData = inItemIndex;
							tListSaleItemContainer.transform.SetParent(inListItem.transform);
							tListSaleItemContainer.transform.localPosition = Vector3.zero;
							tListSaleItemContainer.transform.localScale = Vector3.one;

							SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_SaleSceneCoinValue, "cs_coin_val", true, false, false);
							SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_SaleSceneCountValue1, "cs_count_val", true, false, false);

							// Discount badge. The percent is floor((maximum price × count − sale
							// price) × 100 / (maximum price × count)). For example, a maximum of
							// 50 for 4 items gives 200, and a price of 150 gives 25%. Reaching the
							// upper bound keeps the red badge and hides purple. A value from the
							// lower bound up to below the upper keeps purple and hides red.
							// Anything below the lower bound hides both badges and the text.
							if (SCGameVariablesConfigManager.Instance().GetShouldShowFoodTruckDiscountPercent_New() != (int)SCGeneralSettingsValType.SC_GENERAL_SETTINGS_VAL_DISABLED)
							{
								// The slot info is fetched again here before its entity is looked
								// up for the maximum price.
								tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inItemIndex);
								SCGameEntity tGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);
								if (tGameEntity != null)
								{
									int tMaximumSalePrice = tGameEntity.GetMaximumSalePrice();
									int tTotalMaximumSalePrice = tMaximumSalePrice * tSlotInfo.mSaleCount;
									int tPercent = (int)Math.Floor((double)(((tTotalMaximumSalePrice - tSlotInfo.mSalePrice) * 100.0f) / tTotalMaximumSalePrice));
									int tLowerPercentRange = SCGameVariablesConfigManager.Instance().GetFoodTruckMinimumDiscountPercent();
									int tUpperPercentRange = SCGameVariablesConfigManager.Instance().GetFoodTruckMaximumDiscountPercent();
									SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_DiscountBadgeText, "cs_percent_val", false, false, false);
									if (tPercent >= tUpperPercentRange)
									{
										tItemScript.m_DiscountBadgePurple.SetActive(false);
										tItemScript.m_DiscountBadgeText.SetText(tPercent + "% " + CLocalizationManager.Instance().GetLocalizedStringForKey("FOOD_TRUCK_OFF"));
									}
									else if (tPercent >= tLowerPercentRange && tPercent <= tUpperPercentRange)
									{										
										tItemScript.m_DiscountBadgeRed.SetActive(false);
										tItemScript.m_DiscountBadgeText.SetText(tPercent + "% " + CLocalizationManager.Instance().GetLocalizedStringForKey("FOOD_TRUCK_OFF"));
									}
									else
									{
										//hide both red and purple badge
										tItemScript.m_DiscountBadgeRed.SetActive(false);
										tItemScript.m_DiscountBadgePurple.SetActive(false);
										tItemScript.m_DiscountBadgeText.gameObject.SetActive(false);
									}
								}
								
							}
							else
							{
								// With the discount setting disabled, both badges and their text
								// are hidden.
								tItemScript.m_DiscountBadgeRed.SetActive(false);
								tItemScript.m_DiscountBadgePurple.SetActive(false);
								tItemScript.m_DiscountBadgeText.gameObject.SetActive(false);
							}							

							tRotateAnim = tItemScript.m_RotatingItem;
						}
						UpdateSaleItem(tListSaleItemContainer, inItemIndex);
					}
					break;

				case (int)SCChefStoreSlotStates.eSCChefStoreSlotStateSold: {
						// safety when the player unlocks a new level which
						// contains a new Sale item.
						bool tIsItemLocked = false;
						if(SCUserSceneManager.Instance().GetCurrentUserScene() != eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
							uint tCurrentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
							SCGameEntity tGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);
							if(tGameEntity != null) {
								uint tLevel = (uint)tGameEntity.GetUnlockLevel();

								if(tLevel > tCurrentLevel) {
									tIsItemLocked = true;
								}
							}
						}
						GameObject tListSoldItemContainer = null;
						if(tIsItemLocked) {
							tListSoldItemContainer = Instantiate(m_ListUnlockItemPrefab);
							StoreSceneUnlockItem tItemScript = tListSoldItemContainer.GetComponent<StoreSceneUnlockItem>();
							tItemScript.SetDelegate(this);
							tItemScript.itemData = inItemIndex;
							tListSoldItemContainer.transform.SetParent(inListItem.transform);
							tListSoldItemContainer.transform.localPosition = Vector3.zero;
							tListSoldItemContainer.transform.localScale = Vector3.one;

							if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
								// enable player visit anim game object
								tItemScript.m_UnlockSceneVisitAnim.RemoveAllChilds();
                                AnimationManager.Instance().LoadAnimationForElement(tItemScript.m_UnlockSceneVisitAnim, "ui/player_visit_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", false);
								tItemScript.m_UnlockSceneVisitAnim.GetComponent<Image>().color = Color.clear;
								GameObject tPlayerVisitAnim = tItemScript.m_UnlockSceneVisitAnim.transform.childCount > 0 ? tItemScript.m_UnlockSceneVisitAnim.transform.GetChild(0).gameObject : null;
								if(tPlayerVisitAnim != null) {
									GameObject tPlayerVisitHolder = tPlayerVisitAnim.transform.childCount > 0 ? tPlayerVisitAnim.transform.GetChild(0).gameObject : null;
									if(tPlayerVisitHolder != null) {
										GameObject tPlayerVisit = tPlayerVisitHolder.transform.childCount > 0 ? tPlayerVisitHolder.transform.GetChild(0).gameObject : null;
										if(tPlayerVisit == null) {
											tPlayerVisit = Instantiate(m_BuyerDetailItemPrefab);
											tPlayerVisit.transform.SetParent(tPlayerVisitHolder.transform);
											tPlayerVisit.transform.localPosition = Vector3.zero;
											tPlayerVisit.transform.localScale = Vector3.one;
										}
										BuyerDetail tBuyerScript = tPlayerVisit.GetComponent<BuyerDetail>();
										tBuyerScript.SetDelegate(this);
										tBuyerScript.itemData = inItemIndex;
										SCTextConfigManager.Instance().ApplyTextToTextComponent(tBuyerScript.m_PlayerName, "cs_buy_name", false, false, false);
										DynamicTextImage.AddDynamicTextImageToText(tBuyerScript.m_PlayerName, 1, true);
										tBuyerScript.m_PlayerName.SetText(tSlotInfo.mPurchasedUserName);
										PlayerInfoLoader.LoadPlayerInfo(tBuyerScript.m_PlayerPhoto.GetComponent<Image>(), tBuyerScript.m_PlayerName, tSlotInfo.mPurchasedUserId, tSlotInfo.mPurchasedFBId, string.Empty, tSlotInfo.mPurchasedUserName);
									}
								}
							}
							else {
								tItemScript.m_UnlockSceneVisitAnim.SetActive(false);
							}

							SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_UnlockSceneUnlockLevel, "cs_unlock_text", false, false, false);

							SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_UnlockSceneSoldText, "cs_sold_text", false, false, false);
							// In the locked sold layout the "sold" label stays visible, unlike the
							// locked sale layout.
							tItemScript.m_UnlockSceneSoldText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SOLD");

							tRotateAnim = tItemScript.m_RotatingItem;
						}
						else {
							tListSoldItemContainer = Instantiate(m_ListSoldItemPrefab);
							StoreSceneSoldItem tItemScript = tListSoldItemContainer.GetComponent<StoreSceneSoldItem>();
							tItemScript.SetDelegate(this);
							tItemScript.itemData = inItemIndex;
							tListSoldItemContainer.transform.SetParent(inListItem.transform);
							tListSoldItemContainer.transform.localPosition = Vector3.zero;
							tListSoldItemContainer.transform.localScale = Vector3.one;

							if(SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen) {
								// enable player visit anim game object
								tItemScript.m_SoldSceneVisitAnim.RemoveAllChilds();
                                AnimationManager.Instance().LoadAnimationForElement(tItemScript.m_SoldSceneVisitAnim, "ui/player_visit_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", false);
								tItemScript.m_SoldSceneVisitAnim.GetComponent<Image>().color = Color.clear;
								GameObject tPlayerVisitAnim = tItemScript.m_SoldSceneVisitAnim.transform.childCount > 0 ? tItemScript.m_SoldSceneVisitAnim.transform.GetChild(0).gameObject : null;
								if(tPlayerVisitAnim != null) {
									GameObject tPlayerVisitHolder = tPlayerVisitAnim.transform.childCount > 0 ? tPlayerVisitAnim.transform.GetChild(0).gameObject : null;
									if(tPlayerVisitHolder != null) {
										GameObject tPlayerVisit = tPlayerVisitHolder.transform.childCount > 0 ? tPlayerVisitHolder.transform.GetChild(0).gameObject : null;
										if(tPlayerVisit == null) {
											tPlayerVisit = Instantiate(m_BuyerDetailItemPrefab);
											tPlayerVisit.transform.SetParent(tPlayerVisitHolder.transform);
											tPlayerVisit.transform.localPosition = Vector3.zero;
											tPlayerVisit.transform.localScale = Vector3.one;
										}
										BuyerDetail tBuyerScript = tPlayerVisit.GetComponent<BuyerDetail>();
										tBuyerScript.SetDelegate(this);
										tBuyerScript.itemData = inItemIndex;
										SCTextConfigManager.Instance().ApplyTextToTextComponent(tBuyerScript.m_PlayerName, "cs_buy_name", false, false, false);
										DynamicTextImage.AddDynamicTextImageToText(tBuyerScript.m_PlayerName, 1, true);
										tBuyerScript.m_PlayerName.SetText(tSlotInfo.mPurchasedUserName);
										PlayerInfoLoader.LoadPlayerInfo(tBuyerScript.m_PlayerPhoto.GetComponent<Image>(), tBuyerScript.m_PlayerName, tSlotInfo.mPurchasedUserId, tSlotInfo.mPurchasedFBId, string.Empty, tSlotInfo.mPurchasedUserName);
									}
								}
							}
							else {
								tItemScript.m_SoldSceneVisitAnim.SetActive(false);
							}

							SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_SoldSceneCoinValue, "cs_coin_val", true, false, false);
							SCTextConfigManager.Instance().ApplyTextToTextComponent(tItemScript.m_SoldSceneCountValue, "cs_count_val", false, false, false);

							tItemScript.m_SoldSceneCountValue.text = String.Format("{0:n0}x", tSlotInfo.mSaleCount);

							tRotateAnim = tItemScript.m_RotatingItem;

							// The unlocked sold cell shows the banner with the localized "sold"
							// text and hides the sold panel and the already-purchased text.
							tItemScript.m_SoldPanel.gameObject.SetActive(false);
							tItemScript.m_SoldBanner.gameObject.SetActive(true);
							tItemScript.m_SoldSceneAlreadyPurchasedText.gameObject.SetActive(false);
							tItemScript.m_SoldBannerSoldText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SOLD");
							tItemScript.m_SoldBannerSoldText.gameObject.SetActive(true);

						}
						// UpdateSoldItem runs its own lock test, which matches the one above, to
						// pick the same component type.
						UpdateSoldItem(tListSoldItemContainer, inItemIndex);
					}
					break;

				case 3: {
						// buy slot
						GameObject tListBuyItem = Instantiate(m_ListBuyItemPrefab);
						StoreSceneBuyItem tBuyScript = tListBuyItem.GetComponent<StoreSceneBuyItem>();
						tBuyScript.SetDelegate(this);
						tBuyScript.itemData = inItemIndex;
						tListBuyItem.transform.SetParent(inListItem.transform);
						tListBuyItem.transform.localPosition = Vector3.zero;
						tListBuyItem.transform.localScale = Vector3.one;

						SCTextConfigManager.Instance().ApplyTextToTextComponent(tBuyScript.m_BuySceneCashValue, "cs_slot_cash", true, false, false);
						// The buy cell shows the configured unlock price, the same value
						// ListItemTapEnded charges.
						tBuyScript.m_BuySceneCashValue.text = String.Format("{0:n0}", SCChefStoreConfigManager.Instance.GetSlotUnlockCash());

						tRotateAnim = tBuyScript.m_RotatingItem;

					}
					break;

				case 4: {
						// fb slot
						GameObject tFBItem = Instantiate(m_ListFbItemPrefab);
						StoreSceneFBItem tFBScript = tFBItem.GetComponent<StoreSceneFBItem>();
						tFBScript.SetDelegate(this);
						tFBScript.itemData = inItemIndex;
						tFBItem.transform.SetParent(inListItem.transform);
						tFBItem.transform.localPosition = Vector3.zero;
						tFBItem.transform.localScale = Vector3.one;

						SCTextConfigManager.Instance().ApplyTextToTextComponent(tFBScript.m_UnlockSceneText, "cs_slot_fb_unlck", false, false, false);
						tFBScript.m_UnlockSceneText.text = String.Empty;
						tFBScript.m_UnlockSceneAnim.SetActive(false);
						// Slots already earned are the user's FB store slot count plus the
						// unlocked FB slots. The config returns a key/value pair for the next
						// slot. The friends still needed are Key minus the current FB friend
						// count, and the second format argument is Value minus the slots taken.
						// For example, a Key of 10 with 7 friends gives 3.
						int tFreeSlotsTaken = SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount() + SCChefStoreManager.Instance.GetUnlockedFBSlotsCount();
						KeyValuePair<int, int> tNextSlotConfigInfo = SCGameVariablesConfigManager.Instance().GetNextFBChefStoreSlotInfo(tFreeSlotsTaken);
						int tFriendsCountRequiredForNextSlot = tNextSlotConfigInfo.Key - SCFriendInfoManager.Instance.GetFBFriendInfos().Count;
						int tFriendsRequiredForNextSlot = tNextSlotConfigInfo.Value - tFreeSlotsTaken;
						// The hint text appears only while friends are still needed, and the
						// singular template is used when exactly one is missing. Otherwise the
						// text stays empty.
						if(tFriendsCountRequiredForNextSlot > 0) {
							string tKeyTemplate = (tFriendsCountRequiredForNextSlot == 1) ? "CS_SLOT_FB_UNLCK_SNGL" : "CS_SLOT_FB_UNLCK";
							string tFBUnlockTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey(tKeyTemplate);
							string tFBUnlockText = tFBUnlockTemplate;
							tFBUnlockText = tFBUnlockText.CStringWithFormat(tFriendsCountRequiredForNextSlot, tFriendsRequiredForNextSlot);
							tFBScript.m_UnlockSceneText.text = tFBUnlockText;
						}
						tFBScript.m_FreeSlotText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CS_FREE_SLOT"));
					}
					break;

				case 5: {
						// fb slot
						GameObject tFBItem = Instantiate(m_ListFbItemPrefab);
						StoreSceneFBItem tFBScript = tFBItem.GetComponent<StoreSceneFBItem>();
						tFBScript.SetDelegate(this);
						tFBScript.itemData = inItemIndex;
						tFBItem.transform.SetParent(inListItem.transform);
						tFBItem.transform.localPosition = Vector3.zero;
						tFBItem.transform.localScale = Vector3.one;


						SCTextConfigManager.Instance().ApplyTextToTextComponent(tFBScript.m_UnlockSceneText, "cs_slot_fb_unlck", false, false, false);
						tFBScript.m_UnlockSceneText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKED");
						// The effect object starts inactive. UnlockFBSlots later activates it and
						// plays the unlock effect.
						tFBScript.m_UnlockSceneAnim.SetActive(false);
					}
					break;

				case 6: //!< Native Ad
					{
						// If the ad info with id 6 is missing, no child is added and the cell
						// stays an empty container.
						SCNativeAdInfo tNativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithId(6);
						if (tNativeAdInfo != null)
						{
							GameObject tFBItem = Instantiate(m_ListNativeAdIconPrefab);
							StoreSceneNativeAdItem tStoreSceneNativeAdScript = tFBItem.GetComponent<StoreSceneNativeAdItem>();
							tStoreSceneNativeAdScript.SetDelegate(this);
							tStoreSceneNativeAdScript.itemData = inItemIndex;
							tFBItem.transform.SetParent(inListItem.transform);
							tFBItem.transform.localPosition = Vector3.zero;
							tFBItem.transform.localScale = Vector3.one;

							CFBNativeAd tFBNativeAd = CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(tNativeAdInfo.GetPlacementId());
							if (tFBNativeAd != null)
							{
								Texture2D iconImage = tFBNativeAd.GetIconTexture();
								if (iconImage != null)
								{
									Rect tRect = new Rect(0, 0, iconImage.width, iconImage.height);
									// The icon sprite covers the whole texture with a centre
									// pivot. Without a loaded ad or icon, the cell is still built
									// but has no image, placement id or ad type.
									Sprite tImageSprite = Sprite.Create(iconImage, tRect, new Vector2(0.5f, 0.5f));
									tStoreSceneNativeAdScript.m_FBNativeAdIcon.GetComponent<Image>().sprite = tImageSprite;
									tStoreSceneNativeAdScript.m_FBNativeAdIcon.GetComponent<Image>().color = Color.white;

									tStoreSceneNativeAdScript.PlacementId = tNativeAdInfo.GetPlacementId();
									tStoreSceneNativeAdScript.NativeAdType = (int)eSCChefStoreIndices.eFB_Native_Ad;
								}
							}
							
							tStoreSceneNativeAdScript.m_FBNativeAdConnectionAnim.SetActive(false);

							SCTextConfigManager.Instance().ApplyTextToTextComponent(tStoreSceneNativeAdScript.m_FBNativeAdSponsoredText, "slt_fnad_spnsd", false, false, false);
							tStoreSceneNativeAdScript.m_FBNativeAdSponsoredText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SPONSORED"));

							tRotateAnim = tStoreSceneNativeAdScript.m_FBNativeAdConnectionAnim;
						}
					}
					break;

				default: {
						// Reached for any status without its own case. It adds a bare add cell
						// with no text or image setup.
						GameObject tListAddItem = Instantiate(m_ListAddItemPrefab);
						StoreSceneAddItem tAddScript = tListAddItem.GetComponent<StoreSceneAddItem>();
						tAddScript.SetDelegate(this);
						tAddScript.itemData = inItemIndex;
						tListAddItem.transform.SetParent(inListItem.transform);
						tListAddItem.transform.localPosition = Vector3.zero;
						tListAddItem.transform.localScale = Vector3.one;
					}
					break;
			}

			if(tRotateAnim != null) {
				// Cells without slot info (all special cells) and slots not awaiting the server
				// get their spinner hidden.
				if(tSlotInfo != null && tSlotInfo.mIsSentToServer) {
                    AnimationManager.Instance().LoadAnimationForElement(tRotateAnim, "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", true);
				}
				else {
					tRotateAnim.SetActive(false);
				}
			}
		}

		public void PlaceItemForSale(int inSlotId, int inEntityId, int inCount, int inPrice)
		{
			// The content child at the slot id is that slot's container, which holds one cell.
			// When the cell is a buy view, its spinner runs until the update callback rebuilds it.
			GameObject tItem = m_ChefStore.m_SceneList.GetComponent<ScrollRect>().content.GetChild(inSlotId).gameObject;
			if(tItem != null) {
				if(tItem.transform.childCount == 1) {
					tItem = tItem.transform.GetChild(0).gameObject;
				}
				// start the animation on the selected text)
				StoreSceneBuyItem tBuyItemScript = tItem.GetComponent<StoreSceneBuyItem>();
				if(tBuyItemScript != null) {
					AnimationManager.Instance().LoadAnimationForElement(tBuyItemScript.m_RotatingItem, "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui");
				}
			}

			// The store manager places the item, and UpdateItemAtIndex is passed as the callback
			// to rebuild the cell.
			SCChefStoreManager.Instance.PlaceAnItemToSale(inSlotId, inEntityId, inCount, inPrice, new CSelectorWithParam(UpdateItemAtIndex));
		}

		// callbacks
        public void UpdateItemAtIndex(object inData) {
			// Callbacks pass the slot index as a boxed value. Only real sale slots are rebuilt,
			// and indices at or above the unlocked count are ignored.
			int tItemIndex = Convert.ToInt32(inData);
			int tLastVisibleIndex = SCChefStoreManager.Instance.GetUnlockedSlotCount();
			if(tItemIndex < tLastVisibleIndex) {
				GameObject tItem = m_ChefStore.m_SceneList.GetComponent<ScrollRect>().content.GetChild(tItemIndex).gameObject;
				FillItemInfoForElement(tItem, tItemIndex);
			}
		}

        public void UpdatePurchasedItemAtIndex(object inData) {
			int tItemIndex = Convert.ToInt32(inData);
			int tLastVisibleIndex = SCChefStoreManager.Instance.GetUnlockedSlotCount();
			if(tItemIndex < tLastVisibleIndex) {
				// The slot info is read before the rebuild. If the purchase left the slot Sold,
				// the storage-collection effect starts from the cell's position with the slot's
				// item and count.
				SCChefStoreSlotInfo tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(tItemIndex);
				GameObject tItem = m_ChefStore.m_SceneList.GetComponent<ScrollRect>().content.GetChild(tItemIndex).gameObject;
				FillItemInfoForElement(tItem, tItemIndex);

				if(tSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSold) {
					SCGameEntity tGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(tGameEntity, tItem.transform.position, tSlotInfo.mSaleCount, false, null);
				}
			}
		}

        public void UpdateItemAllItems(object inData) {
			// Rebuilds the whole list, which also reruns ListItemOrder and so moves every special
			// index.
			m_ChefStore.m_SceneList.GetComponent<ListHandler>().Reload();
		}

		public override bool CanCloseDialog()
		{
			bool lIsButtonTagValidForCurrentTutorial = true;
			
			// A true answer from the tutorial handler means the tutorial claims the close tag, so
			// the dialog reports that it cannot close.
			lIsButtonTagValidForCurrentTutorial = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint) e_UISceneButtonTags.UISceneButtonTagChefsStoreClose);

			return (!lIsButtonTagValidForCurrentTutorial);
		}
				
		public override void CloseDialog()
		{					
			bool lIsButtonTagValidForCurrentTutorial = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint) e_UISceneButtonTags.UISceneButtonTagChefsStoreClose);
			// Closing needs the tutorial not to claim the close tag and the dialog to be fully
			// loaded. The list's cells are removed before the base close.
			if (lIsButtonTagValidForCurrentTutorial == false && !mIsDialogLoading)
			{
				m_ChefStore.m_SceneList.GetComponent<ListHandler>().RemoveAllChilds();
				base.CloseDialog();
			}
			
		}

		/// <summary>
		/// Runs when the last FB unlock effect ends. It unlocks the FB slots, rebuilds the list and
		/// jumps to the unlocked cells without animation.
		/// </summary>
		public void FBSlotUnlockAnimDidEnd(object inObject)
		{
			// load and play animation on all unlocks
			ListHandler tListHandler = m_ChefStore.m_SceneList.GetComponent<ListHandler>();
			int tAnimSlotIndex = -1;
			int tAvailableUIChildCount = m_ChefStore.m_SceneList.GetComponent<ScrollRect>().content.childCount;
			if (SCChefStoreManager.Instance.CanUnlockFBSlots() && tAvailableUIChildCount > 0)
			{
				SCChefStoreManager.Instance.CheckAndUnlockFBSlots();
				if (mUnlockedFBSlotIndices.Count != 0)
				{
					// The target row comes from the middle entry of mUnlockedFBSlotIndices before
					// Reload rebuilds it. For example, [4,5,6] gives 5, which with 9 rows pans to
					// 5 / 9 ≈ 0.56. Unlike DialogShowComplete there is no decrement here, and the
					// row must be strictly below the row count.
					int tIndex = mUnlockedFBSlotIndices[mUnlockedFBSlotIndices.Count / 2];
					tAnimSlotIndex = (tIndex - (tIndex % (int)tListHandler.ItemOrder.x)) / (int)tListHandler.ItemOrder.x;
				}

				m_ChefStore.m_SceneList.GetComponent<ListHandler>().Reload();
				if (tListHandler.CanScroll() && tAnimSlotIndex > 0)
				{
					if (tAnimSlotIndex < tListHandler.ItemOrder.y)
					{
						float tTotalItems = tListHandler.ItemOrder.y;
						float tPanPos = (float)tAnimSlotIndex / tTotalItems;

						tListHandler.PanContentsBy(tPanPos, false, null);
					}
				}
			}

		}

		public Vector2 ListItemOrder(GameObject list) {
			// Rebuilds the list layout and every special index on each reload. Outside the kitchen
			// only the sale slots are counted.
			Vector2 lItemOrder = Vector2.zero;
			int tLastVisibleIndex = SCChefStoreManager.Instance.GetUnlockedSlotCount();
			mBuySlotIndex = -1;
			mLockedFBSlotIndex = -1;
			mNativeAdIndexIdInfos.Clear();
			mUnlockedFBSlotIndices.Clear();
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen)
			{
				int tUnlockAvailableCells = SCChefStoreManager.Instance.GetUnlockedFBSlotsCount();
				// Special cells follow the sale slots in a fixed order: unlocked FB slots, the
				// locked FB slot if shown, the buy slot, then native ads. For example, 4 sale
				// slots, 2 unlocked FB slots, a locked slot and one showable ad give FB at 4 and
				// 5, locked 6, buy 7, ad 8, and an order of (1, 9).
				for (int i = 0; i < tUnlockAvailableCells; i++)
				{
					mUnlockedFBSlotIndices.Add(tLastVisibleIndex++);
				}
				if(SCChefStoreManager.Instance.CanDisplayLockedFBSlot()) {
					mLockedFBSlotIndex = tLastVisibleIndex++;
				}
				mBuySlotIndex = tLastVisibleIndex++;

				//Add Native Ad Icon Item
				int[] tNativeAdIds = new int[] {
					6,
					7,
					18
				};
				// Each configured native-ad id gets its own cell only when the ad manager can show
				// it. The cell's index maps to the id returned by the ad info.
				for (int i = 0; i < tNativeAdIds.Length; i++)
				{
					SCNativeAdInfo tNativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithId(tNativeAdIds[i]);
					if (SCAdManager.Instance.CanShowNativeAd(tNativeAdInfo))
					{
						mNativeAdIndexIdInfos[tLastVisibleIndex++] = tNativeAdInfo.GetId();
					}
				}
			}
			lItemOrder = new Vector2(1, tLastVisibleIndex);
			// Scrolling is enabled only when there are more than 3 rows.
			if (lItemOrder.y > 3)
			{
				list.GetComponent<ListHandler>().SetCanScroll(true);
			}
			else
			{
				list.GetComponent<ListHandler>().SetCanScroll(false);
			}
			
			return lItemOrder;
		}

		public GameObject ListItemAtIndex(GameObject list,int x,int y) {
			GameObject lListItem = null;

			// The list asks for each cell by (column, row), and GetItemAtIndex turns that into a
			// slot index. It can return null for positions past the last cell.
			lListItem = GetItemAtIndex(x,y);

			return lListItem;
		}

#endregion // custom implementation

	}

}
