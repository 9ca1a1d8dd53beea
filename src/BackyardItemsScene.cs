/*
 * Runs the backyard store dialog. It has two tabs: one lists soil, farm tables and composters, and
 * the other lists fruit trees and decorations, each shown as a scrollable row of cells. SetupScene
 * initializes once, selects the crops tab, and hooks up the booster-offer callback and the banner
 * ad. SelectTab fills mCoverFlowItems, then UpdateScene rebuilds one cell per item, and
 * SetupItemView fills each cell from the item at the same index. A tapped cell reports back
 * through SelectedObject, which checks level and quantity limits before BuyButtonTapped and
 * OutOfCurrencyDialogSuccessful charge coins or goodies and place the item. Tutorial handler
 * callbacks can block closing, tab switches and purchases.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;
using Neuron;
using System.Linq.Expressions;

namespace StarChef
{ 
	/// <summary>
	/// Acts as the selection delegate for its own cells: SetupItemView passes this object to each
	/// cell, and taps come back into SelectedObject carrying the cell and its item index.
	/// </summary>
	public class BackyardItemsScene : DialogScene,SelectableViewDelegate
	{
		public GameObject mCloseButton;
		public TabOnOffControl mTabCropsButton;
		public TabOnOffControl mTabTreeButton;
		
		public GameObject mTabCropsNewIcon;
		public GameObject mTabTreeNewIcon;
		
		public Text mTabCropsNotifText;
		public Text mTabTreeNotifText;
		public Text mStoreHeaderText;
		
		public ScrollRect mItemsScrollRect;
		public GameObject mScrollRectContentView;
		public GameObject mScrollRectItemPrefab;
		
		/// <summary>
		/// Entities of the current tab in display order; index i is the item shown by cell i, which
		/// purchasing, price refresh and tap handling all rely on.
		/// </summary>
		List<SCGameEntity> mCoverFlowItems;
		/// <summary>
		/// Index into mCoverFlowItems of the item being bought; BuyButtonTapped sets it from the
		/// entity ID and OutOfCurrencyDialogSuccessful reads it.
		/// </summary>
		int mSelectedItemIndex;
		/// <summary>
		/// Tab currently shown; SelectTab reads it through RestorePreviousTab to switch the old
		/// tab's button off before overwriting it.
		/// </summary>
		SCBackyardTabNames mPreviousTab;
		const int MAX_ITEM = 8;
		
		/// <summary>
		/// Cells currently under the scroll content, kept in the same order as mCoverFlowItems,
		/// plus one empty padding cell when the item count is odd.
		/// </summary>
		List<BackyardItemScrollViewCell> mBackyardItemsCellList;
        bool mInitialized;

        /// <summary>
        /// Runs its body only on the first call, so repeated SetupScene calls neither recreate the
        /// cell list nor stack listeners on the close button.
        /// </summary>
        private void Initialize()
        {
            if(!mInitialized)
            {
				mSelectedItemIndex = 0;
				mPreviousTab = SCBackyardTabNames.eSCBackyardTabCrops;
	            CanCloseDialogForOutsideTap = true;
	            mBackyardItemsCellList = new List<BackyardItemScrollViewCell>();
	            Button closeButton = mCloseButton.GetComponent<Button>();
				// Clears listeners added earlier at runtime so a tap calls CloseDialog once.
				closeButton.onClick.RemoveAllListeners();
				closeButton.onClick.AddListener(()=>CloseDialog());
	            mInitialized = true;
			}
        }
		
		/// <summary>
		/// Hides parts of the shared user-interface scene while this dialog exists; OnDestroy makes
		/// the matching calls with the first flag set back to true. The top menu is left alone on
		/// iPad in both places.
		/// </summary>
		public override void Awake ()
		{
			base.Awake();
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility (false, true, false);
                if (!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
                }
			}
		}

		/// <summary>
		/// Undoes what SetupScene and Awake set up: removes the booster-offer callback, restores
		/// the shared UI visibility and hides the banner ad, all before the base teardown.
		/// </summary>
		public override void OnDestroy () 
		{
			SCOfferManager.Instance.RemoveBoosterPackOfferDidEndTarget(this);
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility (true, true, false);
                if (!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
                }
			}
			SCAdManager.Instance.HideBannerAd (SCBannerAdConfigId.eSCBannerAdConfigIdFarmItems);
			base.OnDestroy ();
		}

		/// <summary>
		/// Hides the banner again when the object is garbage-collected, in addition to the calls in
		/// OnDestroy and CloseDialog.
		/// </summary>
		~BackyardItemsScene()
		{
			SCAdManager.Instance.HideBannerAd (SCBannerAdConfigId.eSCBannerAdConfigIdFarmItems);
		}
		
		/// <summary>
		/// Order matters here: Initialize creates the cell list, and mCoverFlowItems must exist
		/// before SelectTab clears and fills it. Both tab badges start hidden showing "0";
		/// SelectTab then shows them with real counts.
		/// </summary>
		public override void SetupScene()
		{
			base.SetupScene ();
			Initialize ();
			mCoverFlowItems = new List<SCGameEntity>();
			
			mTabCropsNewIcon.SetActive (false);
			mTabCropsNotifText.text = "0";
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mTabCropsNotifText, "unlck_noitif_count", true, false);
			
			mTabTreeNewIcon.SetActive (false);
			mTabTreeNotifText.text = "0";
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mTabTreeNotifText, "unlck_noitif_count", true, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mStoreHeaderText, "store_header_text" );
            
            SelectTab(SCBackyardTabNames.eSCBackyardTabCrops);
			// Lets the tutorial react once the store content has been laid out.
			SCTutorialManager.Instance().GetTutorialHandler().BackyardItemsStoreSetupCallback(this);
			
			// Registers the refresh of shown goodies prices for when a booster pack offer ends;
			// OnDestroy removes it again.
			SCOfferManager.Instance.SetBoosterPackOfferDidEndTarget(this, BoosterPackOfferDidEnd);
			SCAdManager.Instance.LoadBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdFarmItems);
			SCAdManager.Instance.ShowBannerAd (SCBannerAdConfigId.eSCBannerAdConfigIdFarmItems);
		}
		
		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
		}

		/// <summary>
		/// Stores the selected item index and the current tab, as an int, in a dictionary kept by
		/// the UI manager under this class's type name, creating and registering that dictionary on
		/// the first save. Keys come from the field expressions passed to CUtilities.GetMemberName.
		/// Within this class it is called only from CloseDialog, so closing through PurchaseItem
		/// skips it.
		/// </summary>
		public void SaveCurrentState()
		{
			Dictionary<string, object> stateDictionary = SCUserInterfaceManager.Instance().GetSaveState(typeof(BackyardItemsScene).ToString());
			if (stateDictionary == null) {
				stateDictionary = new Dictionary<string, object> ();
				SCUserInterfaceManager.Instance().SaveState(typeof(BackyardItemsScene).ToString(), stateDictionary);
			}
			
			AddToDictionary (stateDictionary, CUtilities.GetMemberName<int>(()=>mSelectedItemIndex), mSelectedItemIndex);
			AddToDictionary (stateDictionary, CUtilities.GetMemberName<SCBackyardTabNames>(()=>mPreviousTab), (int)mPreviousTab);
		}
		
		/// <summary>
		/// Inserts or overwrites, so a key saved on an earlier close is replaced instead of making
		/// Add throw.
		/// </summary>
		void AddToDictionary(Dictionary<string, object> dictionary, string key, object value)
		{			
			if (dictionary.ContainsKey (key)) {
				dictionary[key] = value;
			}
			else
			{
				dictionary.Add(key, value);
			}
		}
		
		/// <summary>
		/// Switches tabs: resets selection and scroll to the start, rebuilds the item list and
		/// cells, then recomputes both tab badges from counts of unlocked entities.
		/// </summary>
		public void SelectTab(SCBackyardTabNames inSelectedTab)
		{
			mCoverFlowItems.Clear ();			
			// Must run before mPreviousTab is overwritten; otherwise the old tab's button would
			// stay on.
			RestorePreviousTab ();
			mSelectedItemIndex = 0;
			// Scrolls back to the left edge so the new tab starts at its first item.
			mItemsScrollRect.horizontalNormalizedPosition = 0.0f;
			mPreviousTab = inSelectedTab;
			switch(inSelectedTab)
			{
				case SCBackyardTabNames.eSCBackyardTabCrops:
					if(mStoreHeaderText != null)
					{
						mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "STORE_BACKYARD_CROPS_HDR" ));
					}
					
					mTabCropsButton.SetState(true);

					List<SCGameEntity> cropsEntityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (int)SCFarmItemTypes.eSCFarmItemTypeFarmTable);
					mCoverFlowItems.AddRange(cropsEntityList);

					cropsEntityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (int)SCFarmItemTypes.eSCFarmItemTypeComposter);
					mCoverFlowItems.AddRange(cropsEntityList);

					// Soil is fetched here but inserted only after the sort, so tables and
					// composters are ordered by unlock level while soil entries always come first,
					// in the order the entity manager returns them.
					cropsEntityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (int)SCFarmItemTypes.eSCFarmItemTypeSoil);
					SortCoverFlowItems();
					mCoverFlowItems.InsertRange(0, cropsEntityList);
					break;
				case SCBackyardTabNames.eSCBackyardTabTrees:
					if(mStoreHeaderText != null)
					{
						mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "STORE_BACKYARD_TREES_HDR" ));
					}
					
					mTabTreeButton.SetState(true);
                    
					// The trees tab takes the manager's fruit-tree list as its item list, appends
					// decorations, then sorts everything by unlock level.
					mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (int)SCFarmItemTypes.eSCFarmItemTypeFruitTree);
					List<SCGameEntity> treeEntityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (int)SCFarmItemTypes.eSCFarmItemTypeDecorationItem);
					mCoverFlowItems.AddRange(treeEntityList);
					SortCoverFlowItems();
					break;
				default:
				break;
			}
			
			// Rebuilds the cells from the new list before the badges are recalculated.
			UpdateScene ();
			
			mTabCropsNewIcon.SetActive (false);
			// The crops badge sums unlocked soil, tables and composters; for example 1 + 0 + 2
			// shows "3". With zero the icon stays hidden and its text keeps whatever it held
			// before.
			int count = SCGameStateManager.Instance.GetCountOfUnlockedEntities (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)SCFarmItemTypes.eSCFarmItemTypeSoil);
			count += SCGameStateManager.Instance.GetCountOfUnlockedEntities (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)SCFarmItemTypes.eSCFarmItemTypeFarmTable);
			count += SCGameStateManager.Instance.GetCountOfUnlockedEntities (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)SCFarmItemTypes.eSCFarmItemTypeComposter);
			if (count > 0) {
				mTabCropsNewIcon.SetActive (true);
				mTabCropsNotifText.text = CUtilities.CStringWithFormat("%d",count);
			}
			
			mTabTreeNewIcon.SetActive (false);
			// The trees badge does the same for fruit trees and decorations.
			count = SCGameStateManager.Instance.GetCountOfUnlockedEntities (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)SCFarmItemTypes.eSCFarmItemTypeFruitTree);
			count += SCGameStateManager.Instance.GetCountOfUnlockedEntities (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)SCFarmItemTypes.eSCFarmItemTypeDecorationItem);
			if (count > 0) {
				mTabTreeNewIcon.SetActive (true);
				mTabTreeNotifText.text = CUtilities.CStringWithFormat("%d",count);
			}
		}
		
		/// <summary>
		/// Turns off only the button of the tab recorded in mPreviousTab; any other value changes
		/// nothing.
		/// </summary>
		public void RestorePreviousTab()
		{
			switch(mPreviousTab)
			{
				case SCBackyardTabNames.eSCBackyardTabCrops:
					mTabCropsButton.SetState(false);
					break;
				case SCBackyardTabNames.eSCBackyardTabTrees:
					mTabTreeButton.SetState(false);
					break;
				default:
				break;
			}
		}
		
		/// <summary>
		/// Destroys all cells, then creates one per item, rounding an odd count up. For example, 5
		/// items give 6 cells, and SetupItemView shows the sixth, at index 5, as an empty, disabled
		/// slot. A null list leaves the view empty.
		/// </summary>
		public void UpdateScene()
		{
			RemoveBackyardItemItemCells ();

			if (mCoverFlowItems != null) {
                int count = mCoverFlowItems.Count;
				if (count % 2 != 0) {
					count ++;
				}

                for( int i = 0; i < count; i++ )
                {
                    AddToBackyardItemView(i);
                }
			}
		}
		
		/// <summary>
		/// Returns false when the tutorial handler reports it handled the close command, and true
		/// otherwise.
		/// </summary>
		public override bool CanCloseDialog()
		{
			bool result = false;
			result = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(SCUserInterfaceSceneCommandEnums.eSCUserInterfaceSceneCommandFarmItemsClose);
			return !result;
		}
		
		/// <summary>
		/// Makes the same tutorial check as CanCloseDialog. When the command is not handled, it
		/// saves state, cancels timed selectors on this object and hides the banner, then closes
		/// through the base dialog.
		/// </summary>
		public override void CloseDialog ()
		{
			bool result = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(SCUserInterfaceSceneCommandEnums.eSCUserInterfaceSceneCommandFarmItemsClose);
			if (result == false) {
				SaveCurrentState();
				CTimeManager.Instance().RemoveAllSelectorsForObject(this);
				SCAdManager.Instance.HideBannerAd (SCBannerAdConfigId.eSCBannerAdConfigIdFarmItems);
				base.CloseDialog ();
			}
		}
		
		/// <summary>
		/// Rewrites the goodies price text of each cell from its item, applying the reduced-price
		/// booster while that offer is still active. Cells past the item count, such as the padding
		/// cell, are skipped. Coin prices are not touched.
		/// </summary>
		public void BoosterPackOfferDidEnd()
		{
			for( int i = 0; i < mBackyardItemsCellList.Count; i ++ )
			{
				int itemIndex = i;
				if( itemIndex < mCoverFlowItems.Count )
				{
					SCGameEntity entity = mCoverFlowItems[ itemIndex ];
					
					if( entity != null )
					{
						BackyardItemScrollViewCell itemCell = mBackyardItemsCellList[ i ];
						
						if( itemCell != null )
						{
							Text itemGoodiesCount = itemCell.mItemGoodiesCount;
							
							if( itemGoodiesCount != null )
							{
								int price = entity.GetGoodiesRequired();
								
								SCUserBoosterPackInfo user = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
								if( user.IsOfType( SCBoosterPackOfferType.eSCBoosterPackOfferReducedShopItems ) )
								{
									price = user.GetReducedValue( price );
								}
								
								itemGoodiesCount.text = price.ToString();
							}
						}
					}
				}
			}
		}
		
        /// <summary>
        /// Finds the entity's position in the current list and runs the purchase if the tutorial
        /// handler's IngredientBought allows that index. If the ID is not in the list, the index
        /// equals the list count.
        /// </summary>
        public void BuyButtonTapped(SCGameEntity inEntity)
        {
			if (inEntity != null) {
				mSelectedItemIndex = GetListIndexForEntityID ((int)inEntity.GetEntityID ());
				if(SCTutorialManager.Instance().GetTutorialHandler().IngredientBought (mSelectedItemIndex))
				{
					// Pays the price, then places the item; too little of it buys nothing.
					OutOfCurrencyDialogSuccessful();
				}
			}
        }
		
		/// <summary>
		/// Places a new game object for the entity and closes through the base dialog. This
		/// bypasses this class's CloseDialog, so no state is saved and the tutorial close check is
		/// not made.
		/// </summary>
		public void PurchaseItem(SCGameEntity inEntity)
		{
			SCUserInterfaceManager.Instance().AddNewGameObject(inEntity.GetEntityType(), inEntity.GetEntityID(), true);
			base.CloseDialog();
		}
		
		/// <summary>
		/// Orders items by ascending unlock level. List.Sort is not stable, so items sharing a
		/// level may come out in any order.
		/// </summary>
		public void SortCoverFlowItems()
		{
			if(mCoverFlowItems.Count > 0)
			{
				mCoverFlowItems.Sort((entity1, entity2) => entity1.GetUnlockLevel().CompareTo(entity2.GetUnlockLevel()));
			}
		}

        /// <summary>
        /// Charges for the item at mSelectedItemIndex. For example, a goodies item costing 40, with
        /// a reduction booster that returns 30, goes through once 30 or more goodies are held, and
        /// 30 is then logged, spent and reported as a goodie sink.
        /// </summary>
        public void OutOfCurrencyDialogSuccessful()
        {
            SCGameEntity purchasedEntity = mCoverFlowItems[mSelectedItemIndex];
            
            // Soil is paid in coins. Every other subtype is paid in goodies, with the booster
            // reduction applied first.
            if( purchasedEntity.GetEntitySubType() == (uint)SCFarmItemTypes.eSCFarmItemTypeSoil )
            {
                int price = purchasedEntity.GetPriceCoins();
                int availableSpend = SCUserDetailsManager.Instance.GetCoinsCount();
                
                // For soil, the object is placed and both purchase events are sent before the
                // coins are deducted.
                if(availableSpend >= price)
                {
                    PurchaseItem(purchasedEntity);
                    
                    string itemName = purchasedEntity.GetEntityName();
                    SCEventManager.Instance.SendVirtualItemPurchaseEvent(itemName, SCEventNames.VIRTUAL_CURRENCY_COINS, price, 1);
                    SCEventManager.Instance.SendSimplePurchaseEvent (PurchaseItemTypes.eBackyardItemCoins, itemName, -1);
                    SCUserDetailsManager.Instance.SpendCoins(price);
                }
            }
            else
            {
                int price = purchasedEntity.GetGoodiesRequired();
                int availableSpend = SCUserDetailsManager.Instance.GetGoodiesCount();
                
                SCUserBoosterPackInfo user = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                if( user.IsOfType( SCBoosterPackOfferType.eSCBoosterPackOfferReducedShopItems ) )
                {
                    price = user.GetReducedValue( price );
                }
                
                // For goodies, the purchase event is sent first, then the item is placed and the
                // goodies are used.
                if(availableSpend >= price)
                {
                    string itemName = purchasedEntity.GetEntityName();
                    SCEventManager.Instance.SendVirtualItemPurchaseEvent(itemName, SCEventNames.VIRTUAL_CURRENCY_GOODIES, price, 1);
                    PurchaseItem(purchasedEntity);
                    SCUserDetailsManager.Instance.UseGoodies( price, true );
                    SCEventManager.Instance.SendGoodieSinksByLevel(2,price);
                }
            }
        }
		
		/// <summary>
		/// Empty body, so a failed currency dialog leaves this dialog unchanged.
		/// </summary>
		public void OutOfCurrencyDialogFailed()
		{
			
		}
		
		/// <summary>
		/// Linear search for the first entity with the given ID. It returns mCoverFlowItems.Count
		/// when there is none, for example 7 for a miss in a 7-item list.
		/// </summary>
		public int GetListIndexForEntityID(int inEntityID)
		{
			int index = 0;
			foreach(SCGameEntity entity in mCoverFlowItems)
			{
				if((int)entity.GetEntityID() == inEntityID)
				{
					break;
				}
				++index;
			}
			
			return index;
		}
		
		/// <summary>
		/// Instantiates a cell under the scroll content and resets its local position and scale.
		/// This is needed because SetParent keeps the world transform by default, so the cell would
		/// otherwise take on the content's scale. The cell is added to the list before setup, so
		/// its list position matches inIndex when UpdateScene creates cells in order.
		/// </summary>
		void AddToBackyardItemView(int inIndex)
		{
			GameObject itemView = GameObject.Instantiate (mScrollRectItemPrefab);
			itemView.transform.SetParent(mScrollRectContentView.transform);
			itemView.transform.localPosition = Vector3.zero;
			itemView.transform.localScale = Vector3.one;
			BackyardItemScrollViewCell viewCell = itemView.GetComponent<BackyardItemScrollViewCell> ();
			mBackyardItemsCellList.Add (viewCell);
			SetupItemView (viewCell, inIndex);
		}

		/// <summary>
		/// Detaching each cell before destroying it takes it out of the layout at once, since Unity
		/// only destroys objects at the end of the frame.
		/// </summary>
		void RemoveBackyardItemItemCells()
		{
			if (mBackyardItemsCellList != null) {
				while(mBackyardItemsCellList.Count > 0)
				{
					mBackyardItemsCellList[0].gameObject.transform.SetParent(null);
					GameObject.DestroyObject(mBackyardItemsCellList[0].gameObject);
					mBackyardItemsCellList.RemoveAt(0);
				}
				
				mBackyardItemsCellList.Clear();
			}
		}
		
		/// <summary>
		/// Configures one cell for the item at inIndex, or as an empty slot when inIndex is past
		/// the end of the list. Every optional element is first hidden and its text styled; then
		/// the subtype decides what to show. Soil shows owned/max and the coin price. Trees and
		/// decorations show owned/max, the goodies price and an available-count group. Other
		/// subtypes show the goodies price only once the player's level reaches the item's unlock
		/// level. The image loads later through a delayed call.
		/// </summary>
		void SetupItemView (BackyardItemScrollViewCell inItemCell, int inIndex)
		{
			if(mCoverFlowItems != null)
			{
                bool itemExists = false;
                if(inIndex < mCoverFlowItems.Count)
                {
                    itemExists = true;
                }

				inItemCell.SetItemIndex (inIndex);
				inItemCell.SetDelegate (this);

                // A padding slot shows no background, cannot be pressed and hides all item
                // elements.
                if (!itemExists)
				{
					if(inItemCell.mItemBgSpecialButton != null)
					{
						inItemCell.mItemBgSpecialButton.GetComponent<Image> ().enabled = false;
					}
					inItemCell.mItemBgButton.interactable = false;
					inItemCell.mItemElements.SetActive (false);
				}
				else
				{
					inItemCell.mItemGoodiesImage.gameObject.SetActive (false);
					inItemCell.mItemCoinImage.gameObject.SetActive (false);
					
					SCTextConfigManager.Instance().ApplyTextToTextComponent(inItemCell.mItemName, "byd_items_scene_name");
					SCTextConfigManager.Instance().ApplyTextToTextComponent(inItemCell.mItemSoilLimit, "byd_items_scene_soil_limit", true);
					inItemCell.mItemSoilLimit.gameObject.SetActive(false);
					
					SCTextConfigManager.Instance().ApplyTextToTextComponent(inItemCell.mItemSoilMaxLimit, "byd_items_scene_soil_max_limit", true);
					inItemCell.mItemSoilMaxLimit.gameObject.SetActive(false);
					
					SCTextConfigManager.Instance().ApplyTextToTextComponent(inItemCell.mItemGoodiesCount, "byd_items_scene_goodies_count", true);
					inItemCell.mItemGoodiesCount.gameObject.SetActive(false);

					Text countText = inItemCell.mItemCount;
					if(countText != null)
					{
						SCTextConfigManager.Instance().ApplyTextToTextComponent(countText, "byd_items_scene_goodies_count", true);
						countText.gameObject.SetIsVisible(false);
					}

					GameObject steamimage = inItemCell.mItemSteamTable;
					if(steamimage != null)
					{
						steamimage.SetIsVisible(false);
					}
					
					GameObject goodiesimage = inItemCell.mCountHolder;
					if(goodiesimage != null)
					{
						goodiesimage.SetIsVisible(false);
					}
					
					Text countCenter = inItemCell.mItemCountCenter;
					if(countCenter != null)
					{
						SCTextConfigManager.Instance().ApplyTextToTextComponent(countCenter, "byd_items_scene_goodies_count", true);
						countCenter.gameObject.SetIsVisible(false);
					}
					
					GameObject steamimageCenter = inItemCell.mItemSteamTableCenter;
					if(steamimageCenter != null)
					{
						steamimageCenter.SetIsVisible(false);
					}
					
					GameObject goodiesimageCenter = inItemCell.mCountHolderCenter;
					if(goodiesimageCenter != null)
					{
						goodiesimageCenter.SetIsVisible(false);
					}
					
					SCTextConfigManager.Instance().ApplyTextToTextComponent(inItemCell.mItemCoinsCount, "byd_items_scene_coins_count", true);
					inItemCell.mItemCoinsCount.gameObject.SetActive(false);
					
					SCTextConfigManager.Instance().ApplyTextToTextComponent(inItemCell.mItemUnlock, "byd_items_scene_unlock_text");
					inItemCell.mItemUnlock.gameObject.SetActive(false);
					
					inItemCell.mItemNewIcon.gameObject.SetActive(false);
					
					SCGameEntity entity = mCoverFlowItems[ inIndex ];
					SCGameEntityTypes entityType = entity.GetEntityType();
					uint entitySubType = entity.GetEntitySubType();

					uint currentVisitorLevel = 0;

					currentVisitorLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
					// Level-based unlock check; the soil, tree and decoration branches replace it
					// with the quantity limit.
					bool isItemUnlocked = entity.GetUnlockLevel() <= currentVisitorLevel;
					inItemCell.mItemName.text = CLocalizationManager.Instance().GetLocalizedStringForKey( entity.GetDescription() );
					
					// The special background is off by default; only the soil branch turns it back
					// on.
					if(inItemCell.mItemBgSpecialButton != null)
					{
						inItemCell.mItemBgSpecialButton.GetComponent<Image> ().enabled = false;
					}
					
                    // Soil swaps to the special background, shows owned/max and the coin
                    // price, and nudges the image down.
                    if( entitySubType == (uint)SCFarmItemTypes.eSCFarmItemTypeSoil )
					{
						inItemCell.mItemBgButton.GetComponent<Image> ().enabled = false;
						if(inItemCell.mItemBgSpecialButton != null)
						{
							inItemCell.mItemBgSpecialButton.GetComponent<Image> ().enabled = true;
						}
                        
						// The soil limit is looked up by type, subtype and level, while trees use
						// the entity ID; count is how many objects of this entity are already
						// placed.
						int maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntity( entityType, (int)entitySubType, (int) currentVisitorLevel );
						List<SCGameObject> objects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( entity.GetEntityID() );
						int count = objects.Count;
						int recentCount = entity.GetRecentLimitForLevel ((int)currentVisitorLevel);
						
						inItemCell.mItemSoilLimit.gameObject.SetActive(true);
						inItemCell.mItemSoilLimit.text = count.ToString ();
						inItemCell.mItemSoilMaxLimit.gameObject.SetActive(true);
						inItemCell.mItemSoilMaxLimit.text = "/" + maxQuantity;
						
						// Purchasable only below the limit: a max of 4 with 4 placed gives false
						// and hides the coin price, whatever the player's level.
						isItemUnlocked = (maxQuantity > count) ? true:false;
						
						// Lowers the item image to y -16 on iPad and -12 elsewhere, keeping x and
						// z.
						Vector3 position = inItemCell.mItemImage.transform.localPosition;
                        if (SCUtilities.IsDeviceIPad ())
						{
							position.y = -16.0f;
						}
						else
						{
							position.y = -12.0f;
						}
						inItemCell.mItemImage.transform.localPosition = position;
						
						inItemCell.mItemCoinImage.SetActive(isItemUnlocked);
						inItemCell.mItemCoinsCount.gameObject.SetActive (isItemUnlocked);
						inItemCell.mItemCoinsCount.text = entity.GetPriceCoins().ToString();
						// The new icon and the pulsing guide animation show when the free slots
						// equal the entity's recent limit for this level: max 6, placed 4 and a
						// recent limit of 2 is a match.
						if((recentCount > 0) && ((maxQuantity-count)== recentCount))
						{
							inItemCell.mItemNewIcon.gameObject.SetActive(true);
							AnimationManager.Instance().LoadGuideAnimationForElement(inItemCell.mItemImage.gameObject, "guide/button_resize_anim",true);
						}
					}
					else if (entitySubType == (int)SCFarmItemTypes.eSCFarmItemTypeFruitTree ||
					         entitySubType == (int)SCFarmItemTypes.eSCFarmItemTypeDecorationItem)
					{
						int maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntityId( (int)entity.GetEntityID(), (int) currentVisitorLevel);
						List<SCGameObject> objects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( entity.GetEntityID() );
						int count = objects.Count;
						int recentCount = entity.GetRecentLimitForLevel ((int)currentVisitorLevel);
						
						// The owned/max label appears only when a limit exists. With a max of 0,
						// isItemUnlocked comes out false and the price stays hidden.
						if( maxQuantity > 0 )
						{
							inItemCell.mItemSoilLimit.gameObject.SetActive(true);
							inItemCell.mItemSoilLimit.text = count.ToString ();
							inItemCell.mItemSoilMaxLimit.gameObject.SetActive(true);
							inItemCell.mItemSoilMaxLimit.text = "/" + maxQuantity;
						}
						
						isItemUnlocked = (maxQuantity > count) ? true:false;
						// Same booster reduction as in BoosterPackOfferDidEnd, so the initial
						// price matches later refreshes.
						int price = entity.GetGoodiesRequired();
						SCUserBoosterPackInfo user = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
						if( user.IsOfType( SCBoosterPackOfferType.eSCBoosterPackOfferReducedShopItems ) )
						{
							price = user.GetReducedValue( price );
						}
						
						inItemCell.mItemGoodiesImage.SetActive(isItemUnlocked);
						inItemCell.mItemGoodiesCount.gameObject.SetActive (isItemUnlocked);
						inItemCell.mItemGoodiesCount.text = price.ToString();
						if((recentCount > 0) && ((maxQuantity-count)== recentCount))
						{
							inItemCell.mItemNewIcon.SetActive(true);
						}
						
						// With at least one placed, the available count shows in the centered
						// group when the limit is reached and in the side group otherwise; with
						// none placed, both groups stay hidden.
						if(count > 0)
						{
							if(!isItemUnlocked)
							{
								if(countCenter != null)
								{
									countCenter.gameObject.SetIsVisible(true);
									int availableCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(entity.GetEntityID());
									SCTextConfigManager.Instance().ApplyTextToTextComponent( countCenter, "byd_items_scene_goodies_count" );
									countCenter.SetText(availableCount.ToString());
								}
								if(steamimageCenter != null)
								{
									steamimageCenter.SetIsVisible(true);
								}
								if(goodiesimageCenter != null)
								{
									goodiesimageCenter.SetIsVisible(true);
								}
								if(countText != null)
								{
									countText.gameObject.SetIsVisible(false);
								}
								if(steamimage != null)
								{
									steamimage.SetIsVisible(false);
								}
								if(goodiesimage != null)
								{
									goodiesimage.SetIsVisible(false);
								}
							}
							else if (isItemUnlocked)
							{
								if(countCenter != null)
								{
									countCenter.gameObject.SetIsVisible(false);
								}
								if(steamimageCenter != null)
								{
									steamimageCenter.gameObject.SetIsVisible(false);
								}
								if(goodiesimageCenter != null)
								{
									goodiesimageCenter.SetIsVisible(false);
								}
								if(countText != null)
								{
									int availableCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(entity.GetEntityID());
									SCTextConfigManager.Instance().ApplyTextToTextComponent( countText, "byd_items_scene_goodies_count" );
									countText.SetText(availableCount.ToString());
									countText.gameObject.SetIsVisible(true);
								}
								if(steamimage != null)
								{
									steamimage.SetIsVisible(true);
								}
								if(goodiesimage != null)
								{
									goodiesimage.SetIsVisible(true);
								}
							}
						}
					}
					else if(isItemUnlocked)
					{
						int price = entity.GetGoodiesRequired();
						SCUserBoosterPackInfo user = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
						if( user.IsOfType( SCBoosterPackOfferType.eSCBoosterPackOfferReducedShopItems ) )
						{
							price = user.GetReducedValue( price );
						}
						if(countText != null)
						{
							countText.gameObject.SetIsVisible(true);
							int availableCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(entity.GetEntityID());
							SCTextConfigManager.Instance().ApplyTextToTextComponent( countText, "byd_items_scene_goodies_count" );
							countText.SetText(availableCount.ToString());
						}
						if(steamimage != null)
						{
							steamimage.SetIsVisible(true);
						}
						if(goodiesimage != null)
						{
							goodiesimage.SetIsVisible(true);
						}
						inItemCell.mItemGoodiesImage.SetActive(true);
						inItemCell.mItemGoodiesCount.gameObject.SetActive(true);
						inItemCell.mItemGoodiesCount.text = price.ToString();
					}
					
					// Staggers image loads by index. While the dialog is still loading, the first
					// 4 cells (8 on iPad) load at once and later ones also wait the start delay.
					// For example, index 5 on a phone waits 5 offsets plus the start delay.
					float delay = (SC_ITEM_LOAD_OFFSET_DELAY * inIndex);
					int maxElementsTrigger = 4;
					if (SCUtilities.IsDeviceIPad ()) {
						maxElementsTrigger = 8;
					}
					
					if (mIsDialogLoading) {
						if (inIndex < maxElementsTrigger) {
							delay = 0.0f;
						} else {
							delay += SC_ITEM_LOAD_START_DELAY;
						}
					}
					
					// The call is attached to the cell's object, and the entity and cell are
					// captured per call, so each delayed load fills its own cell.
					LeanTween.delayedCall(inItemCell.gameObject, delay, ()=>{
						LoadEntityImageToElement (entity, inItemCell.mItemImage);
					});
					
					// Marking the entity as visited means this new icon shows only the first time
					// a cell for it is built.
					if(SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
					{
						inItemCell.mItemNewIcon.SetActive(true);
						SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity(entity.GetEntityID());
					}
				}
			}
		}
		
		/// <summary>
		/// Index 0 selects crops and 1 selects trees, unless the tutorial handler consumes the tap;
		/// other indices are ignored.
		/// </summary>
		public void OnTabSelected(int inTabIndex)
		{
			switch (inTabIndex) {
                case 1:
                    {
					    bool result = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(SCUserInterfaceSceneCommandEnums.eSCUserInterfaceSceneCommandFarmItemsTreesTab);
					    if (result == false)
                        {
						    SCAudioManager.SC_PLAY_SFX("tap");
						    SelectTab(SCBackyardTabNames.eSCBackyardTabTrees);
					    }
                    }
				    break;
                case 0:
                    {
					    bool result = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(SCUserInterfaceSceneCommandEnums.eSCUserInterfaceSceneCommandFarmItemsCropsTab);
					    if (result == false)
                        {
						    SCAudioManager.SC_PLAY_SFX("tap");
						    SelectTab(SCBackyardTabNames.eSCBackyardTabCrops);
					    }
                    }
				    break;
			}
		}
		
		/// <summary>
		/// selectedObj is the tapped cell's item index. If the item is locked by level, the
		/// unlock-level text is shown. Otherwise soil, trees and decorations must be below their
		/// per-ID limit; a count exactly at the limit shows the max-limit text, and only an item
		/// below the limit goes on to BuyButtonTapped. The tap sound plays in every case.
		/// </summary>
		public void SelectedObject(object sendingObj, object selectedObj)
		{
			int index = Convert.ToInt32(selectedObj);
			SCGameEntity entity = mCoverFlowItems[ index ];
			uint visitorLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();

            if (entity.GetUnlockLevel () <= (long)visitorLevel ) {
                bool isSufficient = true;
                uint subType = entity.GetEntitySubType ();
                if (subType == (int)SCFarmItemTypes.eSCFarmItemTypeSoil || subType == (int)SCFarmItemTypes.eSCFarmItemTypeFruitTree || subType == (int)SCFarmItemTypes.eSCFarmItemTypeDecorationItem) {
                    int maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntityId ((int)entity.GetEntityID (), (int)visitorLevel);
                    List<SCGameObject> objects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (entity.GetEntityID ());
                    int count = objects.Count;
                    isSufficient = (maxQuantity > count) ? true : false;

                    if (count == maxQuantity) {
                        ShowMaxLimitReachedAlert (sendingObj, entity);
                    }
                }

                if (isSufficient) {
                    BuyButtonTapped (entity);
                }
            } else {
                ShowUnlocksAtAlert (sendingObj, entity);
            }
			
			SCAudioManager.SC_PLAY_SFX ("tap");
		}
		
		public void Notify(object sendingObj, object obj)
		{
		}
		
		/// <summary>
		/// Clones the cell's unlock label with the formatted level, floats it up by twice its
		/// height over 1.5 s, then fades it over 2 s and destroys it. Each tap adds another clone.
		/// </summary>
		void ShowUnlocksAtAlert(object sendingObj, SCGameEntity inEntity)
		{
			BackyardItemScrollViewCell itemCell = sendingObj as BackyardItemScrollViewCell;
			
			if (itemCell != null && itemCell.mItemUnlock != null)
			{
				GameObject unlockTextObj = GameObject.Instantiate(itemCell.mItemUnlock.gameObject);
				unlockTextObj.SetActive(true);
				unlockTextObj.transform.parent = itemCell.mItemUnlock.transform.parent;
				Text unlockText = unlockTextObj.GetComponent<Text>();
				unlockTextObj.transform.localScale = Vector3.one;
				unlockTextObj.transform.localPosition = itemCell.mItemUnlock.transform.localPosition;
			
				SCTextConfigManager.Instance().ApplyTextToTextComponent(unlockText, "byd_items_scene_unlock_text");
				string unlockFormattedText = CLocalizationManager.Instance().GetLocalizedStringForKey( "UNLOCKS_AT_LEVEL" );
				unlockText.SetText( CUtilities.CStringWithFormat(unlockFormattedText, inEntity.GetUnlockLevel() ) );
				
				RectTransform textTrans = unlockTextObj.GetComponent<RectTransform> ();
				Vector3 endpoint = new Vector3(textTrans.localPosition.x, textTrans.localPosition.y + (textTrans.rect.height*2.0f) );
				
				LeanTween.moveLocalY(unlockTextObj, endpoint.y, 1.5f).setOnComplete(()=>{
					LeanTween.alphaText(textTrans, 0.01f, 2.0f).setDestroyOnComplete(true);;
				});
			}
		}
		
		/// <summary>
		/// Works like ShowUnlocksAtAlert, but the rise of 2.5 heights and the fade run together
		/// over 1.5 s, and mIsShowingMaxLimitText blocks a second clone on the same cell until the
		/// fade completes.
		/// </summary>
		void ShowMaxLimitReachedAlert(object sendingObj, SCGameEntity inEntity)
		{
			BackyardItemScrollViewCell cell = sendingObj as BackyardItemScrollViewCell;
			if (cell != null && cell.mItemUnlock != null && !cell.mIsShowingMaxLimitText)
			{
				cell.mIsShowingMaxLimitText = true;
				GameObject unlockTextObj = GameObject.Instantiate(cell.mMaxLimitRecahed);
				unlockTextObj.SetActive(true);
				unlockTextObj.transform.parent = cell.mItemUnlock.transform.parent;
				Text unlockText = unlockTextObj.GetComponent<Text>();
				unlockTextObj.transform.localScale = Vector3.one;
				unlockTextObj.transform.localPosition = cell.mMaxLimitRecahed.transform.localPosition;
			
				SCTextConfigManager.Instance().ApplyTextToTextComponent(unlockText, "byd_items_scene_unlock_text");
				string unlockFormattedText = CLocalizationManager.Instance().GetLocalizedStringForKey( "GOODIES_MAX_LIMIT_REACHED" );
				unlockText.SetText( unlockFormattedText );
				
				RectTransform textTrans = unlockTextObj.GetComponent<RectTransform> ();
				Vector3 endpoint = new Vector3(cell.mMaxLimitRecahed.transform.localPosition.x, textTrans.localPosition.y + (textTrans.rect.height*2.5f) );
				
				LeanTween.moveLocalY(unlockTextObj, endpoint.y, 1.5f);
				LeanTween.alphaText(textTrans, 0.01f, 1.5f).setDestroyOnComplete(true).setOnComplete(()=>{
					cell.mIsShowingMaxLimitText = false;
				});;
			}
		}
	}
}
