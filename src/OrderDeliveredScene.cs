/*
 * Runs the "order now" delivery dialogs. OrderDeliveredScene builds up to three purchase tiers for
 * the item the player ordered and shows them in OrderDeliveredSceneCell rows. When a row is
 * tapped, it checks storage room and coins, applies any active delivery discount, credits the item
 * and starts a player break. OrderDeliveryBreakScene counts that break down from the start time in
 * user details and lets the player pay cash to end it early, while OrderDeliverySpecialOfferScene
 * buys or cancels the discount offer whose timer OrderDeliveredScene displays. OrderNowListItem
 * and StoreListItem are list entries that hide themselves when their entity is missing. All shared
 * state (order state, break start time, ordered item, offer info) lives in the singleton managers,
 * not in these classes.
 */
using UnityEngine;
using Neuron;
using Neuron.Core;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace StarChef 
{
	/// <summary>
	/// Callback a cell uses to report a tap; OrderDeliveredScene passes its BuyItem(int) here, so
	/// the argument is the row's position in mOrderedItemInfo.
	/// </summary>
	public delegate void OrderDeliverdSceneOnCellClicked(int inItemIndex);
}




#region Order Delivered Scene
namespace StarChef 
{
	/// <summary>
	/// Dialog offering the ordered item in up to three quantity tiers. Awake loads the ordered id,
	/// builds the tiers and fills the cells; SetupScene then stores the offer info and picks the
	/// discount or plain layout.
	/// </summary>
	public class OrderDeliveredScene: DialogScene
	{
		// the cell array
		public OrderDeliveredSceneCell[] mOrderDeliveredCellArr;
		public Text mHeaderText;
		public Text mOrderCancelText;

		public Text mSelectRequiredQuantityDesc;
		public Text mCancelOrderDesc;
        public Text mLimitedOfferText;
		// the actual buttons
		public Button mOrderCancelButton;
		public GameObject mCharacterObject;
        public Text mTimeText;
        public GameObject mDiscountHolder;

		/// <summary>
		/// Read from user details in GetOrderedItem; used for the entity lookup in both tier
		/// building and BuyItem.
		/// </summary>
		private int mOrderedEntityId;
		/// <summary>
		/// Row whose purchase waited on the out-of-coins dialog; BuyItem(object) retries this row.
		/// </summary>
		private int mTappedIndex;
		/// <summary>
		/// One entry per tier, in the same order as the cells.
		/// </summary>
		private List<SCOrderNowItemInfo> mOrderedItemInfo;
        /// <summary>
        /// Stays null until SetupScene runs, so Update does nothing before then, while BuyItem
        /// dereferences it without a check.
        /// </summary>
        private SCUserOrderDeliveryOfferInfo mOrderDeliveryInfo;
        /// <summary>
        /// Set once Update has seen the offer active, so that an offer going inactive closes the
        /// dialog only after it was seen running.
        /// </summary>
        public bool mIsOfferStarted;
		// constructor
		public OrderDeliveredScene(): base()
		{
		}

		/// <summary>
		/// Order matters here: the id must be read before GetOrderedItemInfo looks the entity up,
		/// and the list must be filled before FillAllItems reads it. The preset id is overwritten
		/// at once by GetOrderedItem.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			mOrderedEntityId = 7002; // id of sushi, the default thing, just to avoid FFs
			mTappedIndex = 0;
			mOrderedItemInfo = new List<SCOrderNowItemInfo>();
			GetOrderedItem();
			GetOrderedItemInfo();
			FillAllItems();
			mOrderCancelButton.interactable =  true;
			CanCloseDialogForOutsideTap = true;
            mIsOfferStarted = false;
		}

        /// <summary>
        /// While the offer is active, shows the remaining time as purchase time plus duration minus
        /// now; for example, purchased at 1000 with a 600 duration and now 1300 gives 300 left.
        /// When the offer stops being active after it was seen running, closes the dialog and
        /// resets the offer status, purchase time and shown flag, then restores the call booth.
        /// </summary>
        void Update()
        {
            if(mOrderDeliveryInfo != null)
            {
                if(mOrderDeliveryInfo.IsActive())
                {
                    double curretnTime = SCGameTimeManager.Instance().GetCurrentTime();
                    string timerString = SCUtilities.GetShortStringForTime((mOrderDeliveryInfo.GetPurchasedTime() + mOrderDeliveryInfo.GetActiveDuration()) - curretnTime);
                    // Skips rewriting the label on frames where the formatted string has not
                    // changed.
                    if(mTimeText.text != timerString)
                    {
                        mTimeText.text = timerString;
                    }    
                    mIsOfferStarted = true;
                }
                else if(mIsOfferStarted)
                {
                    CloseDialog();
                    SCOrderNowManager.Instance.SetOrderOfferStatus(false);
                    mOrderDeliveryInfo.SetPurchasedTime(0);

                    mOrderDeliveryInfo.SetDialogShown(false);
                    // Cleared so the closing and reset branch runs only once.
                    mIsOfferStarted = false;
                    SCUserInterfaceManager.Instance().GetGameScene().UpdateCallBooth(true);

                }
            }   
        }

		/// <summary>
		/// Wires the cancel button, applies text styles, then localized strings, and hides the
		/// character object on iPhone 4 devices.
		/// </summary>
		void Start()
		{
			mOrderCancelButton.onClick.AddListener(OrderCancelButtonTapped);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mOrderCancelText,"ord_del_discard");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText,"food_service_hdr");
			mOrderCancelText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CANCEL", "");
			mCancelOrderDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ORD_DELVRD_CANCL_DESC", "");
			mSelectRequiredQuantityDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ORD_DELVRD_SEL_REQ_QTY_DESC", "");
            mLimitedOfferText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("JOE_ORDR_DLVRD_OFFR_LTD_TIME",""));
			
			if(SCUtilities.IsDeviceIPhone4())
			{
				mCharacterObject.SetActive(false);
			}
		}
		
		
		/// <summary>
		/// Clears the fields before the base class cleans up.
		/// </summary>
		public override void OnDestroy()
		{
			mOrderedEntityId = 0;
			mTappedIndex = 0;
			mOrderedItemInfo = null;
			base.OnDestroy();
		}

		/// <summary>
		/// Reads the offer from user details and keeps it for Update and BuyItem. An active offer
		/// shows the discount holder and hides the required-quantity hint, and an inactive one does
		/// the reverse. The base setup runs last.
		/// </summary>
		public override void SetupScene()
		{
            SCUserOrderDeliveryOfferInfo orderDeliveryInfo = SCUserDetailsManager.Instance.GetOrderDeliveryOfferInfo();
            SetOrderDeliveryInfo(orderDeliveryInfo);
            if (orderDeliveryInfo.IsActive())
            {
                mDiscountHolder.SetActive(true);
                mSelectRequiredQuantityDesc.gameObject.SetActive(false);
            }
            else
            {
                mDiscountHolder.SetActive(false);
                mSelectRequiredQuantityDesc.gameObject.SetActive(true);
            }
			base.SetupScene();
		}
		
		/// <summary>
		/// Cancelling puts order-now into StoreBreak and starts the break clock now;
		/// OrderDeliveryBreakScene uses the short break time for this state. It then clears the
		/// ordered item and fetched tier info and locks the controls, and the dialog closes after
		/// 0.5 seconds, so no further tap can act in between.
		/// </summary>
		public void OrderCancelButtonTapped()
		{
			SCUserDetailsManager.Instance.SetOrderNowState((int)SCOrderNowState.StoreBreak);
			SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToTakeRest();
			SCUserInterfaceManager.Instance().GetGameScene().UpdateCallBooth(false);
			SCUserDetailsManager.Instance.SetOrderNowBreakStartTime(SCGameTimeManager.Instance().GetCurrentTime());
			
			SCUserDetailsManager.Instance.SetOrderedItem(0);
			SCOrderNowManager.Instance.RemoveOrderItemInfo();
			DisableAllControls();
			
			Invoke("CloseDialog", 0.5f);
		}

        public void SetOrderDeliveryInfo(SCUserOrderDeliveryOfferInfo inPackInfo)
        {
            mOrderDeliveryInfo = inPackInfo;
            
        }
		/// <summary>
		/// Makes the cancel button and every buy button non-interactable, so no second purchase or
		/// cancel can happen while the dialog is closing; it also swaps the cancel label material.
		/// </summary>
		public void DisableAllControls()
		{
			mOrderCancelButton.interactable = false;
			mOrderCancelText.SetTextMaterial("Materials/Recipe_name_FontMat");
			for(int i = 0; i < mOrderDeliveredCellArr.Length; i++)
			{
				mOrderDeliveredCellArr[i].mBuyButton.interactable = false;
			}
		}
		
		/// <summary>
		/// Overload given to the out-of-coins dialog as a CSelectorWithParam; it ignores the
		/// argument and retries the remembered row.
		/// </summary>
		public void BuyItem(object inObj)
		{
			BuyItem(mTappedIndex);
		}
		
		/// <summary>
		/// A negative index does nothing. Recipes are checked against pantry capacity and farm
		/// items against wooden cabinet capacity, and a purchase is allowed only if current use
		/// plus the tier count fits. For example, 18 used, a max of 20 and a tier of 3 gives 21
		/// &gt; 20, so the storage-full dialog opens for that storage. When there is room, the
		/// price, discounted if the offer is active, is compared with the coin balance.
		/// </summary>
		public void BuyItem(int inIndex)
		{
			if(inIndex >= 0)
			{
				SCOrderNowItemInfo selectedItem = mOrderedItemInfo[inIndex];
				int quantity = selectedItem.mSaleCount;
				bool canBuy = false;
				int currentUsage = 0;
				int currentMaxUsage = 0;
				
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mOrderedEntityId);
				SCGameEntityTypes entityType = gameEntity.GetEntityType();

				SCStorageSubTypes storages = SCStorageSubTypes.eSCStorageTypeNone;
				if(entityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					currentUsage = SCGameStateManager.Instance.GetAvailableRecipeCount();
					currentMaxUsage = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();
					
					int totalNeeded = currentUsage + quantity;
					
					if(totalNeeded <= currentMaxUsage)
					{
						canBuy = true;
					}
					storages = SCStorageSubTypes.eSCStorageTypePantry;

				}
				else if(entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					currentUsage = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
					currentMaxUsage = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
				
					int totalNeeded = currentUsage + quantity;
					
					if(totalNeeded <= currentMaxUsage)
					{
						canBuy = true;
					}

					storages = SCStorageSubTypes.eSCStorageTypeWoodenCabinet;
				}
				if(canBuy)
				{
					int price = selectedItem.mSalePrice;
                    if(mOrderDeliveryInfo.IsActive())
                    {
                        // The discount is taken off and the result truncated: a price of 100 at 25
                        // percent gives 75, and 33 at 10 percent gives 29.7, which becomes 29.
                        // SetupItem uses the same formula, so the shown price matches the charge.
                        price = (int)(selectedItem.mSalePrice * (1.0 - ((float)mOrderDeliveryInfo.GetDiscountPercent()/100.0)));
                    }
					int currentCoins = SCUserDetailsManager.Instance.GetCoinsCount();
					// On success the steps run in this order: credit the item, refresh storages,
					// spend coins, enter PlayerBreak with the break clock started now, clear the
					// order and send analytics. It then shows the collection effect at the tapped
					// cell, locks the controls, sends the delivery guy to rest after 1 second,
					// closes after 2 seconds and posts the price to the three spender
					// achievements.
					if(currentCoins >= price)
					{
						// Cleared because no retry is pending after a completed purchase.
						mTappedIndex = 0;
						if(entityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
						{
							SCGameStateManager.Instance.AddCookedRecipe((uint)mOrderedEntityId, selectedItem.mSaleCount);
	                        SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
						}
						else if(entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
						{
							SCGameStateManager.Instance.AddAvailableIngredient((uint)mOrderedEntityId, selectedItem.mSaleCount);
						}
						SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
						
						SCUserDetailsManager.Instance.SpendCoins(price);
						SCUserDetailsManager.Instance.SetOrderNowState((int)SCOrderNowState.PlayerBreak);
						SCUserInterfaceManager.Instance().GetGameScene().UpdateCallBooth(false);
						SCUserDetailsManager.Instance.SetOrderNowBreakStartTime(SCGameTimeManager.Instance().GetCurrentTime());
						
						SCUserDetailsManager.Instance.SetOrderedItem(0);
						SCOrderNowManager.Instance.RemoveOrderItemInfo();
                        SCEventManager.Instance.SendCoinSinksByLevelEvent(9, price);
                        SCEventManager.Instance.SendOrderNowPurchaseEvent(gameEntity.GetEntityName(), selectedItem.mSaleCount);
						// show the reward on the gameobject
						Vector3 screenPosition = mOrderDeliveredCellArr[inIndex].gameObject.transform.position;
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(gameEntity, screenPosition, quantity, false, null);
						
						DisableAllControls();
						SCTileMapScene tileMapScn = SCGameObjectManager.Instance.GetTileMapScene();
						CTimeManager.Instance().PerformSelectorOnObjectAfterDelayWithObject(new CSelector(tileMapScn.MoveDeliveryGuyToTakeRest), SCUserInterfaceManager.Instance().GetGameScene(), 1);
						Invoke("CloseDialog", 2.0f);
                        SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBigSpender_I, price);
                        SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBigSpender_II, price);
                        SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBigSpender_III, price);
                    }
					else
					{
						// Remembered so that BuyItem(object) can retry this row once the
						// out-of-coins dialog calls back.
						mTappedIndex = inIndex;
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)price, new CSelectorWithParam(BuyItem), null);
					}
				}
				else
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)storages);
				}
			}
		}
		
		/// <summary>
		/// Copies the ordered entity id from user details into mOrderedEntityId.
		/// </summary>
		public void GetOrderedItem() 
		{
			mOrderedEntityId = SCUserDetailsManager.Instance.GetOrderedItem();
		}
		
		/// <summary>
		/// Builds up to three tiers. For tier i, it uses the i-th entry from the order-now manager
		/// when that entry exists, copying it and marking up its price at or above the configured
		/// level. Otherwise it uses a random count in the tier's range times the entity's maximum
		/// sale price. Nothing is added when the entity lookup fails, which leaves the list empty.
		/// </summary>
		public void GetOrderedItemInfo()
		{
			mOrderedItemInfo.Clear();
            
			int saleCounter = 0;
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mOrderedEntityId);
			
			List<SCOrderNowItemInfo> fetchedItemsInfo = SCOrderNowManager.Instance.GetOrderItemInfoList();
			int fetchedItemsInfoCount = fetchedItemsInfo.Count;
			// Three tiers with increasing counts; Random.Range with int bounds excludes its upper
			// bound.
			for(int i = 0; i < 3; i++)
			{
				// get the sale count
				switch(i)
				{
				case 0: 
					{
						saleCounter = 1;
						int count = UnityEngine.Random.Range(0, 3); // between 1-3
						saleCounter += count;
						break;
					}
				case 1:
					{
						saleCounter = 4;
						int count = UnityEngine.Random.Range(0, 4); // between 4-7
						saleCounter += count;
						break;
					}
				case 2:
					{
						saleCounter = 8;
						int count = UnityEngine.Random.Range(0, 3); // between 8-10
						saleCounter += count;
						break;
					}
				default:
					break;
				}
				if(gameEntity != null)
				{
					SCOrderNowItemInfo itemInfo;
					itemInfo = new SCOrderNowItemInfo();
					int joePercent = SCGameVariablesConfigManager.Instance().GetJoeExtraPercentToAdd();
					int joeLimit = SCGameVariablesConfigManager.Instance().GetJoeExtraPercentLevel();
					int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
						
					if(i < fetchedItemsInfoCount) // that means we have modified info from an outside source
					{
						SCOrderNowItemInfo fetchedItemInfo = fetchedItemsInfo[i];
						itemInfo.mItemID = fetchedItemInfo.mItemID;
						itemInfo.mItemSlotId = fetchedItemInfo.mItemSlotId;
						itemInfo.mSaleCount = fetchedItemInfo.mSaleCount;
						itemInfo.mSalePrice = fetchedItemInfo.mSalePrice;
						if(currentLevel >= joeLimit)
						{
							// The markup applies only when the level is at or above joeLimit; for
							// example, a price of 200 at 10 percent becomes 200 + 20 = 220.
							// Fetched tiers keep their own count, so saleCounter goes unused for
							// them.
							itemInfo.mSalePrice += (int)(((float)joePercent/100.0f) * fetchedItemInfo.mSalePrice);
						}
						
						itemInfo.mSellerFBId = fetchedItemInfo.mSellerFBId;
						itemInfo.mSellerId = fetchedItemInfo.mSellerId;
						itemInfo.mSellerName = fetchedItemInfo.mSellerName;
					}
					else
					{
						// Example: if tier 1 rolls 6 and the entity's maximum sale price is 15,
						// the price is 6 × 15 = 90.
						itemInfo.mSaleCount = saleCounter;
						itemInfo.mSalePrice =  saleCounter*gameEntity.GetMaximumSalePrice();	
					}
					mOrderedItemInfo.Add(itemInfo);
				}
			}
		}
		
		/// <summary>
		/// Gives each cell its tier, the ordered id, BuyItem as the tap callback and its row index.
		/// </summary>
		private void FillAllItems()
		{
			for(int i = 0; i < mOrderedItemInfo.Count; i++)
			{
				mOrderDeliveredCellArr[i].SetupItem(mOrderedEntityId, mOrderedItemInfo[i], BuyItem, i);
			}
		}

	}
}
#endregion

#region Order Delivered Cell

namespace StarChef 
{
	
	/// <summary>
	/// One tier row showing the icon, count and coin price; its buy button reports the row index
	/// through the delegate set in SetupItem.
	/// </summary>
	public class OrderDeliveredSceneCell: MonoBehaviour
	{
		public Button mBuyButton;
		public Image mItem;
        public Text mCountText;
		public Text mCoinValue;
        public Text mOriginalCoinValue;
        public Text mOriginalCount;
		
		private OrderDeliverdSceneOnCellClicked mDelegate;
		private int mIndex;
		void Start()
		{
			mBuyButton.onClick.AddListener(OnCellClicked);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mCountText,"ord_del_coin", true);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mCoinValue,"ord_del_cnt", true);
		}

		/// <summary>
		/// Destroys the first child under the item image, if there is one, when the cell goes away.
		/// </summary>
		void OnDestroy()
		{
			if(mItem != null)
			{
				if(mItem.gameObject.transform.childCount > 0)
				{
					Transform childTransform = mItem.gameObject.transform.GetChild(0);
					if(childTransform != null)
					{
						GameObject.Destroy(childTransform.gameObject);;
					}
				}
			}
		}
		
		/// <summary>
		/// Stores the callback and index, then fills the icon from the recipe or ingredient image
		/// path. It reads the offer info from user details itself, not from the scene, and shows
		/// the discounted price plus the original price while the offer is active. Both count
		/// labels get an "x" prefix, as in "x4". Nothing is filled when the entity lookup fails.
		/// </summary>
		public void SetupItem(int inItemId, SCOrderNowItemInfo inItemInfo, 
			OrderDeliverdSceneOnCellClicked inDelegate, int inIndex)
		{
			mDelegate = inDelegate;
			mIndex = inIndex;
			
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemId);
			
			if(gameEntity != null)
			{
				if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					
					SCGameObjectManager.Instance.FillRecipeForElement(mItem, (int)gameEntity.GetEntityID(), SCCookStates.eSCCookStateComplete, true, null);
				}
				else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					string folderName = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
					string path = folderName + "/" + gameEntity.GetIngredientImageName();
					UIUtilities.FillImage(mItem, path, null, "gen_texture/", true);
				}
				
                SCUserOrderDeliveryOfferInfo orderDeliveryInfo = SCUserDetailsManager.Instance.GetOrderDeliveryOfferInfo();
                if (orderDeliveryInfo.IsActive())
                {
                    // Uses the same truncating discount formula as OrderDeliveredScene.BuyItem.
                    mCoinValue.text = ((int)(inItemInfo.mSalePrice * (1.0 - ((float)orderDeliveryInfo.GetDiscountPercent() / 100.0)))).ToString();
                    mOriginalCoinValue.text =  inItemInfo.mSalePrice.ToString();
                }
                else
                {
                    mCoinValue.text = inItemInfo.mSalePrice.ToString();
                }

                mOriginalCount.text = "x" + inItemInfo.mSaleCount.ToString();
				mCountText.text = "x" + inItemInfo.mSaleCount.ToString();
			}
		}
		
		/// <summary>
		/// A tap before SetupItem has set a delegate does nothing.
		/// </summary>
		public void OnCellClicked()
		{
			if(mDelegate != null)
			{
				mDelegate(mIndex);
			}
		}
		
	}
}
#endregion

namespace StarChef 
{

    /// <summary>
    /// Dialog that counts down the delivery break and sells an early end for cash; it closes itself
    /// when the break is over or when no break start time is stored.
    /// </summary>
    public class OrderDeliveryBreakScene : DialogScene
    {
        public Text mHeader;
        public Text mDescription;
        public Text mTime;
        public Text mSpeedupButtonCashText;
        public Button mSpeedupButton;
        private bool mHasTappedOnce;
        /// <summary>
        /// Allows closing by an outside tap and sets the background colour values to all zeros.
        /// </summary>
        public OrderDeliveryBreakScene() : base()
        {
            this.CanCloseDialogForOutsideTap = true;
            this.mBGColor = CGeometry.CRectMake(0.0f, 0.0f, 0.0f, 0.0f);
        }
        /// <summary>
        /// Resets the confirm-tap state each time the dialog wakes.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            mHasTappedOnce = false;
        }

        void Start()
        {
            mSpeedupButton.onClick.AddListener(OnSpeedUpBreak);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeader, "ord_deli_brk_head");
            mHeader.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ORD_DELI_BRK_HEAD", ""));
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescription, "ord_deli_brk_desc");
            mDescription.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ORD_DELI_BRK_DESC", ""));
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mTime, "ord_deli_brk_time");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mSpeedupButtonCashText, "ord_deli_brk_cash");
        }

        /// <summary>
        /// The break length depends on the order-now state: PlayerBreak uses the long break time,
        /// StoreBreak the short one, and any other state counts as 0, which ends the break at once.
        /// Example: a 600 break started at 1000, with now at 1250, leaves 350, which is shown along
        /// with its cash cost. At zero or below, the delivery guy returns, the state becomes
        /// Available and the dialog closes.
        /// </summary>
        void Update()
        {


            double breakStartTime = SCUserDetailsManager.Instance.GetOrderNowBreakStartTime();
            if (breakStartTime > 0)
            {

                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                int timeForBreak = 0;
                if (SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.PlayerBreak)
                {
                    timeForBreak = SCGameVariablesConfigManager.Instance().GetOrderNowBreakTime();
                }
                else if (SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.StoreBreak)
                {
                    timeForBreak = SCGameVariablesConfigManager.Instance().GetOrderNowShortBreakTime();
                }
                // Elapsed time is truncated to whole seconds before it is subtracted.
                int remainingTime = timeForBreak - (int)(currentTime - breakStartTime);
                

                if (remainingTime <= 0)
                {
                    SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothAfterBreak();
                    SCUserDetailsManager.Instance.SetOrderNowState((int)SCOrderNowState.Available);
                    CloseDialog();
                }
                else
                {
                    string remainingTimeString = SCUtilities.GetShortStringForTime(remainingTime);
                    mTime.text = remainingTimeString;
                    uint cost = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)remainingTime, SCTimeLinearType.eSCPurposeOrderNow);
                    mSpeedupButtonCashText.text = cost.ToString();
                }
            }
            // A stored start time of zero means no break is running, so the dialog closes.
            if (breakStartTime == 0)
            {
                CloseDialog();
            }
        }

        /// <summary>
        /// Recomputes the current cost, which is 0 once the break has run out. If the player's
        /// double-tap preference is on and the player can afford the cost, the first tap only shows
        /// a confirm hint and animation, and the second tap speeds up. In every other case
        /// SpeedUpBreak runs at once and handles a lack of cash itself.
        /// </summary>
        public void OnSpeedUpBreak()
        {
            double breakStartTime = SCUserDetailsManager.Instance.GetOrderNowBreakStartTime();
            if (breakStartTime > 0)
            {
                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                int timeForBreak = 0;
                if (SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.PlayerBreak)
                {
                    timeForBreak = SCGameVariablesConfigManager.Instance().GetOrderNowBreakTime();
                }
                else if (SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.StoreBreak)
                {
                    timeForBreak = SCGameVariablesConfigManager.Instance().GetOrderNowShortBreakTime();
                }
                int remainingTime = timeForBreak - (int)(currentTime - breakStartTime);
                uint cost = 0;
                if(remainingTime > 0)
                {
                    cost = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)remainingTime, SCTimeLinearType.eSCPurposeOrderNow);
                }
                
                if (PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer()
                    && SCUserDetailsManager.Instance.GetCashCount() >= cost)
                {
                    if (mHasTappedOnce)
                    {
                        mHasTappedOnce = false;
                        SpeedUpBreak();
                    }
                    else
                    {
                        mHasTappedOnce = true;
                        SCUtilities.ShowFlyingTextForObject(mSpeedupButton.gameObject, "TAP_TO_CONFIRM", false);
                        AnimationManager.Instance().LoadGuideAnimationForElement(mSpeedupButton.gameObject, "guide/button_resize_anim", true, null);
                    }

                }
                else
                {
                    SpeedUpBreak();
                }
            }


        }

        /// <summary>
        /// Recomputes the cost at the moment of the call instead of trusting the displayed value.
        /// If the player has enough cash, it ends the break, charges the cost, sends analytics and
        /// closes; otherwise it plays a tap sound and opens the cash store.
        /// </summary>
        public void SpeedUpBreak()
        {

            double breakStartTime = SCUserDetailsManager.Instance.GetOrderNowBreakStartTime();
            if (breakStartTime > 0)
            {
                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                int timeForBreak = 0;
                if (SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.PlayerBreak)
                {
                    timeForBreak = SCGameVariablesConfigManager.Instance().GetOrderNowBreakTime();
                }
                else if (SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.StoreBreak)
                {
                    timeForBreak = SCGameVariablesConfigManager.Instance().GetOrderNowShortBreakTime();
                }
                int remainingTime = timeForBreak - (int)(currentTime - breakStartTime);
                uint cost = 0;
                if (remainingTime > 0)
                {
                    cost = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)remainingTime, SCTimeLinearType.eSCPurposeOrderNow);
                }
                // The cash balance is compared as an unsigned value against the unsigned cost.
                uint playerCash = (uint)SCUserDetailsManager.Instance.GetCashCount();
                if (playerCash >= cost)
                {
                    SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothAfterBreak();
                    SCUserDetailsManager.Instance.SetOrderNowState((int)SCOrderNowState.Available);
                    SCUserDetailsManager.Instance.SpendCash((int)cost, true);
                    SCEventManager.Instance.SendCashSinksByLevelEvent(24, (int)cost);
                    SCEventManager.Instance.SendInstantOptionUsedEvent(7, "OrderNow_Instant", (int)cost);
                    CloseDialog();
                }
                else
                {
                    SCAudioManager.SC_PLAY_SFX("tap");
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
                }
            }

        }
    }
}

namespace StarChef 
{

    /// <summary>
    /// Dialog that sells the timed order delivery discount; outside taps cannot close it. OK buys
    /// the offer and the cancel button cancels it, each followed by a close, and the close button
    /// only closes.
    /// </summary>
    public class OrderDeliverySpecialOfferScene : DialogScene
    {
        public Button mOkButton;
        public Text mDiscountDescriptionText;
        public Text mDiscountDurationText;
        public Text mDurationText;
        public Button mCloseButton;
        public Button mCancelOfferButton;
        public Text mCostText;
        public Text mHeaderText;

        public OrderDeliverySpecialOfferScene()
            : base()
        {
        }

        public override void Awake()
        {
            base.Awake();
            CanCloseDialogForOutsideTap = false;
        }

        void Start()
        {
            mOkButton.onClick.AddListener(() =>
            {
                BuyOffer();
                CloseDialog();
            });
            mCancelOfferButton.onClick.AddListener(() =>
            {
                CancelOffer();
                CloseDialog();
            });
            mCloseButton.onClick.AddListener(() =>
            {
                CloseDialog();
            });
        }

        public override void SetupScene()
        {
            base.SetupScene();
        }

        public override void DialogShowWillStart(object inObject)
        {
            base.DialogShowWillStart(inObject);
        }

        public override void DialogShowComplete(object inObject)
        {
            base.DialogShowComplete(inObject);
        }

        /// <summary>
        /// Fills the duration, cost, discount description and header from the offer info before
        /// running the base setup; the discount percent is inserted into the localized template.
        /// </summary>
        public void SetupScene(SCUserOrderDeliveryOfferInfo orderDeliveryInfo)
        {
            string durationString = SCUtilities.GetShortStringForTime(orderDeliveryInfo.GetActiveDuration());
            mDiscountDurationText.SetText(durationString);
            mCostText.SetText(orderDeliveryInfo.GetOfferCost().ToString());
            string offerString = CLocalizationManager.Instance().GetLocalizedStringForKey("ORDER_DELI_OFFR_GET_DISC", "");
            mDiscountDescriptionText.text = CUtilities.CStringWithFormat(offerString, orderDeliveryInfo.GetDiscountPercent());
            mDurationText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ORDER_DELI_OFFR_DURATION", ""));
            mHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ORDR_DELI_OFFR_HEADER", ""));
            base.SetupScene();
        }

        /// <summary>
        /// Clears the offer status and both the purchase and activation times, marks the dialog as
        /// shown and restores the call booth.
        /// </summary>
        public void CancelOffer()
        {
            SCOrderNowManager.Instance.SetOrderOfferStatus(false);
            SCUserOrderDeliveryOfferInfo orderDeliveryInfo = SCUserDetailsManager.Instance.GetOrderDeliveryOfferInfo();
            orderDeliveryInfo.SetPurchasedTime(0);
            orderDeliveryInfo.SetOfferActivatedTime(0);
            orderDeliveryInfo.SetDialogShown(true);
            SCUserInterfaceManager.Instance().GetGameScene().UpdateCallBooth(true);

        }

        /// <summary>
        /// Marks the offer dialog as shown and sets the purchase time to now, which is the time
        /// OrderDeliveredScene.Update counts down from. It then sends the event, plays the sound
        /// and spends the offer cost in cash. The special-object view is opened for the first call
        /// booth object, so at least one must exist.
        /// </summary>
        public void BuyOffer()
        {

            SCUserOrderDeliveryOfferInfo orderDeliveryInfo = SCUserDetailsManager.Instance.GetOrderDeliveryOfferInfo();
            orderDeliveryInfo.SetDialogShown(true);
            orderDeliveryInfo.SetPurchasedTime(SCGameTimeManager.Instance().GetCurrentTime());
            SCEventManager.Instance.SendOrderDeliverySpecialOfferEvent((int)orderDeliveryInfo.GetOfferCost());

            SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");

            SCUserDetailsManager.Instance.SpendCash((int)orderDeliveryInfo.GetOfferCost(), true);

            //update Joe
            List<SCGameObject> joes = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCDefaults.SC_CALL_BOOTH_ENTITY_ID);
            SCUserInterfaceManager.Instance().ShowSpecialObjectOfType(joes[0].GetGameEntityRef().GetEntitySubType(), joes[0].GetObjectID());

        }
    }

    #region Order Now List Item
    /// <summary>
    /// List entry for an order-now item. The tap listener is added in Awake and removed in
    /// OnDestroy, so the pair stays balanced over the entry's lifetime.
    /// </summary>
    public class OrderNowListItem : ListItem
    {
        public Image mItemImage;
        public Button mBg;
        private int mItemId;
        public Text mItemNameText;

        public int ItemId
        {
            get { return mItemId; }
            set { mItemId = value; }
        }

        void Awake()
        {
            mBg.onClick.AddListener(OnItemTapped);
        }

        void OnDestroy()
        {
            mBg.onClick.RemoveListener(OnItemTapped);
        }

        /// <summary>
        /// Stores the row index in the inherited mItemIndex and styles the name label.
        /// </summary>
        public void Setup(int inIndex)
        {
            mItemIndex = inIndex;

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mItemNameText, "order_now_list_item_name");
        }


        /// <summary>
        /// Shows the entity's localized name; when the id has no entity, it hides the name, image
        /// and background instead. Nothing here shows them again.
        /// </summary>
        public void UpdateItem()
        {
            SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mItemId);
            if (gameEntity != null)
            {
                mItemNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName(), "");
            }

            if (gameEntity == null)
            {
                // need to hide this item
                mItemNameText.gameObject.SetActive(false);
                mItemImage.gameObject.SetActive(false);
                mBg.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Writes the flag only when it differs from the current value.
        /// </summary>
        public void SetButtonInteractable(bool inState)
        {
            if (mBg.interactable != inState)
            {
                mBg.interactable = inState;
            }
        }
    }
    #endregion

    #region Store List Item
    /// <summary>
    /// Storage list entry that shows an item's available count and forwards every pointer event to
    /// its delegate; an index of -1 means none has been assigned.
    /// </summary>
    public class StoreListItem : SelectableView, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IPointerExitHandler
    {
        private int m_ItemId;
        private int m_ItemCount;
        private int m_ItemIndex = -1;

        public Image m_Icon;
        public Button m_Bg;
        public Text m_CountText;
        public int ItemId
        {
            get { return m_ItemId; }
            set { m_ItemId = value; }
        }

        public int ItemCount
        {
            get { return m_ItemCount; }
            set { m_ItemCount = value; }
        }

        public int ItemIndex
        {
            get { return m_ItemIndex; }
            set { m_ItemIndex = value; }
        }

        public void Setup()
        {
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_CountText, "wood_cab_item_count");
        }

        /// <summary>
        /// Refreshes the count from game state and formats it with group separators, so 1234 shows
        /// as "1,234" in cultures that use commas. A bounce plays only when a previously positive
        /// count changed. The entry hides when the entity is missing or the count is zero or less.
        /// </summary>
        public void UpdateItem()
        {
            SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)m_ItemId);
            if (gameEntity != null)
            {
                int lastCount = m_ItemCount;

                m_ItemCount = SCGameStateManager.Instance.GetAvailableCount((uint)m_ItemId);
                // Zero or negative counts are shown as "0".
                m_CountText.text = m_ItemCount > 0 ? string.Format("{0:n0}", m_ItemCount) : "0";

                if (lastCount > 0 && lastCount != m_ItemCount)
                {
                    AnimationManager.Instance().LoadGuideAnimationForElement(m_CountText.gameObject, "guide/attribute_bounce");
                }
            }

            if (gameEntity == null || m_ItemCount <= 0)
            {
                // need to hide this item
                m_CountText.gameObject.SetActive(false);
                m_Icon.gameObject.SetActive(false);
                m_Bg.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The pointer handlers pass this entry's game object and the event kind to the delegate;
        /// with no delegate they do nothing.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (mDelegate != null)
            {
                mDelegate.SelectedObject(gameObject, ItemPointerType.eItemPointerTypeDown);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (mDelegate != null)
            {
                mDelegate.SelectedObject(gameObject, ItemPointerType.eItemPointerTypeUp);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (mDelegate != null)
            {
                mDelegate.SelectedObject(gameObject, ItemPointerType.eItemPointerTypeClick);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (mDelegate != null)
            {
                mDelegate.SelectedObject(gameObject, ItemPointerType.eItemPointerTypeExit);
            }
        }

    }
    #endregion
}
