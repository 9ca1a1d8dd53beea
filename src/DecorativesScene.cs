/*
 * Runs a store dialog for decorative items. Four main tabs, and within three of them four or five
 * sub-tabs, choose which entity subtypes fill a cover-flow carousel; the selected entity then
 * drives the name, price, lock, offer and buy controls. SetupScene runs per showing: it
 * initialises fields once, writes default texts, works out which tabs carry sale tags, then
 * restores a newly unlocked or saved tab through SelectTab, which rebuilds mCoverFlowItems and the
 * carousel elements. The carousel reports back through the CCoverFlowDelegate methods, which store
 * mSelectedItemIndex and call UpdateScene. CloseDialog saves the tab, sub-tabs and index for the
 * next SetupScene, and Update counts the decorative sale down every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Neuron;
using System.Runtime;
using System.Linq;
using System.Linq.Expressions;

namespace StarChef
{
	/// <summary>
	/// Acts as the carousel's delegate. SetupScene registers it with SetDelegate(this), and
	/// OnDestroy clears it with SetDelegate(null), so selection and touch callbacks only reach a
	/// live scene.
	/// </summary>
	public class DecorativesScene : DialogScene, CCoverFlowDelegate
	{
		// UI variables
		public GameObject mSubTabsPanel;

		public GameObject mContainer;

		/// <summary>
		/// Main-tab badges and their count texts. SelectTab turns each badge on when the summed
		/// unlocked-entity count over every subtype of that tab is above zero, and writes the sum
		/// into the text.
		/// </summary>
		public GameObject mTabNewRestaurantNotif;
		public Text mTabNewRestaurantNotifText;
		public GameObject mTabNewKitchenNotif;
		public Text mTabNewKitchenNotifText;
		public GameObject mTabNewBackyardNotif;
		public Text mTabNewBackyardNotifText;
		public GameObject mTabNewGardenNotif;
		public Text mTabNewGardenNotifText;

		public Text mStoreHeaderText;
		public GameObject mLock;
		public GameObject mCoinsBg;
		public GameObject mLockBg;
		public GameObject mDecoBg;
		public GameObject mStorageBg;
		public GameObject mXpBg;
		public GameObject mTop;
		public GameObject mBottom;
		public GameObject mCloseButton;
		public GameObject mBuyButton;

		/// <summary>
		/// Main tab buttons. SelectTab sets the chosen one on, and RestorePreviousTab turns off the
		/// one recorded in mPreviousTab before that.
		/// </summary>
		public TabOnOffControl mTabRestaurantButton;
		public TabOnOffControl mTabKitchenButton;
		public TabOnOffControl mTabBackyardButton;
		public TabOnOffControl mTabGardenButton;
		/// <summary>
		/// Sub-tab buttons shared by the restaurant, kitchen and garden tabs. Which item group each
		/// one loads depends on mCurrentTab. The board button is shown for the restaurant tab and
		/// hidden for the others.
		/// </summary>
		public TabOnOffControl mWallButton;
		public TabOnOffControl mFloorButton;
		public TabOnOffControl mWallDecorButton;
		public TabOnOffControl mFloorDecorButton;
		public TabOnOffControl mRestaurantBoardDecorButton;

		/// <summary>
		/// Per-sub-tab markers. SelectTab first hides all five, then turns on those whose subtypes
		/// in the current tab have unlocked-entity counts above zero.
		/// </summary>
		public GameObject mWallNewIcon;
		public GameObject mWallDecorNewIcon;
		public GameObject mFloorNewIcon;
		public GameObject mFloorDecorNewIcon;
		public GameObject mRestBoardDecorNewIcon;

		public Text mNameText;
		public Text mDescriptionText;
		public Text mCoinText;
		public Text mCountText;
		public Text mBuyButtonText;
		public Text mDecoValText;
		public Text mStorageCountText;
		public Text mXpCountText;
		public GameObject mDescriptionPanel;

		/// <summary>
		/// Info tab toggle. SetInfoTabState sets its state, and GetInfoTabState is read before tab
		/// and sub-tab changes.
		/// </summary>
		public OnOffControl mInfoTab;
		public Text mLockedText;

		public GameObject mTapArea;

		/// <summary>
		/// Discount banner at the top. UpdateDescription shows it with the offer percentage when
		/// the selected entity has an offer. Carousel touches and SelectedCoverFlowElementIndex
		/// hide it again.
		/// </summary>
		public GameObject mTopDiscPanl;
		public Text mTopDiscPerc;
		public Text mTopDiscOff;

		/// <summary>
		/// Sale countdown block. Update writes the remaining decorative-sale time into
		/// mSaleTimeUITimTxt and hides the block once the time drops below 1. The two sparkle
		/// objects are animated in turn by UpdateSparkleAnimation while the block is active.
		/// </summary>
		public GameObject mSaleTimeUI;
		public GameObject mSaleTimeUIBg;
		public Text mSaleTimeUITitTxt;
		public Text mSaleTimeUIRimTxt;
		public Text mSaleTimeUITimTxt;
		public GameObject mSaleTimeSparkle1;
		public GameObject mSaleTimeSparkle2;

		/// <summary>
		/// Offer purchase block, shown in place of the normal buy button when the selected entity
		/// has a decorative offer. It holds the original and reduced prices, with a coin pair or
		/// cash pair of icons chosen by whether the entity has a coin price.
		/// </summary>
		public GameObject mOfferSaleUI;
		public GameObject mOfferSaleUIBuy;
		public GameObject mOfferSaleUICash;
		public GameObject mOfferSaleUICoin;
		public Text mOfferSaleUIOriVal;
		public GameObject mOfferSaleUIStrike;
		public Text mOfferSaleUIOffVal;
		public GameObject mOfferSaleUIOffCash;
		public GameObject mOfferSaleUIOffCoin;

		/// <summary>
		/// Sale tags on the four main tabs and five sub-tab buttons. SetupScene hides all of them;
		/// ShowOfferTagsOnMainTabs and ShowOfferTagsOnSubTabs then turn on the ones recorded by
		/// SetupOfferTags.
		/// </summary>
		public GameObject mOffTagRest;
		public GameObject mOffTagKitc;
		public GameObject mOffTagBack;
		public GameObject mOffTagGard;
		public GameObject mOffTagWall;
		public GameObject mOffTagWallDeco;
		public GameObject mOffTagFlor;
		public GameObject mOffTagFlorDeco;
		public GameObject mOffTagRestBoard;

		/// <summary>
		/// Carousel element, and the prefab that GetElementsForEntities instantiates once per
		/// entity in mCoverFlowItems.
		/// </summary>
		public CoverFlowElement mCoverFlowElement;
		public GameObject mCoverFlowItemGORef;
		public GameObject mSparkleAnim1;
		public GameObject mSparkleAnim2;
		/// <summary>
		/// Icon beside the price. UpdateDescription swaps its sprite between the coin, cash and
		/// chef-hat images and resets its local position from mCoinIconInitPos before each change.
		/// </summary>
		public Image mCoinIcon;
		/// <summary>
		/// Only this object's local position is read: the buy text is moved there whenever it reads
		/// PLACE.
		/// </summary>
		public GameObject mPlaceTextHolder;
		public GameObject mLockedUI;
		public Text mStarUnlockText;

		/// <summary>
		/// Entities shown in the carousel, in display order. Entry i belongs to carousel element i,
		/// so mSelectedItemIndex indexes both.
		/// </summary>
		private List<SCGameEntity> mCoverFlowItems;
		/// <summary>
		/// Carousel element size. The width is fixed per device class in SetupScene and the height
		/// comes from the carousel frame; SelectTab must not run before this is set.
		/// </summary>
		private CSize mElementSize;
		/// <summary>
		/// Index of the selected entity in mCoverFlowItems. It is set by the new-item searches, the
		/// carousel callback and saved state, and is read unchecked by UpdateDescription,
		/// UpdateControls and BuyButtonTapped.
		/// </summary>
		private int mSelectedItemIndex;
		/// <summary>
		/// Flips between 0 and 1 to choose which sparkle object animates next.
		/// </summary>
		private int mSparkleIndex;
		/// <summary>
		/// Main-tab indices 0 to 3 that have at least one entity on offer. Contains checks keep
		/// each index listed at most once.
		/// </summary>
		private List<int> mDecorativeTabOfferTagList;
		/// <summary>
		/// Maps a main-tab index to the sub-tab indices with offers: 0 wall, 1 floor, 2 wall deco,
		/// 3 floor deco.
		/// </summary>
		private Dictionary<int, List<int>> mDecorativeSubTabOfferTagInfo;

		/// <summary>
		/// Tab whose button was highlighted last, so RestorePreviousTab can turn it off before
		/// another is highlighted.
		/// </summary>
		private SCDecorativeTabNames mPreviousTab;
		private SCDecorativeTabNames mCurrentTab;
		/// <summary>
		/// Remembered sub-tab per tab. Switching main tabs keeps each tab's own sub-tab, and all
		/// three are saved and restored across showings.
		/// </summary>
		private SCDecorativeSubTabs mRestaurantDecorativeSubTab;
		private SCDecorativeSubTabs mKitchenDecorativeSubTab;
		private SCDecorativeSubTabs mGardenDecorativeSubTab;

		/// <summary>
		/// Baseline used by ShowSubBgAnimation to work out how far the bottom panel travels.
		/// </summary>
		private float mInitialPlaceForBottomElement;
		/// <summary>
		/// Local positions captured once in Initalize, before any layout change, so later code can
		/// put the buy text and coin icon back where the prefab had them.
		/// </summary>
		private Vector3 mDecoBGInitialPos;
		private Vector3 mStorageBGInitialPos;
		private Vector3 mBuyBtnTxtInitPos;
		private Vector3 mCoinIconInitPos;

		/// <summary>
		/// Set at the end of the field setup, so later SetupScene calls skip Initalize and keep
		/// their lists and captured positions.
		/// </summary>
		private bool mIsInitalized;

		public DecorativesScene ()
		{
		}

		/// <summary>
		/// Prepares fields and button handlers once per instance. The mIsInitalized guard makes
		/// repeat calls from SetupScene return at once.
		/// </summary>
		private void Initalize()
		{
			if (mIsInitalized)
				return;
				
			// Zero size until SetupScene measures the carousel frame.
			mElementSize = CGeometry.CSizeMake(0f, 0f);
			mSelectedItemIndex = 0;
			mSparkleIndex = 0;

			// All three tabs start on the wall sub-tab. LoadPreviousState may replace these with
			// saved values or with the sub-tab holding a new item.
			mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
			mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
			mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;

			mCoverFlowItems = new List<SCGameEntity>();

			mPreviousTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
			mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;

			// Captured before UpdateDescription moves the buy text or coin icon, so the originals
			// can be restored.
			mDecoBGInitialPos = mDecoBg.transform.localPosition;
			mStorageBGInitialPos = mStorageBg.transform.localPosition;
			mBuyBtnTxtInitPos = mBuyButtonText.transform.localPosition;
			mDecorativeTabOfferTagList = new List<int>();
			mDecorativeSubTabOfferTagInfo = new Dictionary<int, List<int>>();

			// Lets a tap outside the dialog close it; the base class acts on this flag.
			CanCloseDialogForOutsideTap = true;

			mCoverFlowItems = new List<SCGameEntity>();
			mCoinIconInitPos = mCoinIcon.transform.localPosition;

			mIsInitalized = true;

			// RemoveAllListeners before AddListener keeps this handler from being attached twice
			// to the same button.
			Button closeButton = mCloseButton.GetComponent<Button>();
			closeButton.onClick.RemoveAllListeners();
			closeButton.onClick.AddListener(delegate() {
				CloseDialog();
			});
			
			// The offer block's buy button goes through the same OnClickBuyButton path as the
			// normal buy button. The argument is not used there.
			Button si = mOfferSaleUIBuy.GetComponent<Button>();
			si.onClick.RemoveAllListeners();
			si.onClick.AddListener(delegate() {
				OnClickBuyButton(0);
			});
		}


		/// <summary>
		/// Hides parts of the main interface while the store is open. OnDestroy makes the
		/// mirror-image calls with true, so the two must stay in step.
		/// </summary>
		public override void Awake()
		{
			base.Awake();

			// The interface scene can be absent, so every visibility call sits behind this null
			// check.
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true, false);

				// The top menu is only toggled on devices other than iPad, here and in OnDestroy
				// alike.
				if (!SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
				}
			}
		}

		/// <summary>
		/// Undoes the Awake visibility changes, detaches the carousel delegate and hides the banner
		/// before the base teardown runs.
		/// </summary>
		public override void OnDestroy()
		{
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true, false);

				if (!SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
				}
			}
			
			// Clearing the delegate stops the carousel calling back into this destroyed scene.
			mCoverFlowElement.SetDelegate(null);
			
			SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdDecor);
			
			base.OnDestroy();
		}

		/// <summary>
		/// Finalizer. It runs whenever the garbage collector finalizes the object, which can be
		/// well after OnDestroy; CloseDialog and OnDestroy hide the same banner.
		/// </summary>
		~DecorativesScene ()
		{
			SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdDecor);
		}


		/// <summary>
		/// Builds the dialog for a showing. Initalize must come first because later steps use its
		/// lists and captured positions. The element size must be set before LoadPreviousState,
		/// since that reaches SelectTab, which builds the carousel from mElementSize.
		/// SetupOfferTags must fill the offer lists before the tag-showing calls read them.
		/// </summary>
		public override void SetupScene()
		{
			base.SetupScene();
			
			Initalize();

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mStoreHeaderText, "store_header_text", false, true, false);
			
			// The sale block is optional in the layout; its texts are only configured when it is
			// assigned.
			if (mSaleTimeUI != null)
			{
				// With offers, the sparkle chain starts here and keeps itself going through its
				// own end callback. Without offers, the block is hidden for this showing.
				if (SCSalesManager.Instance.HasAnyOffersForDecorative())
				{
					UpdateSparkleAnimation(null);
				}
				else
				{
					mSaleTimeUI.SetActive(false);
				}
				
				if (mSaleTimeUITitTxt != null)
				{
					// Devices other than iPad use the _iphn variants of the title and time text
					// keys.
					if (!SCUtilities.IsDeviceIPad())
					{
						SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUITitTxt, "app_scene_sal_ui_tit_iphn", false, false, false);
					}
					else
					{
						SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUITitTxt, "app_scene_sal_ui_tit", false, false, false);
					}
				}
				
				if (mSaleTimeUITimTxt != null)
				{
					if (!SCUtilities.IsDeviceIPad())
					{
						SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUITimTxt, "app_scene_sal_ui_tim_iphn", false, false, false);
					}
					else
					{
						SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUITimTxt, "app_scene_sal_ui_tim", false, false, false);
					}
				}

				if (mSaleTimeUIRimTxt != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mSaleTimeUIRimTxt, "app_scene_sal_ui_rim", false, false, false);
				}
			}
			
			// Top-panel defaults. Counts start at "0", and the lock, locked panel and sub-tab
			// markers start hidden until SelectTab and UpdateDescription set them from the
			// selected entity.
			if (mTop != null)
			{
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mCountText, "deco_scene_count", true, false, false);
				mCountText.text = string.Empty;
				// The count text is cleared and hidden here; UpdateDescription later writes "1/1"
				// or an empty string into it.
				mCountText.gameObject.SetActive(false);
				mLock.SetActive(false);
				mLockedUI.SetActive(false);
				mLockBg.SetActive(false);
				mDescriptionText.gameObject.SetActive(true);

				if (mXpCountText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mXpCountText, "deco_scene_deco_val", true, false, false);
					mXpCountText.text = "0";
				}

				if (mDecoValText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mDecoValText, "deco_scene_deco_val", true, false, false);
					mDecoValText.text = "0";
				}
				
				if (mStorageCountText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mStorageCountText, "deco_scene_storage_val", true, false, false);
					mStorageCountText.text = "0";
				}

				SCTextConfigManager.Instance().ApplyTextToTextComponent(mTopDiscPerc, "deco_scene_per", true, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mTopDiscOff, "deco_scene_off", true, false, false);

				// Each sub-tab button is made visible and set off. SelectTab then sets the current
				// sub-tab on, and hides the board button for the kitchen, backyard and garden
				// tabs.
				mWallButton.gameObject.SetActive(true);
				mWallButton.SetState(false);
				mFloorButton.gameObject.SetActive(true);
				mFloorButton.SetState(false);
				mWallDecorButton.gameObject.SetActive(true);
				mWallDecorButton.SetState(false);
				mFloorDecorButton.gameObject.SetActive(true);
				mFloorDecorButton.SetState(false);
				mRestaurantBoardDecorButton.gameObject.SetActive(true);
				mRestaurantBoardDecorButton.SetState(false);
				
				// The garden tab button stays hidden until terrain group 20 is unlocked. The
				// garden sale tag and badge check the same group.
				if (!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
				{
					mTabGardenButton.gameObject.SetActive(false);
				}

				mTabNewRestaurantNotif.SetActive(false);
				mTabNewRestaurantNotifText.text = "0";
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mTabNewRestaurantNotifText, "unlck_noitif_count", true, false, false);
				
				mTabNewKitchenNotif.SetActive(false);
				mTabNewKitchenNotifText.text = "0";
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mTabNewKitchenNotifText, "unlck_noitif_count", true, false, false);
				
				mTabNewBackyardNotif.SetActive(false);
				mTabNewBackyardNotifText.text = "0";
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mTabNewBackyardNotifText, "unlck_noitif_count", true, false, false);
				
				mTabNewGardenNotif.SetActive(false);
				mTabNewGardenNotifText.text = "0";
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mTabNewGardenNotifText, "unlck_noitif_count", true, false, false);

				mWallNewIcon.SetActive(false);
				mFloorNewIcon.SetActive(false);
				mWallDecorNewIcon.SetActive(false);
				mFloorDecorNewIcon.SetActive(false);
				mRestBoardDecorNewIcon.SetActive(false);

				// The carousel has to be initialised and given its delegate before GetFrame is
				// read and before SelectTab builds elements in it.
				mCoverFlowElement.Initialize();
				mCoverFlowElement.SetDelegate(this);

				// Get the element size first
				CRect customElementsFrame = CGeometry.CRectMake(0f, 0f, 0f, 0f);
				// Only the frame's height is kept. The width is fixed below, 300 on iPad and 210
				// elsewhere, so an iPhone element with a 400-high frame becomes 210 by 400.
				customElementsFrame = mCoverFlowElement.GetFrame();
				
				if (SCUtilities.IsDeviceIPad())
				{
					mElementSize = CGeometry.CSizeMake(300f, customElementsFrame.size.height);
				}
				else
				{
					mElementSize = CGeometry.CSizeMake(210f, customElementsFrame.size.height);
				}

				// Every sale tag starts hidden. ShowOfferTagsOnMainTabs, called later in this
				// method, only turns tags on, so this is what clears tags left from an earlier
				// showing.
				mOffTagRest.SetActive(false);
				mOffTagKitc.SetActive(false);
				mOffTagBack.SetActive(false);
				mOffTagGard.SetActive(false);

				mOffTagWall.SetActive(false);
				mOffTagWallDeco.SetActive(false);
				mOffTagFlor.SetActive(false);
				mOffTagFlorDeco.SetActive(false);
				mOffTagRestBoard.SetActive(false);

				// The discount banner stays hidden until UpdateDescription finds an offer for the
				// selected entity.
				ShowDiscountPanel(false);
			}
			
			// Bottom-panel texts get their styling keys and "0" defaults. The same three value
			// texts are also set in the top block, so they are initialised whichever panel is
			// assigned.
			if (mBottom != null)
			{
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mNameText, "deco_scene_name", false, true, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "deco_scene_buy", false, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "deco_scene_desc", false, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mCoinText, "deco_scene_coin", false, false, false);

				if (mLockedText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mLockedText, "deco_scene_lckd", false, false, false);
					mLockedText.gameObject.SetActive(false);
				}

				if (mXpCountText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mXpCountText, "deco_scene_deco_val", true, false, false);
					mXpCountText.text = "0";
				}

				if (mDecoValText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mDecoValText, "deco_scene_deco_val", true, false, false);
					mDecoValText.text = "0";
				}
				
				if (mStorageCountText != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mStorageCountText, "deco_scene_storage_val", true, false, false);
					mStorageCountText.text = "0";
				}

				// Styles the original and reduced price texts of the offer block;
				// UpdateDescription fills their values.
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mOfferSaleUIOriVal, "app_scene_ori_coin", true, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mOfferSaleUIOffVal, "app_scene_off_coin", true, false, false);
			}

			// Empties the list before SelectTab fills it, so entities from an earlier showing
			// cannot remain.
			mCoverFlowItems.Clear();

			// Offer data must exist before both the main-tab tags here and the sub-tab tags that
			// SelectTab shows at its end.
			SetupOfferTags();
			ShowOfferTagsOnMainTabs();

			// Chooses the tab and sub-tab and builds the carousel: a newly unlocked item wins,
			// then saved state, then the current defaults.
			LoadPreviousState();

			// The carousel is built while hidden; DialogShowComplete activates it and plays the
			// slide animation once the dialog has finished appearing.
			mCoverFlowElement.gameObject.SetActive(false);

			// Closes the info tab. SetInfoTabState also shows the description panel.
			SetInfoTabState(false, false);
			
			// Turns on the third child of the floor-deco button, by index, so the button's child
			// order in the prefab must not change.
			mFloorDecorButton.gameObject.transform.GetChild(2).gameObject.SetActive(true);

			SCAdManager.Instance.LoadBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdDecor);
			SCAdManager.Instance.ShowBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdDecor);
		}

		/// <summary>
		/// Records which tabs and sub-tabs hold at least one decorative entity with an offer. Each
		/// block gathers the subtypes that SelectTab loads for one sub-tab, stops at the first
		/// entity on offer, records the tab index and the sub-tab index, and moves to the next
		/// block. Nothing is recorded when there are no decorative offers at all.
		/// </summary>
		public void SetupOfferTags()
		{
			if (SCSalesManager.Instance.HasAnyOffersForDecorative())
			{
				// Restaurant Tab Wall
				List<SCGameEntity> subTabEntities = new List<SCGameEntity>();
				// Subtypes 2, 4 and 10 are the restaurant wall group, the same list SelectTab
				// loads for the restaurant wall sub-tab. The two lists must change together.
				List<SCGameEntity> ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 2);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 4);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 10);
				subTabEntities.AddRange(ingameEntities);
				// For example, if the third entity of the group has an offer, tab 0 is listed once
				// and sub-tab 0 is appended under key 0. The break keeps each block to a single
				// addition per call.
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						// Several sub-tabs of one tab can have offers; the Contains check keeps
						// the tab index in the list only once.
						if (mDecorativeTabOfferTagList.Contains(0) == false)
						{
							mDecorativeTabOfferTagList.Add(0);
						}
						// Sub-tab index 0 is the wall slot in ShowOfferTagsOnSubTabs; 1 is floor,
						// 2 wall deco and 3 floor deco.
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 0, 0);
						break;
					}
				}

				// Restaurant Tab Floor
				subTabEntities.Clear();
				// Restaurant floor group: subtypes 3 and 5, recorded as sub-tab 1 of tab 0.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(0) == false)
						{
							mDecorativeTabOfferTagList.Add(0);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 0, 1);
						break;
					}
				}

				// Restaurant Tab Wall Deco
				subTabEntities.Clear();
				// Restaurant wall-deco group: subtypes 9, 12 and 22, recorded as sub-tab 2 of tab
				// 0.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 9);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 12);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 22);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(0) == false)
						{
							mDecorativeTabOfferTagList.Add(0);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 0, 2);
						break;
					}
				}

				// Restaurant Tab Floor Deco
				subTabEntities.Clear();
				// Restaurant floor-deco group: subtype 8 alone, recorded as sub-tab 3 of tab 0.
				// The board sub-tab gets no block here, so the board tag (index 4) is not recorded
				// by this method.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 8);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(0) == false)
						{
							mDecorativeTabOfferTagList.Add(0);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 0, 3);
						break;
					}
				}

				// Kitchen Tab Wall
				subTabEntities.Clear();
				// Kitchen groups follow under tab index 1, starting with walls: subtypes 16, 17
				// and 21.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 16);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 17);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 21);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(1) == false)
						{
							mDecorativeTabOfferTagList.Add(1);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 1, 0);
						break;
					}
				}

				// Kitchen Tab Floor
				subTabEntities.Clear();
				// Kitchen floor group: subtypes 14 and 15.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 14);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(1) == false)
						{
							mDecorativeTabOfferTagList.Add(1);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 1, 1);
						break;
					}
				}

				// Kitchen Tab Wall Deco
				subTabEntities.Clear();
				// Kitchen wall-deco group: subtypes 19, 20 and 23.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 19);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 20);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 23);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(1) == false)
						{
							mDecorativeTabOfferTagList.Add(1);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 1, 2);
						break;
					}
				}

				// Kitchen Tab Floor Deco
				subTabEntities.Clear();
				// Kitchen floor-deco group: subtype 18.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 18);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(1) == false)
						{
							mDecorativeTabOfferTagList.Add(1);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 1, 3);
						break;
					}
				}

				//Backyard Tab Wall
				subTabEntities.Clear();
				// Backyard has one group, subtypes 11 and 24, under tab index 2.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 11);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 24);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(2) == false)
						{
							mDecorativeTabOfferTagList.Add(2);
						}

						// Recorded as sub-tab 0 under key 2, but ShowOfferTagsOnSubTabs reads
						// nothing for the backyard, whose sub-tab panel is hidden.
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 2, 0);
						break;
					}
				}

				//Garden Tab Wall
				subTabEntities.Clear();
				// Garden groups use tab index 3. This tab's main tag is only shown once terrain
				// group 20 is unlocked.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 27);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 28);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 32);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(3) == false)
						{
							mDecorativeTabOfferTagList.Add(3);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 3, 0);
						break;
					}
				}
				
				//Garden Tab Floor
				subTabEntities.Clear();
				// Garden floor group: subtypes 25 and 26.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 25);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(3) == false)
						{
							mDecorativeTabOfferTagList.Add(3);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 3, 1);
						break;
					}
				}

				// Garden Tab Wall Deco
				subTabEntities.Clear();
				// Garden wall-deco group: subtypes 30, 31 and 33.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 30);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 31);
				subTabEntities.AddRange(ingameEntities);
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 33);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(3) == false)
						{
							mDecorativeTabOfferTagList.Add(3);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 3, 2);
						break;
					}
				}

				// Garden Tab Floor Deco
				subTabEntities.Clear();
				// Garden floor-deco group: subtype 29.
				ingameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 29);
				subTabEntities.AddRange(ingameEntities);
				for (int i = 0; i < subTabEntities.Count; i++)
				{
					if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)subTabEntities[i].GetEntityID()))
					{
						if (mDecorativeTabOfferTagList.Contains(3) == false)
						{
							mDecorativeTabOfferTagList.Add(3);
						}
						AddToDictionary(mDecorativeSubTabOfferTagInfo, 3, 3);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Appends value to the list under key, creating the list on the key's first use. There is
		/// no duplicate check, so a value added twice shows up twice; for example, two calls with
		/// key 0 and value 1 leave {0: [1, 1]}.
		/// </summary>
		void AddToDictionary(Dictionary<int, List<int>> dictionary, int key, int value)
		{
			if (dictionary.ContainsKey(key))
			{
				dictionary[key].Add(value);
			}
			else
			{
				List<int> tempList = new List<int>();
				tempList.Add(value);
				dictionary.Add(key, tempList);
			}
		}

		/// <summary>
		/// Called by Update when the sale time runs out. It turns off the four main-tab tags and
		/// four of the sub-tab tags; mOffTagRestBoard is not touched here.
		/// </summary>
		public void HideAllOfferTags()
		{
			mOffTagRest.SetActive(false);
			mOffTagKitc.SetActive(false);
			mOffTagBack.SetActive(false);
			mOffTagGard.SetActive(false);

			mOffTagWall.SetActive(false);
			mOffTagWallDeco.SetActive(false);
			mOffTagFlor.SetActive(false);
			mOffTagFlorDeco.SetActive(false);
		}

		/// <summary>
		/// Only turns tags on and never off, so callers hide them first, as SetupScene does. Reads
		/// mDecorativeTabOfferTagList, which SetupOfferTags must fill beforehand.
		/// </summary>
		public void ShowOfferTagsOnMainTabs()
		{
			if (SCSalesManager.Instance.HasAnyOffersForDecorative())
			{
				if (mDecorativeTabOfferTagList.Contains(0))
				{
					mOffTagRest.SetActive(true);
				}
				
				if (mDecorativeTabOfferTagList.Contains(1))
				{
					mOffTagKitc.SetActive(true);
				}
				
				if (mDecorativeTabOfferTagList.Contains(2))
				{
					mOffTagBack.SetActive(true);
				}
				
				// The garden tag also needs terrain group 20, the same check that hides the garden
				// tab button in SetupScene.
				if (mDecorativeTabOfferTagList.Contains(3) && SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
				{
					mOffTagGard.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Shows sale tags on the sub-tab buttons for mCurrentTab from the per-tab sub-tab lists.
		/// SelectTab calls it last, after mCurrentTab has been set.
		/// </summary>
		public void ShowOfferTagsOnSubTabs()
		{
			if (SCSalesManager.Instance.HasAnyOffersForDecorative())
			{
				// All five sub-tab tags are cleared first because the buttons are shared between
				// tabs. Without this, kitchen tags would stay lit after switching to the garden.
				mOffTagWall.SetActive(false);
				mOffTagWallDeco.SetActive(false);
				mOffTagFlor.SetActive(false);
				mOffTagFlorDeco.SetActive(false);
				mOffTagRestBoard.SetActive(false);

				// Stays empty when the current tab has no offer entry, so no tag is turned on.
				List<int> currentSubTabList = new List<int>();

				switch (mCurrentTab)
				{
					case SCDecorativeTabNames.eSCDecorativeTabRestaurant:
					{
						if (mDecorativeSubTabOfferTagInfo.ContainsKey(0))
						{
							currentSubTabList = mDecorativeSubTabOfferTagInfo[0];
						}
						break;
					}
					case SCDecorativeTabNames.eSCDecorativeTabKitchen:
					{
						if (mDecorativeSubTabOfferTagInfo.ContainsKey(1))
						{
							currentSubTabList = mDecorativeSubTabOfferTagInfo[1];
						}
						break;
					}
					// The backyard tab hides the sub-tab panel, so its recorded entry is
					// deliberately not read.
					case SCDecorativeTabNames.eSCDecorativeTabBackyard:
					{
						break;
					}
					case SCDecorativeTabNames.eSCDecorativeTabGarden:
					{
						if (mDecorativeSubTabOfferTagInfo.ContainsKey(3))
						{
							currentSubTabList = mDecorativeSubTabOfferTagInfo[3];
						}
						break;
					}
				}

				// Tag values 0 to 4 map to wall, floor, wall deco, floor deco and board. A value
				// listed twice just sets the same tag twice.
				foreach (int tag in currentSubTabList)
				{
					switch (tag)
					{
						case 0:
						{
							mOffTagWall.SetActive(true);
							break;
						}
						case 1:
						{
							mOffTagFlor.SetActive(true);
							break;
						}
						case 2:
						{
							mOffTagWallDeco.SetActive(true);
							break;
						}
						case 3:
						{
							mOffTagFlorDeco.SetActive(true);
							break;
						}
						case 4:
						{
							mOffTagRestBoard.SetActive(true);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs when the dialog has finished appearing. It shows the carousel that SetupScene built
		/// while hidden and slides it to mSelectedItemIndex.
		/// </summary>
		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);

			mCoverFlowElement.gameObject.SetActive(true);
			ShowCoverflowAnimation();

			// On devices other than iPad it calls CanRender(false, true) on the tile map scene.
			if (!SCUtilities.IsDeviceIPad())
			{
				SCGameObjectManager.Instance.GetTileMapScene().CanRender(false, true);
			}

			base.DialogShowComplete(inObject);
		}


		/// <summary>
		/// Animation-end callback for the bottom panel; it syncs the description panel with
		/// GetInfoTabState.
		/// </summary>
		public void BottomPanelMoveUpAnimDidEnd(object inObject)
		{
			SetDescriptionPanelState(GetInfoTabState());
		}


		/// <summary>
		/// Predicate for RemoveAll: true for special-event items the user has not received, so they
		/// drop out of the carousel.
		/// </summary>
		private bool SCRemoveSpecialDecorIfNotGot(SCGameEntity entity)
		{
			bool canRemove = false;
			// Every carousel entity must be an SCUtilityItem; any other type makes this cast throw
			// InvalidCastException.
			SCUtilityItem utilityItem = (SCUtilityItem)entity;
			if (utilityItem.IsSpecialEventItem() && !SCUserDetailsManager.Instance.HasGotSpecialEventDecorWithId((int)utilityItem.GetEntityID()))
			{
				canRemove = true;
			}
			return canRemove;
		}

		/// <summary>
		/// Runs in SelectTab before sorting, so special-event items the user has not received never
		/// get an element or an index.
		/// </summary>
		private void RemoveSpecialEventDecorIfNotGot()
		{
			mCoverFlowItems.RemoveAll(SCRemoveSpecialDecorIfNotGot);
		}


		/// <summary>
		/// Predicate for RemoveAll: true when an entity has no coin, cash or chef-hat price. The
		/// exemption depends on mRestaurantDecorativeSubTab alone, so free entities are kept
		/// whenever the restaurant sub-tab is the board one.
		/// </summary>
		private bool SCDecorativesSceneFilter( SCGameEntity entity1 )
		{
			bool remove = false;

			// For example, an entity with coins 0, cash 0 and hats 0 is removed unless the
			// exemption holds; cash 5 alone is enough to keep it.
			if( entity1.GetPriceCoins() == 0 && entity1.GetPriceCash() == 0 && entity1.GetChefHatsRequired() == 0 && mRestaurantDecorativeSubTab != SCDecorativeSubTabs.eSCDecorativeSubTabRestaurantBoardDecor )
			{
				remove = true;
			}

			return remove;
		}

		/// <summary>
		/// Filter, then sort, in that order, so removed entities do not take part in the
		/// comparison. SelectTab relies on this for the final display order.
		/// </summary>
		public void SortCoverFlowItems()
		{
			mCoverFlowItems.RemoveAll(SCDecorativesSceneFilter);
			mCoverFlowItems.Sort( SCDecorativesSceneSort );
		}

		/// <summary>
		/// Applies the same filter and order to a caller's list in place. The new-item searches use
		/// it so their indices follow the same ordering rules as the carousel.
		/// </summary>
		public void SortEntities( List<SCGameEntity> entities)
		{
			entities.RemoveAll(SCDecorativesSceneFilter);
			entities.Sort( SCDecorativesSceneSort );
		}

		/// <summary>
		/// Comparison for List.Sort that orders entities by their effective unlock level, lowest
		/// first. List.Sort is not stable, so entities with equal levels may come out in any order.
		/// </summary>
		public int SCDecorativesSceneSort(SCGameEntity entity1, SCGameEntity entity2)
		{
			// The player's level and star rating are read on every comparison, so they are taken
			// at sort time.
			uint localLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber ();
			int localStar =  (int)SCUserDetailsManager.Instance.GetStarRating ();
			
			SCUtilityItem utilityItem1 = (SCUtilityItem)entity1;
			uint levelEntity1 = 0;
			// Special-event items take their level from the user's per-id special-event level;
			// other items use the game state's unlock level.
			if (utilityItem1.IsSpecialEventItem()) 
			{
				levelEntity1 = (uint) SCUserDetailsManager.Instance.GetSpecialEventDecorLevelForId((int)utilityItem1.GetEntityID());
			} 
			else 
			{
				levelEntity1 = SCGameStateManager.Instance.GetGameEntityUnlockLevel (entity1);
			}

			// Star requirement for each entity; 0 means the entity has no star requirement.
			int StarEntity1 = SCStarRatingConfigManager.Instance ().GetUnlockStarLevel ((int)entity1.GetEntityID ());
			
			SCUtilityItem utilityItem2 = (SCUtilityItem)entity2;
			uint levelEntity2 = 0; 
			if (utilityItem2.IsSpecialEventItem()) 
			{
				levelEntity2 = (uint) SCUserDetailsManager.Instance.GetSpecialEventDecorLevelForId((int)utilityItem2.GetEntityID());
			} 
			else 
			{
				levelEntity2 = SCGameStateManager.Instance.GetGameEntityUnlockLevel (entity2);
			}
			
			int StarEntity2 = SCStarRatingConfigManager.Instance ().GetUnlockStarLevel ((int)entity2.GetEntityID ());

			// An entity whose nonzero star requirement is already met sorts at the player's
			// current level rather than its higher unlock level. For example, at level 12 with 3
			// stars, an entity needing level 20 and 2 stars compares as 12, so it comes before one
			// needing level 15 with no star requirement.
			if (StarEntity1 != 0 && StarEntity1 <= localStar  && levelEntity1 > localLevel) 
			{
				levelEntity1 = localLevel;
			}
			if (StarEntity2 != 0 && StarEntity2 <= localStar  && levelEntity2 > localLevel) 
			{
				levelEntity2 = localLevel;
			}


			// The comparison is unsigned: a negative result puts entity1 first, 0 means a tie.
			return levelEntity1.CompareTo(levelEntity2);
		}
		
		/// <summary>
		/// Saves the selected index, the three per-tab sub-tabs and the current tab into the
		/// dictionary the interface manager keeps for this type. The enums are stored as int, and
		/// LoadPreviousState casts them back.
		/// </summary>
		public void SaveCurrentState()
		{
			// Creates and registers the dictionary on first use. Later writes change that same
			// registered dictionary.
			Dictionary<string, object> currentState = SCUserInterfaceManager.Instance().GetSaveState(typeof(DecorativesScene).ToString());
			if (currentState == null)
			{
				currentState = new Dictionary<string, object>();
				SCUserInterfaceManager.Instance().SaveState(typeof(DecorativesScene).ToString(), currentState);
			}
			
			// Keys come from CUtilities.GetMemberName over each field's expression. Renaming a
			// field changes its key, so state saved under the old name would no longer be found.
			if (!currentState.ContainsKey(CUtilities.GetMemberName<int>(() => mSelectedItemIndex)))
			{
				currentState.Add(CUtilities.GetMemberName<int>(() => mSelectedItemIndex), mSelectedItemIndex);
			}
			else
			{
				currentState[CUtilities.GetMemberName<int>(() => mSelectedItemIndex)] = mSelectedItemIndex;
			}
			
			// Writes use Add when the key is new and the indexer otherwise. All five keys are
			// always written, which is what LoadPreviousState needs.
			if (!currentState.ContainsKey(CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mRestaurantDecorativeSubTab)))
			{
				currentState.Add(CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mRestaurantDecorativeSubTab), (int)mRestaurantDecorativeSubTab);
			}
			else
			{
				currentState[CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mRestaurantDecorativeSubTab)] = (int)mRestaurantDecorativeSubTab;
			}
			
			if (!currentState.ContainsKey(CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mKitchenDecorativeSubTab)))
			{
				currentState.Add(CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mKitchenDecorativeSubTab), (int)mKitchenDecorativeSubTab);
			}
			else
			{
				currentState[CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mKitchenDecorativeSubTab)] = (int)mKitchenDecorativeSubTab;
			}
			
			if (!currentState.ContainsKey(CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mGardenDecorativeSubTab)))
			{
				currentState.Add(CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mGardenDecorativeSubTab), (int)mGardenDecorativeSubTab);
			}
			else
			{
				currentState[CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mGardenDecorativeSubTab)] = (int)mGardenDecorativeSubTab;
			}
			
			// The current tab is saved last. LoadPreviousState also copies it into mPreviousTab,
			// so the restored tab's button is the one turned off on the next switch.
			if (!currentState.ContainsKey(CUtilities.GetMemberName<SCDecorativeTabNames>(() => mCurrentTab)))
			{
				currentState.Add(CUtilities.GetMemberName<SCDecorativeTabNames>(() => mCurrentTab), (int)mCurrentTab);
			}
			else
			{
				currentState[CUtilities.GetMemberName<SCDecorativeTabNames>(() => mCurrentTab)] = (int)mCurrentTab;
			}
		}
		
		/// <summary>
		/// Restores the tab, sub-tab and selection in priority order. A newly unlocked item wins,
		/// because CheckForNewItemIndex has already pointed the fields at it. Saved state comes
		/// next. With neither, the current defaults are used.
		/// </summary>
		public void LoadPreviousState()
		{
			// Besides returning whether an item was found, this call sets mCurrentTab, that tab's
			// sub-tab and mSelectedItemIndex.
			bool isNewState = CheckForNewItemIndex();
			if (isNewState)
			{
				SelectTab(mCurrentTab);
			}
			else
			{
				// When the dictionary exists, all five keys must be in it: a missing key makes the
				// indexer throw KeyNotFoundException. SaveCurrentState writes all five together.
				Dictionary<string, object> currentState = SCUserInterfaceManager.Instance().GetSaveState(typeof(DecorativesScene).ToString());
				if (currentState != null)
				{
					// The stored ints are cast back to the enums, so reordering the enum members
					// would map saved values onto different sub-tabs.
					mRestaurantDecorativeSubTab = (SCDecorativeSubTabs)currentState[CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mRestaurantDecorativeSubTab)];
					mKitchenDecorativeSubTab = (SCDecorativeSubTabs)currentState[CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mKitchenDecorativeSubTab)];
					mGardenDecorativeSubTab = (SCDecorativeSubTabs)currentState[CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mGardenDecorativeSubTab)];
					mCurrentTab = (SCDecorativeTabNames)currentState[CUtilities.GetMemberName<SCDecorativeTabNames>(() => mCurrentTab)];
					// Matches mPreviousTab to the restored tab so SelectTab's RestorePreviousTab
					// turns off the button that is about to be set on.
					mPreviousTab = mCurrentTab;
					mSelectedItemIndex = (int)currentState[CUtilities.GetMemberName<int>(() => mSelectedItemIndex)];
					
					SelectTab(mCurrentTab);
				}
				else
				{
					// Nothing saved and nothing new: select mCurrentTab, which resets the index to
					// 0 and skips the per-tab new-item search because the tab does not change.
					SelectTabAndSlideCoverFlow(mCurrentTab);
				}
			}
		}
		
		/// <summary>
		/// Switches tabs with the index reset to 0. When the tab actually changes, it first moves
		/// that tab's sub-tab to one holding a new item, then rebuilds and slides the carousel.
		/// </summary>
		public void SelectTabAndSlideCoverFlow(SCDecorativeTabNames inSelectedTab)
		{
			mSelectedItemIndex = 0;
			
			// Re-selecting the current tab, as every sub-tab tap does, keeps the sub-tab the user
			// just picked instead of jumping to one with a new item.
			if (mCurrentTab != inSelectedTab)
			{
				CheckForNewItemIndexAtIndex((int)inSelectedTab);
			}
			
			// SelectTab may still move mSelectedItemIndex from 0 to the first new item in the
			// rebuilt list.
			SelectTab(inSelectedTab);
			
			// Slides the carousel to mSelectedItemIndex after the list has been rebuilt.
			ShowCoverflowAnimation();
		}
		
		/// <summary>
		/// Rebuilds the whole dialog for one tab. It resets buttons and markers, fills
		/// mCoverFlowItems from the subtypes of the tab's current sub-tab, filters and sorts the
		/// list, picks the first new item, recreates the carousel elements, refreshes the badges
		/// and finally the sub-tab sale tags.
		/// </summary>
		public void SelectTab(SCDecorativeTabNames inSelectedTab)
		{			
			int newIconCount = 0;
			
			// Closes the info tab before the list changes, so the description panel is reset for
			// the new items.
			if (GetInfoTabState() == true)
			{
				SetInfoTabState(false, true);
			}
			
			// Clears the entity list and releases the textures loaded for the previous items
			// before new elements are created.
			mCoverFlowItems.Clear();
			ReleaseLoadedTextures();
			
			// Turns off the old tab button first, then records the new tab, so the next call turns
			// off the button set on here.
			RestorePreviousTab();
			mPreviousTab = inSelectedTab;
			
			// All five markers are cleared because the buttons are shared; each tab case then
			// turns on only its own.
			mWallNewIcon.SetActive(false);
			mFloorNewIcon.SetActive(false);
			mWallDecorNewIcon.SetActive(false);
			mFloorDecorNewIcon.SetActive(false);
			mRestBoardDecorNewIcon.SetActive(false);
			
			// Each case sets the header text, sets the tab button on, stores mCurrentTab, shows or
			// hides the sub-tabs and the board button, loads the entities of the remembered
			// sub-tab, and lights the sub-tab markers.
			switch (inSelectedTab)
			{
				case SCDecorativeTabNames.eSCDecorativeTabRestaurant:
				{
					if (mStoreHeaderText != null)
					{
						mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_DECORATIVE_RESTAURANT_HDR", string.Empty));
					}
					
					mTabRestaurantButton.SetState(true);
					mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
					
					// Every sub-tab button is set off before the remembered one is set on below.
					ResetDecorativeSubTabs(false);
					EnableDecorativeSubTabs(true);
					
					// Each sub-tab loads a fixed set of subtypes: wall 2, 4, 10; floor 3, 5; wall
					// deco 9, 12, 22; floor deco 8. SetupOfferTags and the new-item searches use
					// the same groups.
					List<SCGameEntity> entities = new List<SCGameEntity>();
					switch (mRestaurantDecorativeSubTab)
					{
						case SCDecorativeSubTabs.eSCDecorativeSubTabWall:
						{
							mWallButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 2);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 4);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 10);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
						{
							mFloorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
						{
							mWallDecorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 9);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 12);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 22);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
						{
							mFloorDecorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 8);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabRestaurantBoardDecor:
						{
							mRestaurantBoardDecorButton.SetState(true);
							
							// The board sub-tab lists three fixed entities by id instead of a
							// subtype query. The zero-price filter exempts this sub-tab, so free
							// boards stay in the list.
							entities.Add(SCGameEntityManager.Instance.GetGameEntity(SCTileMapScene.kBasicBoardEntityID));
							entities.Add(SCGameEntityManager.Instance.GetGameEntity((uint)SC_ENTITIES.SC_ENTITY_ID_BOARD_ADVANCED));
							entities.Add(SCGameEntityManager.Instance.GetGameEntity(10185));
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						default:
						{
							break;
						}
					}
					
					// Markers count unlocked entities per group across the tab, not just the
					// loaded sub-tab. For example, one entity in subtype 4 and none in 2 or 10
					// still lights the wall marker.
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 2u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 4u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 10u);
					if (newIconCount > 0)
					{
						mWallNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5u);
					if (newIconCount > 0)
					{
						mFloorNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 9u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 12u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 22u);
					if (newIconCount > 0)
					{
						mWallDecorNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 8u);
					if (newIconCount > 0)
					{
						mFloorDecorNewIcon.SetActive(true);
					}
					
					// The board marker counts terrain-type entities of subtype 7, not decoratives.
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeTerrain, 7u);
					if (newIconCount > 0)
					{
						mRestBoardDecorNewIcon.SetActive(true);
					}
					
					break;
				}
				case SCDecorativeTabNames.eSCDecorativeTabKitchen:
				{
					if (mStoreHeaderText != null)
					{
						mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_DECORATIVE_KITCHEN_HDR", string.Empty));
					}
					
					mTabKitchenButton.SetState(true);
					mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
					
					ResetDecorativeSubTabs(false);
					EnableDecorativeSubTabs(true);
					
					// The kitchen has no board sub-tab, so that button is hidden after the shared
					// reset.
					DisableRestaurantBoardTab();
					
					List<SCGameEntity> entities = new List<SCGameEntity>();
					switch (mKitchenDecorativeSubTab)
					{
						case SCDecorativeSubTabs.eSCDecorativeSubTabWall:
						{
							mWallButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 16);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 17);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 21);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
						{
							mFloorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 14);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
						{
							mWallDecorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 19);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 20);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 23);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
						{
							mFloorDecorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 18);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						default:
						{
							break;
						}
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 16u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 17u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 21u);
					if (newIconCount > 0)
					{
						mWallNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 14u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15u);
					if (newIconCount > 0)
					{
						mFloorNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 19u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 20u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 23u);
					if (newIconCount > 0)
					{
						mWallDecorNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 18u);
					if (newIconCount > 0)
					{
						mFloorDecorNewIcon.SetActive(true);
					}
					
					break;
				}
				case SCDecorativeTabNames.eSCDecorativeTabBackyard:
				{
					if (mStoreHeaderText != null)
					{
						mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_DECORATIVE_BACKYARD_HDR", string.Empty));
					}
					
					// The backyard hides both the board button and, below, the whole sub-tab
					// panel; its list is subtypes 11 and 24 alone.
					DisableRestaurantBoardTab();
					
					mTabBackyardButton.SetState(true);
					mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabBackyard;
					
					List<SCGameEntity> entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 11);
					mCoverFlowItems.AddRange(entities);
					entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 24);
					mCoverFlowItems.AddRange(entities);
					
					// No sub-tab buttons or markers for the backyard, so none of them is set on.
					EnableDecorativeSubTabs(false);
					
					break;
				}
				case SCDecorativeTabNames.eSCDecorativeTabGarden:
				{
					if (mStoreHeaderText != null)
					{
						mStoreHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_DECORATIVE_GARDEN_HDR", string.Empty));
					}
					
					// Null-checked here and in RestorePreviousTab. The garden can still be
					// selected even while its button is hidden by the terrain check.
					if (mTabGardenButton != null)
					{
						mTabGardenButton.SetState(true);
					}
					
					mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
					
					ResetDecorativeSubTabs(false);
					EnableDecorativeSubTabs(true);
					
					DisableRestaurantBoardTab();
					
					List<SCGameEntity> entities = new List<SCGameEntity>();
					switch (mGardenDecorativeSubTab)
					{
						case SCDecorativeSubTabs.eSCDecorativeSubTabWall:
						{
							mWallButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 27);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 28);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 32);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
						{
							mFloorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 25);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
						{
							mWallDecorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 30);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 31);
							mCoverFlowItems.AddRange(entities);
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 33);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						case SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
						{
							mFloorDecorButton.SetState(true);
							
							entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 29);
							mCoverFlowItems.AddRange(entities);
							
							break;
						}
						default:
						{
							break;
						}
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 27u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 28u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 32u);
					if (newIconCount > 0)
					{
						mWallNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 25u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26u);
					if (newIconCount > 0)
					{
						mFloorNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 30u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 31u);
					newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 33u);
					if (newIconCount > 0)
					{
						mWallDecorNewIcon.SetActive(true);
					}
					
					newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 29u);
					if (newIconCount > 0)
					{
						mFloorDecorNewIcon.SetActive(true);
					}
					
					break;
				}
				default:
				{
					break;
				}
			}
			
			// Removal happens before sorting and before the index search, so indices refer to the
			// final, shown list.
			RemoveSpecialEventDecorIfNotGot();
			
			// Besides ordering, this drops entities with no price unless the restaurant sub-tab is
			// the board one.
			SortCoverFlowItems();
			
			// Check for a newly unlocked entity
			for (int i = 0; i < mCoverFlowItems.Count; i++)
			{
				// The first new item in display order becomes the selection. With none, the index
				// keeps the value set before the call, for example 0 from
				// SelectTabAndSlideCoverFlow.
				SCGameEntity currentEntity = mCoverFlowItems[i];
				if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
				{
					mSelectedItemIndex = i;
					break;
				}
			}
			
			// Carousel layout: on iPad, elements are 225 apart and lowered by 45; elsewhere they
			// are 125 apart and lowered by 25. Both show one element at each end with a scale
			// value of 3.
			CoverFlowInfo coverFlowInfo = new CoverFlowInfo();
			if (SCUtilities.IsDeviceIPad())
			{
				// numberOfElements must equal the number of items GetElementsForEntities returns,
				// since both come from mCoverFlowItems.
				coverFlowInfo.numberOfElements = mCoverFlowItems.Count;
				coverFlowInfo.gapBetweenElement = 225;
				coverFlowInfo.visibleCountOfElementInOneEnd = 1;
				coverFlowInfo.elementSize = mElementSize;
				coverFlowInfo.elementScaleValue = 3.0f;
				coverFlowInfo.elementYDisplacementValue = -45.0f;
			}
			else
			{
				coverFlowInfo.numberOfElements = mCoverFlowItems.Count;
				coverFlowInfo.gapBetweenElement = 125;
				coverFlowInfo.visibleCountOfElementInOneEnd = 1;
				coverFlowInfo.elementSize = mElementSize;
				coverFlowInfo.elementScaleValue = 3.0f;
				coverFlowInfo.elementYDisplacementValue = -25.0f;
			}

			// Elements are created after the list is final and after mSelectedItemIndex is chosen,
			// because their image loads are staggered by their distance from the selection.
			List<CoverFlowItem> coverFlowItems = GetElementsForEntities();
			// The old elements are reset before the new ones are added, so the carousel holds only
			// the current tab's items.
			mCoverFlowElement.ResetCoverFlow();
			mCoverFlowElement.InitializeAndCreateCoverFlowElements(coverFlowInfo, coverFlowItems);
			
			mTabNewRestaurantNotif.SetActive(false);
			// Tab badges sum unlocked counts over all of a tab's subtypes, whatever the current
			// tab is. For example, two new entities in subtype 4 and one in 8 make the restaurant
			// badge read "3".
			newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 2u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 4u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 10u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 9u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 12u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 22u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 8u);
			if (newIconCount > 0)
			{
				mTabNewRestaurantNotif.SetActive(true);
				mTabNewRestaurantNotifText.text = string.Format("{0}", newIconCount);
			}
			
			mTabNewKitchenNotif.SetActive(false);
			newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 16u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 17u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 21u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 14u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 19u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 20u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 23u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 18u);
			if (newIconCount > 0)
			{
				mTabNewKitchenNotif.SetActive(true);
				mTabNewKitchenNotifText.text = string.Format("{0}", newIconCount);
			}
			
			mTabNewBackyardNotif.SetActive(false);
			newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 11u);
			newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 24u);
			if (newIconCount > 0)
			{
				mTabNewBackyardNotif.SetActive(true);
				mTabNewBackyardNotifText.text = string.Format("{0}", newIconCount);
			}
			
			// The garden badge is null-checked and, as with its tab button, shown only once
			// terrain group 20 is unlocked.
			if (mTabNewGardenNotif != null)
			{
				mTabNewGardenNotif.SetActive(false);
				newIconCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 27u);
				newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 28u);
				newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 32u);
				newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 25u);
				newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26u);
				newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 30u);
				newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 31u);
				newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 33u);
				newIconCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, 29u);
				if (newIconCount > 0 && SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
				{
					mTabNewGardenNotif.SetActive(true);
					mTabNewGardenNotifText.text = string.Format("{0}", newIconCount);
				}
			}
			
			// Runs last because it reads the mCurrentTab set by the cases above.
			ShowOfferTagsOnSubTabs();
		}
		
		/// <summary>
		/// For one main tab (0 restaurant, 1 kitchen, 2 backyard, 3 garden), finds the first
		/// sub-tab group holding a newly unlocked entity and points mCurrentTab and that tab's
		/// sub-tab at it. Unlike CheckForNewItemIndex, it leaves mSelectedItemIndex alone;
		/// SelectTab finds the index afterwards.
		/// </summary>
		public void CheckForNewItemIndexAtIndex(int inSelectedTab)
		{
			bool isNewItemFound = false;
			List<SCGameEntity> entityList = new List<SCGameEntity>();
			List<SCGameEntity> tempList = new List<SCGameEntity>();
			
			// Groups are searched in the order wall, floor, wall deco, floor deco, and the first
			// hit stops the search. With new items in both floor and wall deco, floor is chosen.
			switch (inSelectedTab)
			{
				case 0:
				{
					entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 2);
					tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 4);
					entityList.AddRange(tempList);
					
					tempList.Clear();
					tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 10);
					entityList.AddRange(tempList);
					// Filtering and sorting here use the same rules as the carousel list, so a
					// free entity removed there is not found here either.
					SortEntities(entityList);
					for (int i = 0; i < entityList.Count; i++)
					{
						SCGameEntity currentEntity = entityList[i];
						if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
						{
							mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
							mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
							isNewItemFound = true;
							break;
						}
					}
					
					// Each later group runs only when the earlier ones held nothing new, so
					// isNewItemFound carries the result between blocks.
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5);
						entityList.AddRange(tempList);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
								mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 9);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 12);
						entityList.AddRange(tempList);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 22);
						entityList.AddRange(tempList);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
								mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 8);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
								mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					break;
				}
				// Kitchen groups in the same order: 16, 17, 21; then 14, 15; then 19, 20, 23; then
				// 18.
				case 1:
				{
					entityList.Clear();
					entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 16);
					tempList.Clear();
					tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 17);
					entityList.AddRange(tempList);
					tempList.Clear();
					tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 21);
					entityList.AddRange(tempList);
					SortEntities(entityList);
					for (int i = 0; i < entityList.Count; i++)
					{
						SCGameEntity currentEntity = entityList[i];
						if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
						{
							mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
							mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
							isNewItemFound = true;
							break;
						}
					}
					
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 14);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15);
						entityList.AddRange(tempList);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
								mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 19);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 20);
						entityList.AddRange(tempList);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 23);
						entityList.AddRange(tempList);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
								mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 18);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
								mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					break;
				}
				// The backyard has a single group and no sub-tab to store, so a hit only sets
				// mCurrentTab.
				case 2:
				{
					entityList.Clear();
					entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 11);
					tempList.Clear();
					tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 24);
					entityList.AddRange(tempList);
					SortEntities(entityList);
					for (int i = 0; i < entityList.Count; i++)
					{
						SCGameEntity currentEntity = entityList[i];
						if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
						{
							mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabBackyard;
							isNewItemFound = true;
							break;
						}
					}
					
					break;
				}
				// Garden groups in the same order: 27, 28, 32; then 25, 26; then 30, 31, 33; then
				// 29.
				case 3:
				{
					entityList.Clear();
					entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 27);
					tempList.Clear();
					tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 28);
					entityList.AddRange(tempList);
					tempList.Clear();
					tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 32);
					entityList.AddRange(tempList);
					SortEntities(entityList);
					for (int i = 0; i < entityList.Count; i++)
					{
						SCGameEntity currentEntity = entityList[i];
						if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
						{
							mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
							mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
							isNewItemFound = true;
							break;
						}
					}
					
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 25);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26);
						entityList.AddRange(tempList);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
								mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 30);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 31);
						entityList.AddRange(tempList);
						tempList.Clear();
						tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 33);
						entityList.AddRange(tempList);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
								mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					if (!isNewItemFound)
					{
						entityList.Clear();
						entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 29);
						SortEntities(entityList);
						for (int i = 0; i < entityList.Count; i++)
						{
							SCGameEntity currentEntity = entityList[i];
							if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
							{
								mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
								mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
								isNewItemFound = true;
								break;
							}
						}
					}
					
					break;
				}
				default:
				{
					break;
				}
			}
		}
		
		/// <summary>
		/// Searches every tab's groups in one fixed order: restaurant, kitchen, backyard, garden,
		/// and within each wall, floor, wall deco, floor deco. It stops at the first newly unlocked
		/// entity, setting mSelectedItemIndex, mCurrentTab and the tab's sub-tab, and returns
		/// whether one was found; when none is found the fields are left unchanged.
		/// </summary>
		public bool CheckForNewItemIndex()
		{
			bool isNewItemFound = false;
			// The restaurant wall group (2, 4, 10) is built into one list and then filtered and
			// sorted, so the index found matches the position SelectTab's sorted list would give.
			List<SCGameEntity> entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 2);
			List<SCGameEntity> tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 4);
			entityList.AddRange(tempList);
			
			tempList.Clear();
			tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 10);
			entityList.AddRange(tempList);
			// Sorting happens before the scan; without it the index found would not line up with
			// the carousel order.
			SortEntities(entityList);
			
			for (int i = 0; i < entityList.Count; i++)
			{
				SCGameEntity currentEntity = entityList[i];
				if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
				{
					// The index is the position within this group's sorted list. SelectTab also
					// removes special-event items the user has not received and recomputes the
					// index when it finds a new item in its own list.
					mSelectedItemIndex = i;
					mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
					mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
					isNewItemFound = true;
					break;
				}
			}
			
			// Every later block is skipped once an item has been found, so the earliest group in
			// the order wins.
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
						mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 9);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 12);
				entityList.AddRange(tempList);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 22);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
						mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 8);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
						mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			// Kitchen groups come after all restaurant groups; for example, a new kitchen wall
			// item is chosen only when no restaurant group has one.
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 16);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 17);
				entityList.AddRange(tempList);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 21);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
						mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 14);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
						mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 19);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 20);
				entityList.AddRange(tempList);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 23);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
						mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 18);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
						mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			// The backyard block sets only the index and mCurrentTab, since the backyard keeps no
			// sub-tab.
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 11);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 24);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabBackyard;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 27);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 28);
				entityList.AddRange(tempList);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 32);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
						mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 25);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
						mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 30);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 31);
				entityList.AddRange(tempList);
				tempList.Clear();
				tempList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 33);
				entityList.AddRange(tempList);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
						mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			if (!isNewItemFound)
			{
				entityList.Clear();
				entityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 29);
				SortEntities(entityList);
				for (int i = 0; i < entityList.Count; i++)
				{
					SCGameEntity currentEntity = entityList[i];
					if (SCGameStateManager.Instance.IsNewUnlockedItem(currentEntity.GetEntityID()))
					{
						mSelectedItemIndex = i;
						mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
						mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
						isNewItemFound = true;
						break;
					}
				}
			}
			
			// True tells LoadPreviousState to select the tab set here and ignore saved state.
			return isNewItemFound;
		}
		
		/// <summary>
		/// Shows or hides the whole sub-tab panel; only the backyard passes false.
		/// </summary>
		public void EnableDecorativeSubTabs(bool inState)
		{
			mSubTabsPanel.SetActive(inState);
		}
		
		/// <summary>
		/// Sets only the wall, floor, wall-deco and floor-deco buttons. The board button is set by
		/// SelectTab's board case, turned off by RestoreDecorativeSubTabs or hidden by
		/// DisableRestaurantBoardTab.
		/// </summary>
		public void ResetDecorativeSubTabs(bool inState)
		{
			mWallButton.SetState(inState);
			mFloorButton.SetState(inState);
			mWallDecorButton.SetState(inState);
			mFloorDecorButton.SetState(inState);
		}
		
		/// <summary>
		/// Turns off the button of the current tab's remembered sub-tab, so that after the caller
		/// changes the sub-tab only the new button ends up on. The backyard has no remembered
		/// sub-tab and falls back to wall.
		/// </summary>
		public void RestoreDecorativeSubTabs()
		{
			SCDecorativeSubTabs currentSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
			
			if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
			{
				currentSubTab = mRestaurantDecorativeSubTab;
			}
			else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
			{
				currentSubTab = mKitchenDecorativeSubTab;
			}
			else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
			{
				currentSubTab = mGardenDecorativeSubTab;
			}
			
			// A wall fallback for the backyard just turns off the wall button, which the backyard
			// does not show.
			switch (currentSubTab)
			{
				case SCDecorativeSubTabs.eSCDecorativeSubTabWall:
				{
					mWallButton.SetState(false);
					break;
				}
				case SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
				{
					mFloorButton.SetState(false);
					break;
				}
				case SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
				{
					mWallDecorButton.SetState(false);
					break;
				}
				case SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
				{
					mFloorDecorButton.SetState(false);
					break;
				}
				case SCDecorativeSubTabs.eSCDecorativeSubTabRestaurantBoardDecor:
				{
					mRestaurantBoardDecorButton.SetState(false);
					break;
				}
				default:
				{
					break;
				}
			}
		}
		
		/// <summary>
		/// Creates one carousel element per entity in mCoverFlowItems, in the same order. Each
		/// element loads its image after a delay that grows with its distance from the selection,
		/// and newly unlocked entities get a NEW label.
		/// </summary>
		public List<CoverFlowItem> GetElementsForEntities()
		{
			List<CoverFlowItem> listCoverFlowItems = new List<CoverFlowItem>();
			
			for (int i = 0; i < mCoverFlowItems.Count; i++)
			{
				SCGameEntity entity = mCoverFlowItems[i];
				
				// Each element is a fresh instance of the prefab; the returned components go to
				// the carousel, which places them.
				GameObject customElement = GameObject.Instantiate(mCoverFlowItemGORef);
				CoverFlowItem coverItem = customElement.GetComponent<CoverFlowItem>();
				// The element's frame matches mElementSize, so elements built before SetupScene
				// measured the carousel would be zero-sized.
				coverItem.SetFrame(CGeometry.CRectMake(0f, 0f, mElementSize.width, mElementSize.height));
				coverItem.SetColor(SCDefaults.SC_CLEAR_COLOR);

				// Distance in the list from the selected item. When the selection is 0 this is
				// just i, which equals |i − 0| anyway.
				int distance = i;
				if (mSelectedItemIndex > 0)
				{
					distance = Mathf.Abs(i - mSelectedItemIndex);
				}

				// Images load outward from the selection: with selection 5, the element at 9 waits
				// four offset delays and the one at 5 waits none.
				float waitTime = SC_ITEM_LOAD_OFFSET_DELAY * distance;
				// While the dialog is still loading, the three nearest elements (distance 0 to 2)
				// load at once, and farther ones wait an extra start delay plus a skip delay on
				// top of their distance delay.
				if (mIsDialogLoading)
				{
					if (distance < 3)
					{
						waitTime = 0.0f;
					}
					else
					{
						waitTime += SC_ITEM_LOAD_START_DELAY + SC_ITEM_LOAD_OFFSET_DELAY_SKIP;
					}
				}
				
				// The delayed call is tied to customElement, and the entity and image are captured
				// per iteration, so each callback loads its own entity's image into its own
				// element.
				LeanTween.delayedCall(customElement, waitTime, delegate() {
					LoadEntityImageToElement(entity, coverItem.mItemImage, false);
				});
				
				// NEW needs the entity to be newly unlocked and its star requirement met; an
				// entity needing 4 stars shows no label at 3 stars even if it is new.
				int StarEntity = SCStarRatingConfigManager.Instance ().GetUnlockStarLevel ((int)entity.GetEntityID ());
				int StarLevel = (int) SCUserDetailsManager.Instance.GetStarRating();
				
				if( SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()) && StarEntity <= StarLevel)
				{
					CSize newIconSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);
					// The label is placed from the element and icon sizes: x = (0.75·width −
					// iconWidth/2)·0.5 and y = (0.25·height + iconHeight)·0.5. For a 210-wide
					// element and a 40-wide icon, x = (157.5 − 20)·0.5 = 68.75.
					UIUtilities.AddLocalizedText("NEW", customElement.transform, CGeometry.CRectMake(((mElementSize.width * 0.75f) - (newIconSize.width / 2)) * 0.5f, ((mElementSize.height * 0.25f) + (newIconSize.height)) * 0.5f, newIconSize.width, newIconSize.height), 0f);
				}
				
				listCoverFlowItems.Add(coverItem);
			}
			
			return listCoverFlowItems;
		}
		
		/// <summary>
		/// Turns off the button of mPreviousTab. SelectTab calls it before setting the new button
		/// on and recording the new tab.
		/// </summary>
		public void RestorePreviousTab()
		{
			switch (mPreviousTab)
			{
				case SCDecorativeTabNames.eSCDecorativeTabRestaurant:
				{
					mTabRestaurantButton.SetState(false);
					break;
				}
				case SCDecorativeTabNames.eSCDecorativeTabKitchen:
				{
					mTabKitchenButton.SetState(false);
					break;
				}
				case SCDecorativeTabNames.eSCDecorativeTabBackyard:
				{
					mTabBackyardButton.SetState(false);
					break;
				}
				case SCDecorativeTabNames.eSCDecorativeTabGarden:
				{
					if (mTabGardenButton != null)
					{
						mTabGardenButton.SetState(false);
					}
					break;
				}
				default:
				{
					break;
				}
			}
		}
		
		/// <summary>
		/// UpdateDescription must run before UpdateControls: the description step sets texts, icons
		/// and some button states, and the controls step then sets the final interactable and gray
		/// states for lock and purchase rules.
		/// </summary>
		public void UpdateScene()
		{
			UpdateDescription();
			UpdateControls();
		}
		
		/// <summary>
		/// Fills the lower panel from the selected entity: the lock state and message, the deco and
		/// storage values, the price or PLACE label with its icon, and the normal or offer buy
		/// block. With an empty list it shows fixed texts and disables the buy button.
		/// </summary>
		public void UpdateDescription()
		{
			if (mCoverFlowItems.Count > 0)
			{
				// The index is used without a bounds check, so it must be below Count whenever the
				// list is non-empty.
				SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
				
				uint localLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
				uint unlockLevel = SCGameStateManager.Instance.GetGameEntityUnlockLevel(entity);
				int unlockStar = SCStarRatingConfigManager.Instance ().GetUnlockStarLevel ((int)entity.GetEntityID ());
				int localStar = (int) SCUserDetailsManager.Instance.GetStarRating();

				// True when the item is in storage, so the button reads PLACE instead of a price.
				// It decides below whether the price icon is set and which amount the offer block
				// shows.
				bool isPlaceState = false;
				// The buy text goes back to its captured position first; the PLACE cases below
				// move it to mPlaceTextHolder.
				mBuyButtonText.transform.localPosition = mBuyBtnTxtInitPos;

				// Locked when there is no star requirement and the unlock level is above the
				// player's, or when the star requirement is above the player's rating. For
				// example, stars 0 with level 10 at player level 8 is locked; stars 2 with player
				// rating 3 is unlocked whatever the level.
				if ( (unlockStar == 0 && unlockLevel > localLevel) || unlockStar > localStar )
				{
					// A star requirement takes priority for the message: "UNLOCKS_AT_STAR_LEVEL"
					// is filled with the star count. Otherwise "UNLOCKS_AT_LEVEL" is filled with
					// the unlock level.
					if(  unlockStar != 0 && unlockStar > localStar )
					{
						string key = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_STAR_LEVEL", string.Empty);
						if(mDescriptionText != null && SCUtilities.IsDeviceIPad())
						{
							mDescriptionText.text = CUtilities.CStringWithFormat(key, unlockStar);
						}
						if (mLockedText != null)
						{
							mLockedText.text = CUtilities.CStringWithFormat(key, unlockStar);
						}
						
						if (mStarUnlockText != null)
						{
							mStarUnlockText.SetText( CUtilities.CStringWithFormat(key, unlockStar) );
						}
					}
					else if( unlockStar == 0)
					{
						string key = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL", string.Empty);
						if(mDescriptionText != null && SCUtilities.IsDeviceIPad())
						{
							mDescriptionText.text = CUtilities.CStringWithFormat(key, unlockLevel);
						}
						if (mLockedText != null)
						{
							mLockedText.text = CUtilities.CStringWithFormat(key, unlockLevel);
						}
						
						if (mStarUnlockText != null)
						{
							mStarUnlockText.SetText( CUtilities.CStringWithFormat(key, unlockLevel) );
						}
					}

					// Locked items still show their deco value and stock count, but the
					// description text and the extra value block are hidden.
					int countInStock = SCGameStateManager.Instance.GetCountInStock((int)entity.GetEntityID());
					mCountText.text = string.Empty;
					mLock.SetActive(true);
					mLockBg.SetActive(true);
					mLockedUI.SetActive(true);
					// The description is hidden while the locked panel is shown; the unlocked
					// branch turns it back on.
					mDescriptionText.gameObject.SetActive(false);
					
					if (mLockedText != null)
					{
						mLockedText.gameObject.SetActive(true);
					}
					
					if (mDecoValText != null)
					{
						mDecoValText.gameObject.SetActive(true);
					}
					
					if (mStorageCountText != null)
					{
						mStorageCountText.gameObject.SetActive(true);
					}
					
					if (mDecoBg != null)
					{
						mDecoBg.SetActive(true);
					}
					
					if (mStorageBg != null)
					{
						mStorageBg.SetActive(true);
					}
					
					// The extra value block is hidden for every locked item; the unlocked branch
					// shows it only for special decorative entities.
					if (mXpBg != null)
					{
						mXpBg.SetActive(false);
					}
					
					if (mXpCountText != null)
					{
						mXpCountText.gameObject.SetActive(false);
					}
					
					if (mDecoValText != null)
					{
						// The values are formatted with CUtilities.CStringWithFormat using a "%d"
						// format, the same call the unlocked branch uses below.
						mDecoValText.text = CUtilities.CStringWithFormat("%d", entity.GetDecorPoint());
					}
					
					if (mStorageCountText != null)
					{
						mStorageCountText.text = CUtilities.CStringWithFormat("%d", countInStock);
					}
					
					mCoinIcon.gameObject.SetActive(true);
				}
				else
				{
					// The stock count decides the button text: above zero means PLACE, otherwise
					// the price.
					int countInStock = SCGameStateManager.Instance.GetCountInStock((int)entity.GetEntityID());

					if (mDescriptionText != null)
					{
						mDescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetDescription(), string.Empty);
					}
					
					// Unlocked items always show "1/1" in the count text.
					mCountText.text = string.Format("{0}/{1}", 1, 1);
					mLock.SetActive(false);
					mLockBg.SetActive(false);
					mLockedUI.SetActive(false);
					mDescriptionText.gameObject.SetActive(true);
					
					if (mLockedText != null)
					{
						mLockedText.gameObject.SetActive(false);
					}
					
					if (mDecoValText != null)
					{
						mDecoValText.gameObject.SetActive(true);
					}
					
					if (mStorageCountText != null)
					{
						mStorageCountText.gameObject.SetActive(true);
					}
					
					if (mDecoBg != null)
					{
						mDecoBg.SetActive(true);
					}
					
					if (mStorageBg != null)
					{
						mStorageBg.SetActive(true);
					}
					
					if (mDecoValText != null)
					{
						mDecoValText.text = CUtilities.CStringWithFormat("%d", entity.GetDecorPoint());
					}
					
					if (mStorageCountText != null)
					{
						mStorageCountText.text = CUtilities.CStringWithFormat("%d", countInStock);
					}
					
					// Special decorative entities show an extra value text built from their earned
					// quantity and their earning duration as a short time string, formatted with
					// "%d/%s".
					if (SCGameEntityManager.Instance.IsSpecialDecorativeEntity(entity.GetEntityID()))
					{
						if (mXpBg != null)
						{
							mXpBg.SetActive(true);
						}
						
						if (mXpCountText != null)
						{
							mXpCountText.gameObject.SetActive(true);
							mXpCountText.text = CUtilities.CStringWithFormat("%d/%s", ((SCUtilityItem)entity).GetQtyOfItemEarned(), SCUtilities.GetShortStringForTime(((SCUtilityItem)entity).GetDuraToEarnItem()));
						}
					}
					else
					{
						if (mXpBg != null)
						{
							mXpBg.SetActive(false);
						}
						
						if (mXpCountText != null)
						{
							mXpCountText.gameObject.SetActive(false);
						}
					}
					
					mNameText.gameObject.SetActive(true);
					mBuyButtonText.transform.localPosition = mBuyBtnTxtInitPos;
					// In stock: the buy text reads PLACE, moves to the holder position, is
					// centred, and the price icon is hidden.
					if (countInStock > 0)
					{
						mBuyButtonText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("PLACE", string.Empty);
						mBuyButtonText.transform.localPosition = mPlaceTextHolder.transform.localPosition;
						mBuyButtonText.alignment = TextAnchor.MiddleCenter;
						mCoinIcon.gameObject.SetActive(false);
						isPlaceState = true;
					}
					else
					{
						// Not in stock: the buy text is reset with the buy style and first set to
						// the coin price. The price selection below replaces it with the price
						// that applies.
						mCoinIcon.gameObject.SetActive(true);
						SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "deco_scene_buy", true, false, false);
						// "{0:n0}" adds group separators and no decimals, so 12500 shows as
						// "12,500" under a culture that uses commas.
						mBuyButtonText.text = string.Format("{0:n0}", entity.GetPriceCoins());
						mBuyButtonText.transform.localPosition = mBuyBtnTxtInitPos;
					}
				}
				
				// The name is set in both the locked and unlocked cases, from the entity's
				// localised name key.
				mNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName(), string.Empty);
				
				int coinPrice = entity.GetPriceCoins();
				int cashPrice = entity.GetPriceCash();
				int hatPrice = entity.GetChefHatsRequired();
				
				// price is the shown amount and the basis of the offer. priceGoldRefilBuy holds
				// the same first nonzero price for the PLACE case, where price is not set.
				int price = 0;
				int priceGoldRefilBuy = 0;
				// Coin price takes precedence over cash, and cash over chef hats; an entity with
				// coins 0, cash 15 and hats 3 shows cash 15 with the cash icon.
				if (!isPlaceState)
				{
					mCoinIcon.transform.localPosition = mCoinIconInitPos;
					// Each branch loads its icon with UIUtilities.FillImage and records the
					// texture's name in mLoadedTextureNames, at most once per name.
					if (coinPrice > 0)
					{
						price = coinPrice;

						UIUtilities.FillImage( mCoinIcon.GetComponent<Image>(), "assets/images/ui_graphics/gameplay_scene/coin_icon.png", delegate(Texture2D texObj) {
							if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
							{
								mLoadedTextureNames.Add(texObj.name);
							}
						  },  "gen_texture/", true);
						mBuyButtonText.text = string.Format("{0:n0}", coinPrice);
					}
					else if (cashPrice > 0)
					{
						price = cashPrice;
						UIUtilities.FillImage( mCoinIcon.GetComponent<Image>(), "assets/images/ui_graphics/gameplay_scene/cash_icon.png", delegate(Texture2D texObj) {
							if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
							{
								mLoadedTextureNames.Add(texObj.name);
							}
						  },  "gen_texture/", true);
						mBuyButtonText.text = string.Format("{0:n0}", cashPrice);
					}
					else if (hatPrice > 0)
					{
						price = hatPrice;
						UIUtilities.FillImage( mCoinIcon.GetComponent<Image>(), "assets/images/ui_graphics/gameplay_scene/chef_hat_standard_icon.png", delegate(Texture2D texObj) {
							if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
							{
								mLoadedTextureNames.Add(texObj.name);
							}
						  },  "gen_texture/", true);
						// The chef-hat icon keeps its captured x and z but sits at y 0.
						Vector3 tempPos = mCoinIconInitPos;
						tempPos.y = 0;

						mCoinIcon.transform.localPosition = tempPos;
						mBuyButtonText.text = hatPrice.ToString();
					}
				}
				// For a stocked item with coin price 500, the button reads PLACE, price stays 0
				// and priceGoldRefilBuy becomes 500 for the offer block.
				if(isPlaceState)
				{
					if(coinPrice > 0)
					{
						priceGoldRefilBuy = coinPrice;
					}
					else if(cashPrice > 0)
					{
						priceGoldRefilBuy = cashPrice;
					}
					else if(hatPrice > 0)
					{
						priceGoldRefilBuy = hatPrice;
					}
				}
				
				// The buy button starts visible and its icon ungreyed on each update; the offer,
				// board and special-event branches below then adjust them.
				mBuyButton.SetActive(true);
				Image_Ext.SetGrayScale( mCoinIcon, false );

				// For placement-checked items that cannot be bought, the offer block is not shown
				// and the item goes to the board or normal branch instead.
				bool shouldShowCoinSales = true;
				if (ShouldCheckToPurchase(entity) && !CanPurchase(entity))
				{
					shouldShowCoinSales = false;
				}

				// An offer shows the offer block in place of the normal buy control, hides the
				// deco and storage values, and fills the top discount banner.
				if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)entity.GetEntityID()) && shouldShowCoinSales)
				{
					mOfferSaleUI.SetActive(true);
					if (mDecoBg != null)
					{
						mDecoBg.SetActive(false);
					}

					if (mStorageBg != null)
					{
						mStorageBg.SetActive(false);
					}
					// Stocked items use priceGoldRefilBuy, so the offer still shows a real
					// original price instead of 0.
					if(isPlaceState)
					{
						price = priceGoldRefilBuy;
					}
					mOfferSaleUIOriVal.text = string.Format("{0}", price);
					
					// The reduced price uses integer arithmetic and truncates: 30% off 1,250 gives
					// (70 × 1250) / 100 = 875, and 15% off 999 gives 84,915 / 100 = 849.
					int offerPercent = SCSalesManager.Instance.GetOfferPercentForDecorativeWithId((int)entity.GetEntityID());
					int reducedPrice = ((100 - offerPercent) * price) / 100;
					mOfferSaleUIOffVal.text = string.Format("{0}", reducedPrice);

					mOfferSaleUIBuy.gameObject.GetComponent<Button>().interactable = true;
					
					// Coin-priced items get the coin icon pair; every other item, chef-hat priced
					// ones included, gets the cash pair.
					if (coinPrice > 0)
					{
						mOfferSaleUICoin.SetActive(true);
						mOfferSaleUIOffCoin.SetActive(true);
						mOfferSaleUICash.SetActive(false);
						mOfferSaleUIOffCash.SetActive(false);
					}
					else
					{
						mOfferSaleUICoin.SetActive(false);
						mOfferSaleUIOffCoin.SetActive(false);
						mOfferSaleUICash.SetActive(true);
						mOfferSaleUIOffCash.SetActive(true);
					}
					// Hides the normal buy button. UpdateControls, which runs next, sets the final
					// gray state of the coin icon.
					ShowNormalBuyControl( false );
					ShowDiscountPanel( true );
					mTopDiscPerc.text = string.Format("{0}%", offerPercent);
				}
				else if (IsEntityRestaurantBoard(entity))
				{
					// Boards skip the offer block. Their buy button is enabled and ungreyed only
					// when the purchase check above allowed it.
					if (shouldShowCoinSales)
					{
						mBuyButton.gameObject.GetComponent<Button>().interactable = true;
						mCoinIcon.SetGrayScale( false );
					}
					else
					{
						mBuyButton.gameObject.GetComponent<Button>().interactable = false;
						mCoinIcon.SetGrayScale( true );
					}

					// If the coin price is zero then we are displaying PLACE instead of the price
					// therefore we should hide the coin holder
					if (entity.GetPriceCoins() == 0)
					{
						// Hides the coin holder and shows PLACE for boards without a coin price.
						mCoinsBg.SetActive(false);
						mBuyButtonText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("PLACE", string.Empty);
						mBuyButtonText.transform.localPosition = mPlaceTextHolder.transform.localPosition;
						mCoinIcon.gameObject.SetActive(false);
					}
				}
				else
				{
					// No offer and not a board: the normal buy control and the deco and storage
					// values are shown, and the discount banner is hidden.
					mOfferSaleUI.SetActive(false);
					if (mDecoBg != null)
					{
						mDecoBg.SetActive(true);
					}
					
					if (mStorageBg != null)
					{
						mStorageBg.SetActive(true);
					}
					ShowNormalBuyControl( true );
					ShowDiscountPanel( false );
				}

				// Special-event items always read PLACE with no price. If any game object of the
				// entity already exists, the buy button is hidden and the icon greyed, so each
				// special-event item is placed at most once from here.
				SCUtilityItem utilityItem = (SCUtilityItem)entity;
				if (utilityItem.IsSpecialEventItem())
				{
					mCoinsBg.SetActive(false);
					mBuyButtonText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("PLACE", string.Empty);
					mBuyButtonText.transform.localPosition = mPlaceTextHolder.transform.localPosition;
					mCoinIcon.gameObject.SetActive(false);

					// An empty result keeps the button visible, so the item can still be placed.
					List<SCGameObject> gameObjectsOfEntityId = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(utilityItem.GetEntityID());
					if (gameObjectsOfEntityId.Count > 0)
					{
						mBuyButton.SetActive(false);
						Image_Ext.SetGrayScale(mCoinIcon, true);
					}
				}
			}
			else
			{
				// Reached when the list is empty, for example a sub-tab whose entities were all
				// filtered out.
				if (mDescriptionText != null)
				{
					mDescriptionText.text = string.Empty;
				}

				mNameText.text = string.Empty;
				// These fixed texts stand in while there is nothing selected.
				mCoinText.text = "1";
				mBuyButtonText.text = "1";
				mCountText.text = "11";
				mBuyButton.gameObject.GetComponent<Button>().interactable = false;
				Image_Ext.SetGrayScale( mCoinIcon, true );
			}
		}
		
		/// <summary>
		/// Shows or hides the top discount banner.
		/// </summary>
		public void ShowDiscountPanel(bool inState)
		{
			mTopDiscPanl.SetActive(inState);
		}
		
		/// <summary>
		/// Shows or hides the normal buy button and passes the same flag to the coin icon's gray
		/// scale.
		/// </summary>
		public void ShowNormalBuyControl(bool inState)
		{
			mBuyButton.SetActive(inState);
			Image_Ext.SetGrayScale( mCoinIcon, inState );
		}
		
		/// <summary>
		/// Alternates the sparkle animation between the two sparkle objects. Each animation calls
		/// this method again when it ends, so the chain keeps running while the sale block stays
		/// active and stops once it is hidden.
		/// </summary>
		public void UpdateSparkleAnimation(object inObject)
		{
			if (mSaleTimeUI != null && mSaleTimeUI.activeSelf)
			{
				// Moves 0 to 1 and 1 to 0. Starting from 0, the first call animates mSparkleAnim2
				// and the next one mSparkleAnim1.
				mSparkleIndex = (mSparkleIndex + 1) % 2;
				if (mSparkleIndex == 0)
				{
					// Passing this method as the end selector is what keeps the chain going;
					// without it each object would sparkle once.
					AnimationManager.Instance().LoadAnimationForElement(mSparkleAnim1, "ui/sparkle_anim", null, null, false, 1, new AnimationDidEndSelector(this.UpdateSparkleAnimation));
				}
				else if (mSparkleIndex == 1)
				{
					AnimationManager.Instance().LoadAnimationForElement(mSparkleAnim2, "ui/sparkle_anim", null, null, false, 1, new AnimationDidEndSelector(this.UpdateSparkleAnimation));
				}
			}
		}
		
		/// <summary>
		/// Runs every frame while the sale block is assigned. It computes the remaining
		/// decorative-sale time, writes it to the time text, and on expiry refreshes the panel,
		/// hides the sale tags and hides the sale block.
		/// </summary>
		public void Update()
		{
			if (mSaleTimeUI != null)
			{
				double _saleTime = 0;
				
				// Remaining time = offer start + duration for the player's in-app segment −
				// current time. For example, start 1000, duration 3600 and now 4000 leave 600 in
				// the time manager's units.
				_saleTime = SCUserDetailsManager.Instance.GetDecorativeOfferStartTime() + SCSaleInfoConfigManager.Instance.GetDecoDuraForSegment(SCGameConfigManager.Instance().GetInAppSegGroupId()) - SCGameTimeManager.Instance().GetCurrentTime();
				
				string uiText = SCUtilities.GetShortStringForTime(_saleTime);
				
				// Anything below 1 counts as expired, so 0.4 remaining already clears the sale.
				// UpdateScene then redraws the panel.
				if (_saleTime < 1)
				{
					UpdateScene();
					HideAllOfferTags();
					mSaleTimeUI.SetActive(false);
				}
				
				// The time text is assigned only when the formatted string differs, so unchanged
				// frames do not touch the text.
				if (mSaleTimeUITimTxt.text != uiText)
				{
					mSaleTimeUITimTxt.text = uiText;
				}
			}
		}
		
		/// <summary>
		/// Sets the final buy-button state for the selected entity. It disables and greys the
		/// button for locked items when SCUserInterfaceManager.ShouldCheck is set, and for
		/// placement-checked items that CanPurchase rejects, and enables it otherwise.
		/// </summary>
		public void UpdateControls()
		{
			if (mCoverFlowItems.Count > 0)
			{
				SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
				
				uint localLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
				uint unlockLevel = SCGameStateManager.Instance.GetGameEntityUnlockLevel(entity);
				int unlockStar = SCStarRatingConfigManager.Instance ().GetUnlockStarLevel ((int)entity.GetEntityID ());
				int localStar = (int) SCUserDetailsManager.Instance.GetStarRating();
				
				// Text is enabled first; only the disabling branches turn it off again.
				Text_Ext.SetButtonTextEnable(mBuyButtonText, true);
				
				
				// Uses the same lock test as UpdateDescription. When ShouldCheck is false, a
				// locked item falls through to the purchase checks instead.
				if ( ((unlockStar == 0 && unlockLevel > localLevel) || unlockStar > localStar) && SCUserInterfaceManager.ShouldCheck )
				{
					mBuyButton.gameObject.GetComponent<Button>().interactable = false;
					mCoinIcon.SetGrayScale( true );
					Text_Ext.SetButtonTextEnable(mBuyButtonText, false);
				}
				else
				{
					// Only wall and floor subtypes and boards are checked against placement;
					// others are purchasable here.
					if (ShouldCheckToPurchase(entity))
					{
						if (CanPurchase(entity))
						{
							mBuyButton.gameObject.GetComponent<Button>().interactable = true;
							mCoinIcon.SetGrayScale( false );
							SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "deco_scene_buy", true, false, false);
						}
						else
						{
							mBuyButton.gameObject.GetComponent<Button>().interactable = false;
							mCoinIcon.SetGrayScale( true );
							Text_Ext.SetButtonTextEnable(mBuyButtonText, false);
							// The offer block's buy button is disabled too, so neither purchase
							// path stays available for a rejected item.
							mOfferSaleUIBuy.GetComponent<Button>().interactable = false;
						}
					}
					else
					{
						mBuyButton.gameObject.GetComponent<Button>().interactable = true;
						mCoinIcon.SetGrayScale( false );
						SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "deco_scene_buy", true, false, false);
					}
				}

			}
		}
		
		/// <summary>
		/// Re-enables the buy button, ungreys its icon and restyles its text when the list is
		/// non-empty.
		/// </summary>
		public void RefreshDecorativeScene()
		{
			if (mCoverFlowItems.Count > 0)
			{
				mBuyButton.gameObject.GetComponent<Button>().interactable = true;
				mCoinIcon.SetGrayScale( false );
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonText, "deco_scene_buy", false, false, false);
			}
		}
		
		/// <summary>
		/// Saves state before closing so the next SetupScene can restore it. Then it drops this
		/// object's scheduled selectors, hides the banner, and lets the base close the dialog.
		/// </summary>
		public override void CloseDialog()
		{
			// Runs first, while mCurrentTab, the sub-tabs and mSelectedItemIndex still hold this
			// showing's values.
			SaveCurrentState();
			
			// Scheduled callbacks registered for this object are removed so none of them fire
			// after the dialog closes.
			CTimeManager.Instance().RemoveAllSelectorsForObject(this);
			
			SCAdManager.Instance.HideBannerAd(SCBannerAdConfigId.eSCBannerAdConfigIdDecor);
			
			base.CloseDialog();
		}
		
		/// <summary>
		/// Starts placing the selected entity through the interface manager and closes the dialog.
		/// The offer block's buy button leads here as well.
		/// </summary>
		public void BuyButtonTapped()
		{
			// Needs a non-empty list and a valid index; otherwise the indexer throws
			// ArgumentOutOfRangeException.
			SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
			
			// The entity's type and id are passed on, and CloseDialog then saves this selection
			// for the next showing.
			SCUserInterfaceManager.Instance().AddNewGameObject(entity.GetEntityType(), entity.GetEntityID(), true);
			
			CloseDialog();
		}
		
		/// <summary>
		/// Carousel callback for a new selection. It closes the info tab when the newly chosen item
		/// is locked, stores the index, refreshes the panel, hides the discount banner and reports
		/// the entity to MarkAsVisitedForUnlockedEnity.
		/// </summary>
		public void SelectedCoverFlowElementIndex(int inIndex)
		{
			// Re-selecting the same index skips the lock check but still refreshes everything
			// below.
			if (mSelectedItemIndex != inIndex)
			{
				SCGameEntity entity = mCoverFlowItems[inIndex];
				int unlockStar = SCStarRatingConfigManager.Instance ().GetUnlockStarLevel ((int)entity.GetEntityID ());
				// Same lock rule as UpdateDescription, but it uses the entity's own GetUnlockLevel
				// instead of the game state's unlock level.
				if((unlockStar == 0 && entity.GetUnlockLevel() > SCUserDetailsManager.Instance.GetCurrentLevelNumber()) || unlockStar > (int) SCUserDetailsManager.Instance.GetStarRating())
				{
					if(GetInfoTabState())
					{
						SetInfoTabState(false, true);
					}
				}
			}
			
			// Stored before UpdateScene, which reads it for the entity to show.
			mSelectedItemIndex = inIndex;

			UpdateScene();

			// Hides the banner even when UpdateScene has just shown it for an offer.
			// ReachedToIndex runs UpdateScene alone and leaves the banner as set.
			ShowDiscountPanel(false);

			if (mCoverFlowItems.Count > 0)
			{
				// Guarded by the Count check, so an empty list never reaches the indexer here.
				SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity(mCoverFlowItems[mSelectedItemIndex].GetEntityID());
			}
		}
		
		/// <summary>
		/// The discount banner is hidden while the carousel is dragged and when the touch ends.
		/// </summary>
		public void CoverFlowTouchesMoved()
		{
			mTopDiscPanl.SetActive(false);
		}
		
		public void CoverFlowTouchesEnded()
		{
			mTopDiscPanl.SetActive(false);
		}
		
		/// <summary>
		/// Carousel callback that refreshes the panel without changing mSelectedItemIndex.
		/// </summary>
		public void ReachedToIndex(int inIndex)
		{
			UpdateScene();
		}
		
		/// <summary>
		/// Reports open whenever mTop is assigned. The result does not depend on the info tab's own
		/// state.
		/// </summary>
		public bool GetInfoTabState()
		{
			bool isOpen = false;
			if (mTop != null)
			{
				isOpen = true;
			}
			return isOpen;
		}
		
		/// <summary>
		/// Sets the info tab to inState when both it and mTop exist, then always shows the
		/// description panel. shouldAnimate is not read.
		/// </summary>
		public void SetInfoTabState(bool inState, bool shouldAnimate)
		{
			if (mTop != null && mInfoTab != null)
			{
				mInfoTab.SetState(inState);
				SetDescriptionPanelState(true);
			}
		}
		
		/// <summary>
		/// Shows or hides the description text and panel, but only when the bottom panel exists.
		/// </summary>
		public void SetDescriptionPanelState(bool inState)
		{
			if (mBottom != null)
			{
				if (mDescriptionText != null)
				{
					mDescriptionText.gameObject.SetActive(inState);
				}
				
				if (mDescriptionPanel != null)
				{
					mDescriptionPanel.SetActive(inState);
				}
			}
		}
		
		/// <summary>
		/// Slides the bottom panel up or down with a linear LeanTween move at the interface
		/// manager's panel speed. Direction −1 and any other value pick different end points.
		/// </summary>
		public void ShowSubBgAnimation(int inMoveDirection)
		{
			RectTransform bottomPanel = mBottom.GetComponent<RectTransform>();
			CRect bottomPanelBounds = CGeometry.CRectMake(bottomPanel.rect.x, bottomPanel.rect.y, bottomPanel.rect.width, bottomPanel.rect.height);
			
			// relativeY = origin.y − (mInitialPlaceForBottomElement − height). With origin.y −100,
			// height 200 and a baseline of 50, relativeY = −100 − (50 − 200) = 50.
			float relativeY = bottomPanelBounds.origin.y - (mInitialPlaceForBottomElement - bottomPanelBounds.size.height);
			float endPointY;
			// Continuing that example, direction −1 ends at −100 + 50 = −50, and any other
			// direction ends at −100 + (200 − 50) = 50.
			if (inMoveDirection == -1)
			{
				endPointY = bottomPanelBounds.origin.y + relativeY;
			}
			else
			{
				endPointY = bottomPanelBounds.origin.y + (bottomPanelBounds.size.height - relativeY);
			}
			
			// Moves the panel's local y only, so x and z keep their values.
			LeanTween.moveLocalY(mBottom, endPointY, SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed).setEase(LeanTweenType.linear);
		}

		/// <summary>
		/// True for the subtypes whose placement must be checked before buying, plus the three
		/// board entities. The subtypes are the first of each wall group (2, 16, 27) and the first
		/// of each floor group (3, 14, 25) that SelectTab loads.
		/// </summary>
		public bool ShouldCheckToPurchase(SCGameEntity inEntity)
		{
			bool should_check = false;
			uint type = inEntity.GetEntitySubType();
			if (  type == 3u 
				|| type == 14u
				|| type == 25u
				|| type == 2u 
				|| type == 16u
				|| type == 27u
				|| IsEntityRestaurantBoard(inEntity)
			)
			{
				should_check = true;
			}
			return should_check;
		}

		/// <summary>
		/// Decides whether a placement-checked entity can be bought; unchecked entities return
		/// true. Wall and floor subtypes look at the visible base object and allow buying when it
		/// belongs to a different entity. Boards are allowed unless the first id in the current
		/// board list is this entity.
		/// </summary>
		public bool CanPurchase(SCGameEntity inEntity)
		{
			// Starts true so entities outside the checked set pass straight through.
			bool can_purchase = true;
			if( ShouldCheckToPurchase(inEntity) )
			{
				// Checked entities must be SCTiledGameEntity; any other type makes this cast throw
				// InvalidCastException.
				SCTiledGameEntity t_entity = (SCTiledGameEntity)inEntity;
				List<SCTileRegions> placement_tiles = t_entity.GetPlacementRegions();
				// From here the result is false unless a region proves otherwise; with no
				// placement regions the entity cannot be bought.
				can_purchase = false;
				for(int i = 0; i < placement_tiles.Count; i++ )
				{
					SCTileRegions placement_tile = placement_tiles[i];
					uint type = inEntity.GetEntitySubType();
					// The subtype picks which manager to ask. Walls query by region, with the enum
					// cast to int; floors query by entity type and id, so for floors the region
					// only drives the repeat count.
					if( type == 2u )
					{
						// Only the first visible object id is compared. An empty list or a missing
						// object leaves this region false and the loop moves on.
						List<int> visible_object_list = SCWallManager.Instance.GetVisibleBaseObjectListForGIDAndLayer((int)placement_tile);
						
						if( visible_object_list.Count > 0 )
						{
							SCGameObject visible_object = SCGameObjectManager.Instance.GetGameObjectFromId((uint)visible_object_list[0]);
							if( visible_object != null )
							{
								SCGameEntity game_entity = visible_object.GetGameEntityRef();
								// A different entity already showing there means buying this one
								// would change something, so the loop stops with true. A match
								// with this entity's own id leaves the result false.
								if( game_entity.GetEntityID() != inEntity.GetEntityID() )
								{
									can_purchase = true;
									break;
								}
							}
						}
					}
					else if( type == 16u )
					{
						List<int> visible_object_list = SCWallManager.Instance.GetVisibleKitchenBaseObjectListForGIDAndLayer((int)placement_tile);

						if( visible_object_list.Count > 0 )
						{
							SCGameObject visible_object = SCGameObjectManager.Instance.GetGameObjectFromId((uint)visible_object_list[0]);
							if( visible_object != null )
							{
								SCGameEntity game_entity = visible_object.GetGameEntityRef();
								if( game_entity.GetEntityID() != inEntity.GetEntityID() )
								{
									can_purchase = true;
									break;
								}
							}
						}
					}
					else if( type == 3u )
					{
						// Floor lookups use the entity's type and id, not the region being looped
						// over.
						List<int> visible_object_list = SCFloorManager.Instance.GetVisibleBaseObjectListForGIDAndLayer(inEntity.GetEntityType(), inEntity.GetEntityID());

						if( visible_object_list.Count > 0 )
						{
							SCGameObject visible_object = SCGameObjectManager.Instance.GetGameObjectFromId((uint)visible_object_list[0]);
							if( visible_object != null )
							{
								SCGameEntity game_entity = visible_object.GetGameEntityRef();
								if( game_entity.GetEntityID() != inEntity.GetEntityID() )
								{
									can_purchase = true;
									break;
								}
							}
						}
					}
					else if( type == 14u )
					{
						List<int> visible_object_list = SCFloorManager.Instance.GetVisibleKitchenBaseObjectListForGIDAndLayer(inEntity.GetEntityType(), inEntity.GetEntityID());
					
						if( visible_object_list.Count > 0 )
						{
							SCGameObject visible_object = SCGameObjectManager.Instance.GetGameObjectFromId((uint)visible_object_list[0]);
							if( visible_object != null )
							{
								SCGameEntity game_entity = visible_object.GetGameEntityRef();
								if( game_entity.GetEntityID() != inEntity.GetEntityID() )
								{
									can_purchase = true;
									break;
								}
							}
						}
					}
					else if( type == 27u )
					{
						List<int> visible_object_list = SCWallManager.Instance.GetVisibleGardenBaseObjectListForGIDAndLayer((int)placement_tile);
					
						if( visible_object_list.Count > 0 )
						{
							SCGameObject visible_object = SCGameObjectManager.Instance.GetGameObjectFromId((uint)visible_object_list[0]);
							if( visible_object != null )
							{
								SCGameEntity game_entity = visible_object.GetGameEntityRef();
								if( game_entity.GetEntityID() != inEntity.GetEntityID() )
								{
									can_purchase = true;
									break;
								}
							}
						}
					}
					else if( type == 25u )
					{
						List<int> visible_object_list = SCFloorManager.Instance.GetVisibleGardenBaseObjectListForGIDAndLayer(inEntity.GetEntityType(), inEntity.GetEntityID());
					
						if( visible_object_list.Count > 0 )
						{
							SCGameObject visible_object = SCGameObjectManager.Instance.GetGameObjectFromId((uint)visible_object_list[0]);
							if( visible_object != null )
							{
								SCGameEntity game_entity = visible_object.GetGameEntityRef();
								if( game_entity.GetEntityID() != inEntity.GetEntityID() )
								{
									can_purchase = true;
									break;
								}
							}
						}	
					}
					else if( SCGameEntityManager.Instance.IsEntityIdRestaurantBoard(inEntity.GetEntityID()) )
					{
						// Reached for boards, whose subtype is none of the six above. The list
						// must be non-empty, or the [0] access throws ArgumentOutOfRangeException.
						List<uint> currentRestaurantBoardEntityIDList = SCGameEntityManager.Instance.GetRestaurantBoardGameObjectsList();
						// A match ends the loop with false. A mismatch sets true, and a later
						// region can still turn it back to false.
						if( currentRestaurantBoardEntityIDList[0] == inEntity.GetEntityID() )
						{
							can_purchase = false;
							break;
						}
						else
						{
							can_purchase = true;
						}
					}
				}
			}

			// For example, a restaurant wall whose first region shows another wall is purchasable,
			// while one whose every region shows itself is not.
			return can_purchase;
		}


		/// <summary>
		/// Sets the carousel offset to mSelectedItemIndex and starts the slide animation. Every
		/// branch makes these same two calls, whatever the current offset.
		/// </summary>
		public void ShowCoverflowAnimation()
		{
			if (mSelectedItemIndex == 0)
			{
				if (mCoverFlowElement.GetOffset() == 0.0f)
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
		
		public void WillStartToMoveToIndex(int inIndex)
		{
		}
		
		/// <summary>
		/// Opens the info tab when both it and mTop exist; SetInfoTabState also shows the
		/// description panel.
		/// </summary>
		public void OnClickInfoTab()
		{
			if (mTop != null && mInfoTab != null)
			{
				SetInfoTabState(true, true);
			}
		}
		
		/// <summary>
		/// Handles main-tab taps: 0 restaurant, 1 kitchen, 2 backyard, 3 garden. Other values do
		/// nothing, not even the tap sound. Each tab resets the selection to 0 and may move that
		/// tab's sub-tab to one with a new item.
		/// </summary>
		public void OnSelectedDecorativeTab(int inTabIndex)
		{
			switch (inTabIndex)
			{
				case 0:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					mRestaurantBoardDecorButton.gameObject.SetActive(true);
					
					SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
					break;
				}
				case 1:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					mRestaurantBoardDecorButton.gameObject.SetActive(false);
					
					SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
					break;
				}
				case 2:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					
					SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabBackyard);
					break;
				}
				case 3:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					
					SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
					break;
				}
			}
		}
		
		/// <summary>
		/// Handles sub-tab taps: 0 wall, 1 floor, 2 wall deco, 3 floor deco, 4 board. Each turns
		/// off the old sub-tab button, stores the new sub-tab for the current tab, and reloads that
		/// same tab, which keeps the chosen sub-tab because the tab does not change.
		/// </summary>
		public void OnSelectedDecorativeSubTab(int inSubTabIndex)
		{
			switch (inSubTabIndex)
			{
				case 0:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					
					if (GetInfoTabState() == true)
					{
						SetInfoTabState(false, true);
					}
					
					// Must run before the sub-tab field changes, because it turns off the button
					// of the sub-tab still stored.
					RestoreDecorativeSubTabs();
					
					if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
					{
						mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
					}
					else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
					{
						mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
					}
					else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
					{
						mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
					}
					
					break;
				}
				case 1:
				{
					SCAudioManager.SC_PLAY_SFX("tap");

					if (GetInfoTabState() == true)
					{
						SetInfoTabState(false, true);
					}
					
					RestoreDecorativeSubTabs();
					
					if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
					{
						mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
					}
					else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
					{
						mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
					}
					else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
					{
						mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
					}
					
					break;
				}
				case 2:
				{
					SCAudioManager.SC_PLAY_SFX("tap");

					if (GetInfoTabState() == true)
					{
						SetInfoTabState(false, true);
					}
					
					RestoreDecorativeSubTabs();
					
					if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
					{
						mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
					}
					else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
					{
						mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
					}
					else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
					{
						mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
					}
					
					break;
				}
				case 3:
				{
					SCAudioManager.SC_PLAY_SFX("tap");

					if (GetInfoTabState() == true)
					{
						SetInfoTabState(false, true);
					}
					
					RestoreDecorativeSubTabs();
					
					if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
					{
						mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
					}
					else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
					{
						mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
					}
					else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
					{
						mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
					}
					
					break;
				}
				// The board sub-tab exists only for the restaurant; on other tabs index 4 turns
				// off the old sub-tab button but loads nothing.
				case 4:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					
					if (GetInfoTabState() == true)
					{
						SetInfoTabState(false, true);
					}
					
					RestoreDecorativeSubTabs();
					
					if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
					{
						mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabRestaurantBoardDecor;
						SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
					}
					
					break;
				}
			}
		}
		
		/// <summary>
		/// Shared handler for the normal and offer buy buttons; the sub-tab argument is not used.
		/// </summary>
		public void OnClickBuyButton(int inSubTabIndex)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			BuyButtonTapped();
		}

		/// <summary>
		/// Matches the same three ids that the board sub-tab loads in SelectTab; the two must
		/// change together.
		/// </summary>
		public bool IsEntityRestaurantBoard(SCGameEntity entity)
		{
			return entity.GetEntityID() == SCTileMapScene.kBasicBoardEntityID || entity.GetEntityID() == (uint)SC_ENTITIES.SC_ENTITY_ID_BOARD_ADVANCED || entity.GetEntityID() == 10185;
		}

		/// <summary>
		/// Hides the board sub-tab button, as the kitchen, backyard and garden tabs require;
		/// OnSelectedDecorativeTab shows it again for the restaurant.
		/// </summary>
		public void DisableRestaurantBoardTab()
		{
			mRestaurantBoardDecorButton.gameObject.SetActive(false);
		}
	}
}
