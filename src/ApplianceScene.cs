/*
 * Runs the appliance shop dialog: it lists purchasable appliances in a cover flow and shows the
 * selected one's name, description, owned/max count, price and any sale, and a buy tap asks for
 * the appliance to be added. SetupScene filters the appliances and sorts them by unlock level,
 * restores the last selected index, builds cover-flow items whose images load on a staggered
 * delay, and applies text styling. DialogShowComplete then picks the starting item and slides the
 * carousel to it. Each selection goes through UpdateScene, which runs UpdateDescription and then
 * UpdateControls, so the second one decides the final button states. Every index field is a
 * position in the filtered, sorted list, and the selected index is saved on close and read back on
 * the next setup.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;
using System;
using UnityEngine.AI;
using UnityEngine.UI;
namespace StarChef
{

	//*****************************************************************************
	//*****************************************************************************
	public partial class ApplianceScene : DialogScene,CCoverFlowDelegate
    {
        public GameObject mSceneContainer;
        public GameObject mSceneTop;
        public GameObject mSceneBottom;

        public GameObject mCloseButton;
        public GameObject mBuyButton;
        public GameObject mBoughtButton;

        public GameObject mLock;

        public UnityEngine.UI.Text mNameText;
        public UnityEngine.UI.Text mDescriptionText;
        public UnityEngine.UI.Text mUnlockText;

        public GameObject mCoinHold;
        public UnityEngine.UI.Text mCoinText;
        public UnityEngine.UI.Text mCountText;
        public UnityEngine.UI.Text mBuyButtonText;
        public UnityEngine.UI.Text mStoreHeaderText;

        public GameObject mSceneTapArea;

        public GameObject mSceneTopDiscPanl;
        public UnityEngine.UI.Text mSceneTopDiscPercText;
        public UnityEngine.UI.Text mSceneTopDiscOffText;

        public GameObject mSaleTimeUI;
        public GameObject mSaleTimeUIBg;
        public UnityEngine.UI.Text mSaleTimeUITitTxt;
        public UnityEngine.UI.Text mSaleTimeUIRimTxt;
        public UnityEngine.UI.Text mSaleTimeUITimTxt;
        public GameObject mSaleTimeSparkle1;
        public GameObject mSaleTimeSparkle2;

        public GameObject mOfferSaleUI;
        public GameObject mOfferSaleUIBuy;
        public GameObject mOfferSaleUICash;
        public GameObject mOfferSaleUICoin;
        public UnityEngine.UI.Text mOfferSaleUIOriValText;
        public GameObject mOfferSaleUIStrike;
        public UnityEngine.UI.Text mOfferSaleUIOffValText;
        public GameObject mOfferSaleUIOffCash;
        public GameObject mOfferSaleUIOffCoin;

        public CoverFlowElement mCoverFlowElement;
        public GameObject mCoverFlowItemGORef;

        public UnityEngine.UI.Image mCoinIcon;
        public UnityEngine.UI.Text mMaxText;
        public UnityEngine.UI.Text mBoughtBtnText;

        public GameObject mMaxLimitGO;

	    /// <summary>
	    /// Appliances shown in the carousel, after filtering and sorting. mSelectedItemIndex,
	    /// mNewItemIndex, mOfferItemIndex and mPanToItemIndex are all positions in this list, so
	    /// they only mean something once SortCoverFlowItems has run.
	    /// </summary>
	    private List<SCGameEntity> mCoverFlowItems;

        /// <summary>
        /// Size of each cover-flow element. SetupScene sets it per device, and
        /// GetElementsForEntities uses it to size the items and place the NEW label.
        /// </summary>
        private CSize mElementSize;
        private int mSelectedItemIndex;
        /// <summary>
        /// Index of the first newly unlocked appliance, or -1 when none has been found yet.
        /// GetElementsForEntities fills it in and DialogShowComplete reads it.
        /// </summary>
        private int mNewItemIndex;
        private int mSparkleIndex;
        /// <summary>
        /// Index of the first appliance with an active offer. SelectOfferIndex fills it in, and it
        /// keeps its earlier value (0 at first) when no item has an offer.
        /// </summary>
        private int mOfferItemIndex;
        /// <summary>
        /// Index to pan to for an appliance id passed to SetApplianceEntityId. It stays 0 unless
        /// that id is found.
        /// </summary>
        private int mPanToItemIndex;

        private float mInitialPlaceForBottomElement;
        private float mInitialPlaceForTopElement;
        private bool mIsInitaized = false;


        //*****************************************************************************
        //*****************************************************************************
        private void Initalize()
        {
            // The guard means these defaults are set only once per instance, so a second
            // SetupScene call does not reset mNewItemIndex or the recorded bottom position.
            if (mIsInitaized == false)
            {
                mElementSize = CGeometry.CSizeMake(0f, 0f);
                mSelectedItemIndex = 0;
                mNewItemIndex = -1;
                mSparkleIndex = 0;
                mPanToItemIndex = 0;
                CanCloseDialogForOutsideTap = true;
                // Records the bottom panel's starting local Y before any movement changes it.
                mInitialPlaceForBottomElement = mSceneBottom.transform.localPosition.y;

                mIsInitaized = true;
            }
        }


        
        //*****************************************************************************
        //*****************************************************************************
        public override void Awake()
        {
            // While the shop is open, the main UI buttons are hidden, and so is the top menu on
            // devices other than iPad. OnDestroy reverses both with the same device check.
            base.Awake();

            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true);
                if (!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
                }
            }
        }


        //*****************************************************************************
        //*****************************************************************************
        public override void OnDestroy()
        {

            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
                if (!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
                }
            }

	        // Detaches this scene as the cover-flow delegate before teardown, so no further
	        // selection or touch callbacks are directed at it.
	        mCoverFlowElement.SetDelegate(null);

            SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdAppliance);

            base.OnDestroy();
        }


        //*****************************************************************************
        //*****************************************************************************
        ~ApplianceScene()
        {
            SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdAppliance);
        }

        //*****************************************************************************
        //*****************************************************************************
        public override void SetupScene()
        {
            base.SetupScene();
            // Must come before LoadPreviousState, so the restored index overwrites the default 0
            // and is not reset afterwards.
            Initalize();  

            // The restored selection is read before GetElementsForEntities runs, because that
            // method staggers image loads by distance from the selected index.
            LoadPreviousState();

            Button buyButton = mBuyButton.GetComponent<Button>();
            // Listeners are cleared before being added, so running SetupScene again does not stack
            // duplicate buy or close handlers.
            buyButton.onClick.RemoveAllListeners();
            buyButton.onClick.AddListener(delegate() { BuyButtonTapped(); });

            Button exitButton = mCloseButton.GetComponent<Button>();
            exitButton.onClick.RemoveAllListeners();
            exitButton.onClick.AddListener(delegate () { CloseDialog(); });

            // The offer panel's own buy button goes to the same BuyButtonTapped handler. It stands
            // in for the normal buy button, which UpdateControls hides when the selected appliance
            // has an offer.
            Button storeButton = mOfferSaleUIBuy.GetComponent<Button>();
            storeButton.onClick.RemoveAllListeners();
            storeButton.onClick.AddListener(delegate {
                BuyButtonTapped();
            });
            //Store header text
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mStoreHeaderText, "store_header_text", false, false, false);
            if (mStoreHeaderText != null)
            {
                mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_APPLIANCE_HDR"));
            }

            //Offer UI Setup
            if (mSaleTimeUI != null)
            {
                // The sparkle chain starts only when an appliance offer exists. Otherwise the sale
                // timer panel is hidden, which also keeps UpdateSparkleAnimation from doing
                // anything.
                if (SCSalesManager.Instance.HasAnyOffersForAppliances())
                {
                    UpdateSparkleAnimation(null);
                }
                else
                {
                    mSaleTimeUI.SetActive(false);
                }
                if (!SCUtilities.IsDeviceIPad())
                {
                    SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUITitTxt, "app_scene_sal_ui_tit_iphn", false, false, false);
                }
                else
                {
                    SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUITitTxt, "app_scene_sal_ui_tit", false, false, false);
                }
                

                if(!SCUtilities.IsDeviceIPad())
                {
                    SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUITimTxt, "app_scene_sal_ui_tim_iphn", false, false, false);
                }
                else
                {
                    SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUITimTxt, "app_scene_sal_ui_tim", false, false, false);
                }
                if (mSaleTimeUIRimTxt != null)
                {
                    SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUIRimTxt, "app_scene_sal_ui_rim", false, false, false);
                }
            }

            //Titles and heading fonts
            if (mSceneTop != null)
            {
                //Appliance name text
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mNameText, "app_scene_name", false, false, false);
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mCountText, "app_scene_count", true, false, false);
                //Sales tag texts in corner.
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneTopDiscPercText, "app_scene_per", true, false, false);
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mSceneTopDiscOffText, "app_scene_off", true, false, false);

                mLock.SetActive(false);

                // Fetches the appliance entities. The list is filtered and sorted before any index
                // is computed or any cover-flow element is built from it.
                mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1);
                SortCoverFlowItems();
                mCoverFlowElement.Initialize();
                mCoverFlowElement.SetDelegate(this);
                CRect frame = mCoverFlowElement.GetFrame();

                CoverFlowInfo cfInfo;
                // Carousel layout per device. iPad uses elements 300 wide with a gap of 225 and a
                // scale of 2.2. Other devices use elements 210 wide with a gap of 125 and a scale
                // of 1.9. Both show one element at each end.
                if(SCUtilities.IsDeviceIPad())
                {
                    mElementSize = CGeometry.CSizeMake(300f, frame.size.height);
                    cfInfo.numberOfElements=mCoverFlowItems.Count;
                    cfInfo.gapBetweenElement=225;
                    cfInfo.visibleCountOfElementInOneEnd=1;
                    cfInfo.elementSize=mElementSize;
                    cfInfo.elementScaleValue = 2.2f;
                    cfInfo.elementYDisplacementValue = -50f;
                }
                else
                {
                    // On phones the frame height is taken as an absolute value, so the element
                    // size is never negative.
                    mElementSize = CGeometry.CSizeMake(210f, System.Math.Abs(frame.size.height));
                    cfInfo.numberOfElements=mCoverFlowItems.Count;
                    cfInfo.gapBetweenElement=125;
                    cfInfo.visibleCountOfElementInOneEnd=1;
                    cfInfo.elementSize=mElementSize;
                    cfInfo.elementScaleValue = 1.9f;
                    cfInfo.elementYDisplacementValue = -40f;
                }


                // Builds the items after mElementSize is set, because each item's frame and NEW
                // label position come from it.
                List<CoverFlowItem> coverFlowItems = GetElementsForEntities();
            
                // Runs on the filtered, sorted list, so the offer index lines up with the carousel
                // items.
                SelectOfferIndex();

                // The carousel is created while inactive and is only activated in
                // DialogShowComplete, once the dialog has finished showing.
                mCoverFlowElement.gameObject.SetActive(false);
                mCoverFlowElement.InitializeAndCreateCoverFlowElements(cfInfo, coverFlowItems);
            }

            if (mSceneBottom != null)
            {
                //Coin text
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mCoinText, "app_scene_coins", false, false, false);
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "app_scene_buy", false, false, false);
                //Description
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "app_scene_desc", false, false, false);
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mUnlockText, "app_scene_desc", false, false, false);

                //Offer UI coin text
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mOfferSaleUIOriValText, "app_scene_ori_coin", true, false, false);
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mOfferSaleUIOffValText, "app_scene_off_coin", true, false, false);

                // Only coin prices are shown in the offer panel, so its cash variants are switched
                // off.
                mOfferSaleUICash.SetActive(false);
                mOfferSaleUIOffCash.SetActive(false);
                
            }

            mBoughtBtnText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("APPLIANCE_BOUGHT"));
            // This runs after the earlier "app_scene_coins" styling of mCoinText in the bottom
            // block, so this configuration is the one that applies last.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mCoinText, "tbl_scene_max", false, false, false);
            mMaxText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("MAX:"));

            // Fills in the description and controls for the restored selection before the dialog
            // finishes showing.
            UpdateScene();

            SCAdManager.Instance.LoadBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdAppliance);
            SCAdManager.Instance.ShowBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdAppliance);
        }

        //*****************************************************************************
        //*****************************************************************************
        public override void DialogShowComplete(object inObject)
        {
            base.DialogShowComplete(inObject);
            mCoverFlowElement.gameObject.SetActive(true);

            // Starting item, in priority order: the first offered appliance, then the first newly
            // unlocked one, then the pan-to target. An index of 0 counts as unset at each step, so
            // when all three are 0 or out of range, the restored selection is kept.
            if (mCoverFlowItems.Count > mOfferItemIndex && mOfferItemIndex > 0)
            {
                mSelectedItemIndex = mOfferItemIndex;
                UpdateScene();
            }
            else if (mCoverFlowItems.Count > mNewItemIndex && mNewItemIndex > 0)
            {
                mSelectedItemIndex = mNewItemIndex;
                UpdateScene();            
            }else if(mCoverFlowItems.Count > mPanToItemIndex && mPanToItemIndex > 0)
            {
                mSelectedItemIndex = mPanToItemIndex;
                UpdateScene();
            }
            // Slides the carousel to whichever index was chosen above.
            ShowCoverflowAnimation();
            ShowSubBgAnimation(1);

            if(!SCUtilities.IsDeviceIPad())
            {
                // On phones, tile-map rendering is switched off while the shop is shown.
                SCGameObjectManager.Instance.GetTileMapScene().CanRender(false, true);
            }
        }


    /// <summary>
    /// Returns true, so the appliance is removed from the list, only when its coin price, cash
    /// price, chef hats and goodies are all zero. An appliance that needs any one of these stays.
    /// </summary>
    public bool SCAppliancesSceneFilter(SCGameEntity entity1)
    {
        bool removeItem = false;

        if (entity1.GetPriceCoins() == 0 &&
        entity1.GetPriceCash() == 0  &&
        entity1.GetChefHatsRequired() == 0  &&
        entity1.GetGoodiesRequired() == 0
        ) 
        {
            removeItem = true;
        }

        return removeItem;
    }
    public void SortCoverFlowItems()
    {
        // RemoveAll calls the filter on each appliance, and Sort then orders the rest by unlock
        // level.
        if(mCoverFlowItems.Count > 0)
        {
            mCoverFlowItems.RemoveAll(SCAppliancesSceneFilter);
            mCoverFlowItems.Sort(SCAppliancesSceneSort);
        }
    }

    private int SCAppliancesSceneSort(SCGameEntity entity1, SCGameEntity entity2)
    {
        // Ascending by unlock level. List.Sort is not stable, so appliances with the same unlock
        // level can appear in any order among themselves.
        return entity1.GetUnlockLevel().CompareTo(entity2.GetUnlockLevel());
      
    }


        //*****************************************************************************
        //*****************************************************************************
        public void Update()
        {
            if (mSaleTimeUI != null)
            {
                double timeLeft = 0;
                // Remaining sale time is the offer start time plus the sale duration for the
                // player's segment, minus the current game time. For example, a start at 1000, a
                // duration of 3600 and a current time of 4000 give 600 seconds left.
                timeLeft = (SCUserDetailsManager.Instance.GetApplianceOfferStartTime() + SCSaleInfoConfigManager.Instance.GetApplDuraForSegment(SCGameConfigManager.Instance().GetInAppSegGroupId())) - SCGameTimeManager.Instance().GetCurrentTime();
                string timeString = SCUtilities.GetShortStringForTime(timeLeft);
                // Below one second the sale is treated as over: the scene is redrawn, so offer
                // prices are dropped for any appliance whose offer has ended, and the timer panel
                // is hidden.
                if (timeLeft < 1)
                {
                    UpdateScene();
                    mSaleTimeUI.SetActive(false);
                }

                // The label is written only when the formatted string differs, so most frames
                // leave the text alone.
                if (!mSaleTimeUITimTxt.text.Equals(timeString, System.StringComparison.Ordinal))
                {
                    mSaleTimeUITimTxt.text = timeString;
	            }

            }
        }

        //*****************************************************************************
        //*****************************************************************************
        public void UpdateSparkleAnimation(object inObject)
        {
            // Stops the chain once the sale panel is inactive or missing, because nothing else
            // calls this method again.
            if (mSaleTimeUI != null && mSaleTimeUI.activeSelf)
            {
                // Alternates between 0 and 1. The index starts at 0, so the first call animates
                // sparkle 2, the next one sparkle 1, and so on.
                mSparkleIndex = (mSparkleIndex + 1) % 2;
                GameObject sparkleToUpdate = null;
                if (mSparkleIndex == 0)
                {
                    sparkleToUpdate = mSaleTimeSparkle1;
                }
                else
                {
                    sparkleToUpdate = mSaleTimeSparkle2;
                }
                if (sparkleToUpdate != null)
                {
                    // Passes this method back as the callback argument, so the sparkles keep
                    // alternating for as long as the sale panel stays active.
                    AnimationManager.Instance().LoadAnimationForElement(sparkleToUpdate, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkleAnimation);
                }
            }
        }

        //*****************************************************************************
        //*****************************************************************************
        public void SaveCurrentState()
        {
            // The save slot is keyed by this type's name, the same key LoadPreviousState reads.
            var saveState = SCUserInterfaceManager.Instance().GetSaveState(typeof(ApplianceScene).ToString());
            if (saveState == null)
            {
                // When no slot exists yet, a new dictionary is created and registered under that
                // key before the index is written.
                saveState = new Dictionary<string, object>();

                SCUserInterfaceManager.Instance().SaveState(typeof(ApplianceScene).ToString(), saveState);
            }

            // The key comes from the field's own name, so saving and loading agree as long as both
            // use the same member expression.
            string keyForSelectedItemIndex = CUtilities.GetMemberName(() => mSelectedItemIndex);
            if (saveState.ContainsKey(keyForSelectedItemIndex))
            {
                saveState[keyForSelectedItemIndex] = mSelectedItemIndex;
            }
            else
            {
                saveState.Add(keyForSelectedItemIndex, mSelectedItemIndex);
            }
        }

        //*****************************************************************************
        //*****************************************************************************
        public void LoadPreviousState()
        {

            var saveState = SCUserInterfaceManager.Instance().GetSaveState(typeof(ApplianceScene).ToString());
            if (saveState != null)
            {
                // Stored values are objects, so the index is converted back to an int. The
                // restored value can be any index that was valid in the previous session's list.
                mSelectedItemIndex = System.Convert.ToInt32(saveState[CUtilities.GetMemberName(() => mSelectedItemIndex)]);
            }

        }

        public void SelectOfferIndex()
        {
            // Stops at the first appliance that has an offer, which keeps the lowest-unlock-level
            // offer, since the list is sorted.
            for (int i = 0; i < mCoverFlowItems.Count; i++)
            {
                SCGameEntity entity = mCoverFlowItems[i];
                if (SCSalesManager.Instance.HasAnyOffersForApplianceWithId((int)entity.GetEntityID()))
                {
                    mOfferItemIndex = i;
                    break;
                }
            }

        }

        /// <summary>
        /// Must be called after SetupScene has built mCoverFlowItems, and before DialogShowComplete
        /// reads mPanToItemIndex. Ids of 0 or less, and ids not in the list, leave the target
        /// unchanged.
        /// </summary>
        public void SetApplianceEntityId(int inApplianceEntityId)
        {
            if (inApplianceEntityId > 0)
            {
                for (int i = 0; i < mCoverFlowItems.Count; i++)
                {
                    SCGameEntity entity = mCoverFlowItems[i];
                    if (entity.GetEntityID() == inApplianceEntityId)
                    {
                        mPanToItemIndex = i;
                        break;
                    }
                }
            }
        }
        //*****************************************************************************
        //*****************************************************************************
        public List<CoverFlowItem> GetElementsForEntities()
        {
            // Builds one cover-flow item per appliance, in list order, so item i matches
            // mCoverFlowItems[i].
            List<CoverFlowItem> coverFlowItems = new List<CoverFlowItem>();

            for (int i = 0; i < mCoverFlowItems.Count; i++)
            {
                SCGameEntity entity = mCoverFlowItems[i];

                GameObject coverFlowGO = UnityEngine.Object.Instantiate(mCoverFlowItemGORef);
                CoverFlowItem coverItem = coverFlowGO.GetComponent<CoverFlowItem>();
                coverItem.SetFrame(CGeometry.CRectMake(0f, 0f, mElementSize.width, mElementSize.height));
                coverItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
          
                // Load order depends on the distance from the selected item. When the selection is
                // 0, the distance is just the index itself.
                int itemLoadDisSel = i;
                if (mSelectedItemIndex > 0)
                {
                    itemLoadDisSel = System.Math.Abs(i - mSelectedItemIndex); //Take the distance between both the items
                }
                float itemLoadTime = DialogScene.SC_ITEM_LOAD_OFFSET_DELAY * itemLoadDisSel;
                // Items within two positions of the selection load at once. Farther items wait the
                // per-step offset times the distance, plus a start delay and a skip delay. For
                // example, a distance of 5 waits 5 offsets plus both extra delays.
                if (itemLoadDisSel < 3)
                {
                    itemLoadTime = 0.0f;
                }
                else
                {
                    itemLoadTime += DialogScene.SC_ITEM_LOAD_START_DELAY + DialogScene.SC_ITEM_LOAD_OFFSET_DELAY_SKIP;
                }

                // The timer is tied to the item's GameObject. The delegate captures entity and
                // coverItem, which are declared inside the loop, so each timer loads its own
                // appliance's image.
                LeanTween.delayedCall(coverFlowGO, itemLoadTime, delegate () {
                    LoadEntityImageToElement(entity, coverItem.mItemImage, false);
                });

                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                {
                    // Only the first newly unlocked appliance becomes mNewItemIndex, but every new
                    // one gets a NEW label.
                    if (mNewItemIndex < 0)
                    {
                        mNewItemIndex = i;
                    }


                    CSize newIconSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);
                    float sizeFactorWidth = 0.7f;
                    float sizeFactorHeight = 0.5f;
                    if (SCUtilities.IsDeviceIPad())
                    {
                        sizeFactorWidth = 0.4f;
                    }

                    // Places the NEW label up and to the right of the element's origin: x is half
                    // the element width minus the icon width times 0.7 (0.4 on iPad), and y is
                    // half the height minus half the icon height. For example, with a 210-wide
                    // element and a 60-wide icon on a phone, x is 105 - 42 = 63.
                    UIUtilities.AddLocalizedText("NEW", coverFlowGO.transform, CGeometry.CRectMake(mElementSize.width * 0.5f - newIconSize.width * sizeFactorWidth, mElementSize.height * 0.5f - newIconSize.height * sizeFactorHeight, newIconSize.width, newIconSize.height));
                }

                coverFlowItems.Add(coverFlowGO.GetComponent<CoverFlowItem>());

            }
            return coverFlowItems;

        }

        //*****************************************************************************
        //*****************************************************************************
        public void UpdateScene()
        {
            // Description runs first and Controls second, so UpdateControls has the final say on
            // the buy and bought button states.
            UpdateDescription();
            UpdateControls();
        }
        public void UpdateDescription()
        {
            if (mCoverFlowItems.Count > 0)
            {
                // Reads the entry at the selected index directly, with no range check, so the
                // index must be valid for the current list.
                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
                SCGameEntityTypes entityType = entity.GetEntityType();
                uint currentLevel = 0;
                currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();

                uint unlockLevel = (uint)entity.GetUnlockLevel();
                uint subType = entity.GetEntitySubType();
                int maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(entityType, (int)subType, (int)currentLevel);
                int objectCountOfEntity = 0;
                // Locked appliances show the unlock-level message and the lock icon in place of
                // the description, and their owned count stays 0.
                if (unlockLevel > currentLevel)
                {
                    string lockStr = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
                    mUnlockText.text = CUtilities.CStringWithFormat(lockStr, unlockLevel);
                    mLock.SetActive(true);
                    mDescriptionText.gameObject.SetActive(false);
                }
                else
                {
                    mDescriptionText.gameObject.SetActive(true);
                    mDescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetDescription());
                    // The owned count is only looked up for unlocked appliances.
                    currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();

                    objectCountOfEntity = SCGameObjectManager.Instance.GetObjectCountOfEntity(entity);

                    mLock.SetActive(false);
                }

                // Shows owned over allowed for the current level, for example "2/5".
                mCountText.text = CUtilities.CStringWithFormat("%d/%d", objectCountOfEntity, maxQuantity);

                mNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName());

                mBuyButtonText.text = string.Format("{0:n0}", entity.GetPriceCoins());
                if (SCSalesManager.Instance.HasAnyOffersForApplianceWithId((int)entity.GetEntityID()))
                {
                    mOfferSaleUI.SetActive(true);
                    mMaxLimitGO.SetActive(false);

                    mOfferSaleUIOriValText.text = string.Format("{0:n0}", entity.GetPriceCoins());

                    int offerCoinPercent = SCSalesManager.Instance.GetOfferPercentForApplianceWithId((int)entity.GetEntityID());
                    // Sale price uses integer math, which truncates. For example, a price of 999
                    // at 25% off gives (75 * 999) / 100 = 749.
                    int offerCoins = ((100 - offerCoinPercent) * entity.GetPriceCoins()) / 100;
                    mOfferSaleUIOffValText.text = string.Format("{0:n0}", offerCoins);

                    // With an offer, the offer panel replaces the normal buy controls: the buy
                    // button is hidden, the coin icon turns gray and the coin text is hidden.
                    ShowNormalBuyControl(false);

                    mSceneTopDiscPanl.SetActive(true);
                    mSceneTopDiscPercText.gameObject.SetActive(true);
                    mSceneTopDiscOffText.gameObject.SetActive(true);
                    mSceneTopDiscPercText.text = string.Format("{0}%", offerCoinPercent);


                }
                else
                {
                    mOfferSaleUI.SetActive(false);
                    mMaxLimitGO.SetActive(true);

                    // With no offer, the normal buy controls and the max-limit display come back,
                    // and the discount tag is hidden.
                    ShowNormalBuyControl(true);

                    mSceneTopDiscPanl.SetActive(false);
                    mSceneTopDiscPercText.gameObject.SetActive(false);
                    mSceneTopDiscOffText.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The shop's backdrop slides in (1) or out (-1); nothing is drawn, so it has no effect here.
        /// </summary>
        public void ShowSubBgAnimation(int inMoveDirection)
        {
        }

        public void ShowNormalBuyControl(bool inState)
        {

            // Does nothing when the selection is outside the list, including when the list is
            // empty.
            if (0 <= mSelectedItemIndex && mSelectedItemIndex < mCoverFlowItems.Count)
            {
                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
                uint currentLevel = 0;

                currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();

                SCGameEntityTypes entityType = entity.GetEntityType();
                uint subType = entity.GetEntitySubType();

                int maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(entityType, (int)subType, (int)currentLevel);
                int objectCountOfEntity = 0;
                objectCountOfEntity = SCGameObjectManager.Instance.GetObjectCountOfEntity(entity);

                // Counts as bought once the owned count reaches the level's maximum, but only
                // while SCUserInterfaceManager.ShouldCheck is true.
                bool showBoughtUI = (objectCountOfEntity >= maxQuantity && SCUserInterfaceManager.ShouldCheck == true);

                mBuyButton.SetActive(inState);
                if(inState)
                {
                    // A null material puts back the icon's default rendering, undoing the gray
                    // scale.
                    mCoinIcon.material = null;
                }
                else
                {
                    mCoinIcon.SetGrayScale();
                }

                // The coin text shows only when the normal controls are on and the appliance is
                // not at its limit.
                mCoinText.gameObject.SetActive(inState && !showBoughtUI);
            }
        }

            public void UpdateControls()
        {
            if (mCoverFlowItems.Count > 0)
            {

                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];

            uint currentLevel = 0;
                currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
            SCGameEntityTypes entityType = entity.GetEntityType();
            uint subType = entity.GetEntitySubType();

            int maxQuantity = 0;

            maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(entityType, (int)subType, (int)currentLevel);
            int objectCountOfEntity = 0;

            objectCountOfEntity = SCGameObjectManager.Instance.GetObjectCountOfEntity(entity);
                // First case: at the limit, so the bought button replaces the buy button. This
                // overrides whatever ShowNormalBuyControl set just before.
                if (objectCountOfEntity >= maxQuantity && SCUserInterfaceManager.ShouldCheck == true)
            {
                mBoughtButton.SetActive(true);
                mBuyButton.SetActive(false);

            }
            else
            {
                // Second case: still locked. The buy button stays visible unless an offer panel is
                // showing, but it cannot be pressed and its icon and text look disabled.
                if (entity.GetUnlockLevel() > currentLevel && SCUserInterfaceManager.ShouldCheck == true)
                {
                        mBuyButton.SetActive(!SCSalesManager.Instance.HasAnyOffersForApplianceWithId((int)entity.GetEntityID()));
                        mBoughtButton.SetActive(false);
                        mBuyButton.GetComponent<Button>().interactable = false;
                        mCoinIcon.SetGrayScale();
                        mBuyButtonText.text = string.Format("{0:n0}", entity.GetPriceCoins());
                        mBuyButtonText.SetButtonTextEnable(false);
                }
                else
                {
                        // Third case: available. The button can be pressed, and it is still hidden
                        // when the offer panel's own buy button is showing.
                        mBuyButton.SetActive(!SCSalesManager.Instance.HasAnyOffersForApplianceWithId((int)entity.GetEntityID()));
                        mBoughtButton.SetActive(false);
                        mBuyButton.GetComponent<Button>().interactable = true;
                        mCoinIcon.material = null;
                        SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "app_scene_buy", true, false, false);
                        
                        mBuyButtonText.text = string.Format("{0:n0}", entity.GetPriceCoins());
                        mBuyButtonText.SetButtonTextEnable(true);
                    }
            }

            }    
        }

        /// <summary>
        /// Re-evaluates only the lock state of the buy button: whether it can be pressed, the
        /// icon's gray scale, and the text color and price. Which buttons are visible is left
        /// unchanged.
        /// </summary>
        public void RefreshApplianceScene()
        {
            if (mCoverFlowItems.Count > 0)
            {
                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];


                uint currentLevel = 0;
                currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();

                if (entity.GetUnlockLevel() > currentLevel && SCUserInterfaceManager.ShouldCheck == true)
                {
                    mBuyButton.GetComponent<Button>().interactable = false;
                    mCoinIcon.SetGrayScale();
                    mBuyButtonText.color = UIUtilities.ConvertToUnityFontColor(SCDefaults.SC_UI_LIGHT_WHITE_TEXT_FONT_COLOR);

                }
                else
                {
                    mBuyButton.GetComponent<Button>().interactable = true;
                    mCoinIcon.material = null;
                    SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "app_scene_buy", true, false, false);
                    mBuyButtonText.color = UIUtilities.ConvertToUnityFontColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
                }

                mBuyButtonText.text = string.Format("{0:n0}", entity.GetPriceCoins());

            }
        }

        //*****************************************************************************
        //*****************************************************************************
        public override void CloseDialog()
        {
            // Saves the selection first so the next SetupScene can restore it, then cancels timed
            // selectors registered for this object and hides the banner before the base close
            // runs.
            SaveCurrentState();
            ShowSubBgAnimation(-1);
            CTimeManager.Instance().RemoveAllSelectorsForObject(this);
            SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdAppliance);
            base.CloseDialog();
        }

        //*****************************************************************************
        //*****************************************************************************
        public void BuyButtonTapped()
        {
            SCAudioManager.SC_PLAY_SFX("tap");

            // Places the selected entity and closes the shop; the placement step takes the price
            // and checks the lock and the limit.
            SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];

            // Sends the selected appliance's type and id to the interface manager. No check is
            // made here; the entry at mSelectedItemIndex is used as is.
            SCUserInterfaceManager.Instance().AddNewGameObject(entity.GetEntityType(), entity.GetEntityID());

            CloseDialog();
        }

        /// <summary>
        /// Cover-flow delegate callback. It updates the selection and redraws, which also brings
        /// back the discount tag for an offered appliance.
        /// </summary>
        public void SelectedCoverFlowElementIndex(int inIndex)
        {
            mSelectedItemIndex = inIndex;
            UpdateScene();
            if (mCoverFlowItems.Count > 0)
            {
                // Marks the newly selected appliance as visited with the game state manager.
                SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity(mCoverFlowItems[mSelectedItemIndex].GetEntityID());
            }
        }

        public void CoverFlowTouchesMoved()
        {
            // Hides the discount tag while the carousel is being dragged. It reappears only when
            // UpdateDescription runs for an appliance that has an offer.
            mSceneTopDiscPanl.SetActive(false);
            mSceneTopDiscPercText.gameObject.SetActive(false);
            mSceneTopDiscOffText.gameObject.SetActive(false);
        }

        public void CoverFlowTouchesEnded()
        {
            mSceneTopDiscPanl.SetActive(false);
            mSceneTopDiscPercText.gameObject.SetActive(false);
            mSceneTopDiscOffText.gameObject.SetActive(false);
        }

        public void ShowCoverflowAnimation()
        {
            // Every branch sets the carousel offset to the selected index and starts the slide,
            // whatever the current offset is.
            if (mSelectedItemIndex == 0)
            {
                if (mCoverFlowElement.GetOffset() == 0)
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
        /// Left empty. Selection changes reach the scene through SelectedCoverFlowElementIndex
        /// instead.
        /// </summary>
        public void WillStartToMoveToIndex(int inIndex)
        {
        }

        public void ReachedToIndex(int inIndex)
        {
        }

    }
}
