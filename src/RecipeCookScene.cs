/*
 * Drives the cooking dialog for one cooking station. LoadRecipeDetailsFor picks the station and
 * builds the recipe carousel and the cart menu list, then LoadPreviousState restores or chooses a
 * slot and recipe. The per-slot choices are kept in mSelectedSlotIndex, mSelectedRecipeIndex and
 * mRecipeCookCount, and almost every method reads them, so a slot must be selected before the
 * recipe, ingredient and button refreshers run. UpdateUIForSlotSelection sorts each slot into
 * empty, cooking or locked and fans out to the Fill* and Update* methods, while Update calls
 * UpdateScene every frame to tick countdowns and react to mCookStateNeedsUIUpdate flags. Button
 * taps pass through HandleButtonAction, where tutorial callbacks may consume them before cooking,
 * speed-up, slot unlock, collection or help requests run; the selection is saved per appliance
 * when the dialog closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// Implements the carousel, list, selectable view and tooltip delegate interfaces, so the
    /// recipe carousel, the cart menu list, its row views and the item info panel call back into
    /// this scene. Those registrations are made in LoadRecipeDetailsFor (carousel),
    /// FillApplianceSlotRecipeInfo (list), ListItemAtIndex (rows) and Awake (info panel).
    /// </summary>
    public class RecipeCookScene : DialogScene, CCoverFlowDelegate, ListDelegate, SelectableViewDelegate, ItemInfoToolTipDelegate
    {
        /// <summary>
        /// Lower bound for servings per slot, set to 1 in Awake. HandleUnitCountMinus does not
        /// decrement below it, UpdateButtons disables minus at it, and UpdateUIForSlotSelection
        /// puts a slot back to it when that slot's stored count is 0 or below.
        /// </summary>
        private int kMinimumCountOfUnitToCook;

        /// <summary>
        /// Declared but not read by any method in this class.
        /// </summary>
        private int mNumberOfSlots;
        /// <summary>
        /// Object ID of the cooking station on show. Methods look the station up again from this ID
        /// through SCGameObjectManager each time instead of keeping a reference, so slot data read
        /// later reflects the station's current state.
        /// </summary>
        private int mSelectedApplianceObjectID;
        /// <summary>
        /// Selected slot, 0 to 3, or -1 when none is chosen. UpdateUIForSlotSelection only
        /// refreshes when the requested slot or recipe differs from the current one, so callers set
        /// this to -1 first to force a full refresh. Any lookup of mSelectedRecipeIndex or
        /// mRecipeCookCount with -1 would throw, so a slot must be chosen before those readers run.
        /// </summary>
        private int mSelectedSlotIndex;
        /// <summary>
        /// Maps slot index 0 to 3 to the index of that slot's chosen recipe inside
        /// mRecipeCoverFlowItems, so each slot remembers its own carousel position when the player
        /// switches between slots.
        /// </summary>
        private Dictionary<int, int> mSelectedRecipeIndex;
        /// <summary>
        /// Maps slot index 0 to 3 to the servings chosen for that slot. Every ingredient
        /// requirement in this class is the per-serving count from the recipe multiplied by this
        /// value, and cook time scales with it too.
        /// </summary>
        private Dictionary<int, int> mRecipeCookCount;
        /// <summary>
        /// Recipe IDs in carousel order, filled by LoadRecipeDetailsFor. The index stored in
        /// mSelectedRecipeIndex points into this list, so it must be rebuilt before restored
        /// indexes are checked against its length.
        /// </summary>
        private List<int> mRecipeCoverFlowItems = new List<int>();

        public GameObject m_CoverFlowElementItemRef;

        public GameObject m_RecipeMenuCartItemPrefab;

        public RecipeIngrediantTags[] m_RecipeIngrediantTags = new RecipeIngrediantTags[4];
        public RecipeCookSlotTags[] m_RecipeCookSlotTags = new RecipeCookSlotTags[4];
        public RecipeCookSceneTags m_RecipeCookSceneTags;
        public RecipeCookTags m_RecipeCookTags;
        public RecipeCookDetailsTags m_RecipeCookDetailsTags;

        /// <summary>
        /// Text configuration keys that FillApplianceSlotInfo applies to each slot's servings count
        /// label and cook time label.
        /// </summary>
        private string lApplSlotUnitCnt = "rec_scene_slot_unit_count";
        private string lApplSlotUnitTime = "rec_scene_slot_cook_time";
        /// <summary>
        /// Size of one carousel element. LoadRecipeDetailsFor sets it according to IsDeviceIPad,
        /// and GetElementsForRecipes uses it for every element frame.
        /// </summary>
        private CSize mRecipeElementSize;

        /// <summary>
        /// Result of the last UpdateRecipeAndIngredientValues pass. CookButtonTapped starts cooking
        /// only when this is true or the cook is bypassed; otherwise it opens the instant-cook
        /// dialog, so this must be refreshed after any change of recipe or servings.
        /// </summary>
        private bool mHaveEnoughIngredients;
        /// <summary>
        /// Stops RecipeCookingCompleted from starting the free speed-up pulse again while one is
        /// already running. It is cleared when cooking completes and when the dialog closes.
        /// </summary>
        private bool mIsFreeButtonAnimating;
        /// <summary>
        /// Recipe IDs for the cart menu list: carousel recipes the player has cooked at least once
        /// and whose unlock level has been reached. ListItemAtIndex builds one row per entry in
        /// this order.
        /// </summary>
        private List<uint> mRecipeMenuItems;
        /// <summary>
        /// Recipe ID to the number of servings still needed beyond stock, built by
        /// CalculateRecipeCountForMenuItems. A recipe is present only with a positive shortfall,
        /// and its presence turns on the row's need-more mark.
        /// </summary>
        private Dictionary<uint, int> mRecipeMenuItemReqCounts;

        /// <summary>
        /// Row of the cart menu list that is currently highlighted. SelectRecipeAtIndex dims this
        /// row before highlighting the new one, and FillApplianceSlotRecipeInfo resets it to 0 when
        /// the list is reloaded.
        /// </summary>
        private int mPreviousItemIndex;
        /// <summary>
        /// Set to -1 in UpdateIngrediantDetails and not read anywhere in this class.
        /// </summary>
        private int mCartSelectedIndex;
        public GameObject mTutorialMaskTop;
        public GameObject mTutorialMaskBottom;

        /// <summary>
        /// Records the first tap of the double-tap confirmation in OnCookSpeedupButtonTapped.
        /// RemoveAnimFrmSpeedUpBtn clears it whenever a slot selection is refreshed, so a pending
        /// first tap cannot carry over to another slot.
        /// </summary>
        private bool mHasTappedOnce;

        private GameObject mNeedMoreRecipeMark;

        /// <summary>
        /// Sets defaults before any scene data is loaded: per-slot dictionaries, flags and lists,
        /// then wires every button to HandleButtonAction and hides the main UI while the dialog is
        /// open.
        /// </summary>
        public override void Awake()
        {
            base.Awake();

            kMinimumCountOfUnitToCook = 1;

            mSelectedSlotIndex = -1;
            mRecipeElementSize = CGeometry.CSizeMake(0, 0);

            // Both per-slot dictionaries receive keys 0 to 3 here, because the rest of the class
            // reads them with the indexer, which throws KeyNotFoundException for a missing key.
            mSelectedRecipeIndex = new Dictionary<int, int>();
            mRecipeCookCount = new Dictionary<int, int>();
            mSelectedRecipeIndex.Add(0, 0);
            mSelectedRecipeIndex.Add(1, 0);
            mSelectedRecipeIndex.Add(2, 0);
            mSelectedRecipeIndex.Add(3, 0);
            mRecipeCookCount.Add(0, kMinimumCountOfUnitToCook);
            mRecipeCookCount.Add(1, kMinimumCountOfUnitToCook);
            mRecipeCookCount.Add(2, kMinimumCountOfUnitToCook);
            mRecipeCookCount.Add(3, kMinimumCountOfUnitToCook);

            mHaveEnoughIngredients = false;
            mIsFreeButtonAnimating = false;
            mNeedMoreRecipeMark = null;
            CanCloseDialogForOutsideTap = true;
            mHasTappedOnce = false;

            mRecipeMenuItems = new List<uint>();
            mRecipeMenuItemReqCounts = new Dictionary<uint, int>();

            // Each button is wired only when both the object and its Button component exist.
            // RemoveAllListeners clears any handler set earlier so one tap triggers
            // HandleButtonAction once, and passing the button's tag lets tutorial callbacks
            // intercept the tap before the scene acts on it.
            if (m_RecipeCookSceneTags.m_CloseButton != null && m_RecipeCookSceneTags.m_CloseButton.GetComponent<Button>() != null)
            {
                Button closeButton = m_RecipeCookSceneTags.m_CloseButton.GetComponent<Button>();
                closeButton.onClick.RemoveAllListeners();
                closeButton.onClick.AddListener(() =>
                {
                    HandleButtonAction((int)RecipeCookSceneButtonTags.eSCRecipeCookSceneCloseButton);
                });
            }
            if (m_RecipeCookSceneTags.m_HelpRequestAlertBtn != null && m_RecipeCookSceneTags.m_HelpRequestAlertBtn.GetComponent<Button>() != null)
            {
                Button helpReqAltBtn = m_RecipeCookSceneTags.m_HelpRequestAlertBtn.GetComponent<Button>();
                helpReqAltBtn.onClick.RemoveAllListeners();
                helpReqAltBtn.onClick.AddListener(() =>
                {
                    HandleButtonAction((int)RecipeCookSceneButtonTags.eSCRecipeCookSceneHelpRequestBtn);
                });
            }
            if (m_RecipeCookSceneTags.m_HelpRequestBtn != null && m_RecipeCookSceneTags.m_HelpRequestBtn.GetComponent<Button>() != null)
            {
                Button helpReqBtn = m_RecipeCookSceneTags.m_HelpRequestBtn.GetComponent<Button>();
                helpReqBtn.onClick.RemoveAllListeners();
                helpReqBtn.onClick.AddListener(() =>
                {
                    HandleButtonAction((int)RecipeCookSceneButtonTags.eSCRecipeCookSceneHelpRequestChefBtn);
                });
            }
            if (m_RecipeCookDetailsTags.m_CookButton != null && m_RecipeCookDetailsTags.m_CookButton.GetComponent<Button>() != null)
            {
                Button cookButton = m_RecipeCookDetailsTags.m_CookButton.GetComponent<Button>();
                cookButton.onClick.RemoveAllListeners();
                cookButton.onClick.AddListener(() =>
                {
                    HandleButtonAction((int)RecipeCookSceneButtonTags.eSCRecipeCookButton);
                });
            }
            if (m_RecipeCookTags.m_SpeedupButton != null && m_RecipeCookTags.m_SpeedupButton.GetComponent<Button>() != null)
            {
                Button speedupButton = m_RecipeCookTags.m_SpeedupButton.GetComponent<Button>();
                speedupButton.onClick.RemoveAllListeners();
                speedupButton.onClick.AddListener(() =>
                {
                    HandleButtonAction((int)RecipeCookSceneButtonTags.eSCRecipeCookSpeedupButton);
                });
            }
            if (m_RecipeCookTags.m_CollectButton != null && m_RecipeCookTags.m_CollectButton.GetComponent<Button>() != null)
            {
                Button collectButton = m_RecipeCookTags.m_CollectButton.GetComponent<Button>();
                collectButton.onClick.RemoveAllListeners();
                collectButton.onClick.AddListener(() =>
                {
                    HandleButtonAction((int)RecipeCookSceneButtonTags.eSCRecipeCookCollectButton);
                });
            }
            if (m_RecipeCookTags.m_MenuCartItemList != null && m_RecipeCookTags.m_MenuCartItemList.GetComponent<Button>() != null)
            {
                Button menuCartItemList = m_RecipeCookTags.m_MenuCartItemList.GetComponent<Button>();
                menuCartItemList.onClick.RemoveAllListeners();
                menuCartItemList.onClick.AddListener(() =>
                {
                    HandleButtonAction((int)RecipeCookSceneButtonTags.eSCRecipeCookMenuButton);
                });
            }

            // The unlock button reuses the speed-up tag. CookSpeedupButtonTapped handles a locked
            // selected slot by charging its unlock cash, so one handler covers both the speed-up
            // and the unlock purchase.
            if (m_RecipeCookTags.m_UnlockButton != null && m_RecipeCookTags.m_UnlockButton.GetComponent<Button>() != null)
            {
                Button unlockButton = m_RecipeCookTags.m_UnlockButton.GetComponent<Button>();
                unlockButton.onClick.RemoveAllListeners();
                unlockButton.onClick.AddListener(() =>
                {
                    HandleButtonAction((int)RecipeCookSceneButtonTags.eSCRecipeCookSpeedupButton);
                });
            }

            // Slot tags are consecutive from eSCRecipeCookSceneSlot1, so slot i gets Slot1 + i;
            // HandleButtonAction subtracts Slot1 to get the index back. Changing the enum order
            // would break that mapping.
            for (int i = 0; i < 4; i++)
            {
                if (m_RecipeCookSlotTags[i].m_SlotButton != null && m_RecipeCookSlotTags[i].m_SlotButton.GetComponent<Button>() != null)
                {
                    Button slotButton = m_RecipeCookSlotTags[i].m_SlotButton.GetComponent<Button>();
                    slotButton.onClick.RemoveAllListeners();
                    // Copied into a local inside the loop body so each lambda captures its own
                    // tag. A C# for-loop variable is shared across iterations, so capturing i
                    // directly would leave every handler seeing 4.
                    int slotButtonTag = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot1 + i;
                    slotButton.onClick.AddListener(()=> 
                    {
                        HandleButtonAction(slotButtonTag);
                    });
                }
            }

            // Hides the main UI buttons while the dialog is open, and the top menu as well unless
            // IsDeviceIPad is true. OnDestroy restores both using the same checks.
            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true, false);
                if (!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false);
                }
            }

            // Tutorial masks start hidden; HighlightRecipeSceneIngredients turns them on and off.
            mTutorialMaskTop.SetActive(false);
            mTutorialMaskBottom.SetActive(false);

            // Registers this scene for item info panel callbacks; OnDestroy sets the delegate back
            // to null.
            m_RecipeCookSceneTags.m_ItemInfoPanel.mDelegate = this;
        }

        /// <summary>
        /// Undoes what Awake and SetupScene registered: restores the main UI, drops the booster
        /// offer target, clears the carousel and info panel delegates, and cancels LeanTween work
        /// on the speed-up holder and on this object. Cancelling on gameObject also drops the
        /// delayed hint call from ShowHint if it has not fired yet.
        /// </summary>
        public override void OnDestroy()
        {
            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true, false);
                if (!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true);
                }
            }

            SCOfferManager.Instance.RemoveBoosterPackOfferDidEndTarget(this);

            m_RecipeCookTags.m_RecipeListCoverFlow.SetDelegate(null);
            m_RecipeCookSceneTags.m_ItemInfoPanel.mDelegate = null;

            LeanTween.cancel(m_RecipeCookTags.m_SpeedupButtonHolder);
            LeanTween.cancel(gameObject);
            base.OnDestroy();
        }

        /// <summary>
        /// Localizes the fixed texts and hides the alert, ask-help and dish-ready labels until a
        /// cooking slot needs them. It also subscribes BoosterPackOfferDidEnd to the offer manager;
        /// OnDestroy removes that subscription.
        /// </summary>
        public override void SetupScene()
        {
            base.SetupScene();

            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookSceneTags.m_AlertText, "rec_scn_alt", false, false, false);
            m_RecipeCookSceneTags.m_AlertText.gameObject.SetActive(false);
            if (m_RecipeCookTags.m_AskHelpSpeedupText != null)
            {
                m_RecipeCookTags.m_AskHelpSpeedupText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ASK_HELP_SPEED_UP"));
                m_RecipeCookTags.m_AskHelpSpeedupText.gameObject.SetActive(false);
            }
            if (m_RecipeCookTags.m_DishReadyText != null)
            {
                m_RecipeCookTags.m_DishReadyText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("DISH_READY"));
                m_RecipeCookTags.m_DishReadyText.gameObject.SetActive(false);
            }
            SCOfferManager.Instance.SetBoosterPackOfferDidEndTarget(this, new CSelector(BoosterPackOfferDidEnd));
        }

        /// <summary>
        /// Computes the player level needed to cook a recipe at the current station. A result of -1
        /// marks the recipe as unavailable here; LoadRecipeDetailsFor keeps only results above 0,
        /// while the canCook checks elsewhere compare the result against the player level.
        /// </summary>
        public int GetUnlockLevelFor(SCGameEntity inRecipeEntity)
        {
            int extraLevels = 0;
            int unlockLevel = 0;
            // The casts assume the selected object is a cooking station and that its entity is a
            // utility item.
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            SCUtilityItem utilityItemRef = (SCUtilityItem)cookStation.GetGameEntityRef();
            // One less than the level from GetGardenRestaurantContructedLevel. Stations of entity
            // subtype 5 add it to every recipe's unlock level: a constructed level of 3 gives 2,
            // so a recipe that unlocks at 10 needs 12 there.
            int restCount = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
            if (utilityItemRef.GetEntitySubType() == 5)
            {
                extraLevels = restCount;
            }
            unlockLevel = inRecipeEntity.GetUnlockLevel() + extraLevels;
            // Captured now for the order check at the end of the method.
            bool isImportedRecipe = (inRecipeEntity.GetHarvestState() == (int)SCHarvestState.eSCHarvestState_Imported);
            uint entityId = inRecipeEntity.GetEntityID();

            // Entity 1021 lists cooking stations as associated items, and each of those lists its
            // recipes; the nested loop below searches that two-level tree for the recipe.
            SCGameEntity reception = SCGameEntityManager.Instance.GetGameEntity(1021);
            List<SCAssociatedItemInfo> reqCookingStations = reception.GetAssociatedItems();
            // Applies only when the station is not subtype 5 but the recipe is. A limited-time
            // recipe found in the tree gains restCount extra levels; with restCount 0 or below it
            // becomes -1 whether or not it is in the tree. A recipe that is not limited-time, or
            // not found, keeps its base level.
            if ((utilityItemRef.GetEntitySubType() != 5) && (reception != null) && (inRecipeEntity.GetEntitySubType() == 5))
            {
                bool isFound = false;
                bool isAdvanced = (inRecipeEntity.GetHarvestState() == (int)SCHarvestState.eSCHarvestState_LimitedTime);
                if (isAdvanced)
                {
                    if (restCount > 0)
                    {
                        for (int i = 0; i < reqCookingStations.Count; i++)
                        {
                            SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)reqCookingStations[i].mItemID);
                            List<SCAssociatedItemInfo> secondLevelStations = entity.GetAssociatedItems();
                            for (int j = 0; j < secondLevelStations.Count; j++)
                            {
                                if (secondLevelStations[j].mItemID == (long)entityId)
                                {
                                    unlockLevel += restCount;
                                    isFound = true;
                                    // The break leaves the inner loop and isFound ends the outer
                                    // one, so the bonus is added once even if the recipe is listed
                                    // under several stations.
                                    break;
                                }
                            }
                            if (isFound) break;
                        }
                    }
                    else
                    {
                        unlockLevel = -1;
                    }
                }
            }

            // Imported recipes become -1 while IsChristmasRecipeEnabled is false, unless a regular
            // order or a catering order already asks for them; any count above 0 from either keeps
            // the computed level.
            if (isImportedRecipe && !SCGameVariablesConfigManager.Instance().IsChristmasRecipeEnabled())
            {
                int orderedCount = SCOrderManager.Instance.AlreadyOrderedCount(entityId, true);
                int reqCount = SCCateringOrderManager.Instance.GetCountOfRecipeOrderedWithEntityId((int)entityId);
                if (orderedCount == 0 && reqCount == 0)
                {
                    unlockLevel = -1;
                }
            }

            return unlockLevel;
        }

        /// <summary>
        /// Entry point after the dialog is created. It stores the station, fills the carousel and
        /// cart list, sizes the carousel, resets the slot tiles, and finally calls
        /// LoadPreviousState to pick the slot and recipe. Only slot 0's servings are reset here;
        /// the other slots keep the values from Awake or a restored state.
        /// </summary>
        public void LoadRecipeDetailsFor(int inApplianceObjectID)
        {
            mSelectedApplianceObjectID = inApplianceObjectID;
            // -1 so that the first UpdateUIForSlotSelection call in LoadPreviousState sees a
            // change and refreshes.
            mSelectedSlotIndex = -1;
            mRecipeCookCount[0] = kMinimumCountOfUnitToCook;

            // A missing station or station entity leaves the carousel empty, but the rest of the
            // setup still runs.
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            if (cookStation != null)
            {
                SCUtilityItem utilityItemRef = (SCUtilityItem)cookStation.GetGameEntityRef();
                if (utilityItemRef != null)
                {
                    mRecipeCoverFlowItems.Clear();
                    List<SCAssociatedItemInfo> affItems = utilityItemRef.GetAssociatedItems();

                    // SCAssociatedItemInfo is reused as a pair: mItemID holds the recipe and
                    // mCount holds its computed unlock level, which SCRecipeCookSceneSort orders
                    // by.
                    List<SCAssociatedItemInfo> sortedAffItems = new List<SCAssociatedItemInfo>();

                    for (int i = 0; i < affItems.Count; i++)
                    {
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)affItems[i].mItemID);
                        SCAssociatedItemInfo affItem = new SCAssociatedItemInfo();
                        affItem.mItemID = affItems[i].mItemID;
                        affItem.mCount = GetUnlockLevelFor(entity);
                        // Drops recipes whose unlock level comes out 0 or below, which includes
                        // each case GetUnlockLevelFor marks with -1.
                        if (affItem.mCount > 0)
                        {
                            sortedAffItems.Add(affItem);
                        }
                    }

                    if (sortedAffItems.Count > 0)
                    {
                        sortedAffItems.Sort(SCRecipeCookSceneSort);
                    }

                    uint currentUserLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                    // After sorting by unlock level, every reachable recipe is added plus the
                    // first two locked ones as previews. The loop stops at the third locked one
                    // because everything after it needs an equal or higher level. Example: at
                    // level 5 with levels 1, 3, 6, 8 and 9, the recipes at 1, 3, 6 and 8 are
                    // shown.
                    int countOfIteamsShouldShow = 2;
                    int countOfShowedLocked = 0;
                    for (int i = 0; i < sortedAffItems.Count; i++)
                    {
                        int reqUnlockLevel = sortedAffItems[i].mCount;
                        bool canAdd = reqUnlockLevel <= currentUserLevel;
                        if (canAdd)
                        {
                            mRecipeCoverFlowItems.Add(sortedAffItems[i].mItemID);
                        }
                        else
                        {
                            if (countOfShowedLocked < countOfIteamsShouldShow)
                            {
                                mRecipeCoverFlowItems.Add(sortedAffItems[i].mItemID);
                                countOfShowedLocked += 1;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    sortedAffItems.Clear();
                }
            }

            // Cart menu candidates are carousel recipes cooked at least once, either as a recipe
            // or a sub-recipe, whose unlock level the player has reached; the two locked previews
            // are skipped by the level check.
            uint currentUserLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
            List<int> cookedRecipes = SCGameStateManager.Instance.GetCookedOnceRecipes();
            List<int> cookedSubRecipes = SCGameStateManager.Instance.GetCookedOnceSubRecipes();
            List<int> cookedReceipts = new List<int>();
            cookedReceipts.AddRange(cookedRecipes);
            cookedReceipts.AddRange(cookedSubRecipes);

            foreach (int rId in mRecipeCoverFlowItems)
            {
                if (cookedReceipts.Contains(rId))
                {
                    SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)rId);
                    int reqUnlockLevel = GetUnlockLevelFor(recipeEntity);
                    if (reqUnlockLevel <= currentUserLevelNumber)
                    {
                        mRecipeMenuItems.Add((uint)rId);
                    }
                }
            }

            // Needs mRecipeMenuItems filled first, since it only computes shortfalls for recipes
            // in that list.
            CalculateRecipeCountForMenuItems();

            // The carousel is initialized and given this scene as delegate before
            // InitializeCoverFlowElement receives the layout below.
            m_RecipeCookTags.m_RecipeListCoverFlow.Initialize();
            m_RecipeCookTags.m_RecipeListCoverFlow.SetDelegate(this);

            CRect coverFlowRect = m_RecipeCookTags.m_RecipeListCoverFlow.GetFrame();
            CoverFlowInfo coverFlowInfo;
            // Layout depends on IsDeviceIPad: that path uses the carousel frame's height with a
            // 250-wide element, a larger gap and a larger scale; the other path uses a fixed 150
            // by 98 element.
            if (SCUtilities.IsDeviceIPad())
            {
                mRecipeElementSize = CGeometry.CSizeMake(250, coverFlowRect.size.height);
                coverFlowInfo.numberOfElements = mRecipeCoverFlowItems.Count;
                coverFlowInfo.gapBetweenElement = 205;
                coverFlowInfo.visibleCountOfElementInOneEnd = 1;
                coverFlowInfo.elementSize = mRecipeElementSize;
                coverFlowInfo.elementScaleValue = 1.9f;
                coverFlowInfo.elementYDisplacementValue = -45;
            }
            else
            {
                mRecipeElementSize = CGeometry.CSizeMake(150, 98);
                coverFlowInfo.numberOfElements = mRecipeCoverFlowItems.Count;
                coverFlowInfo.gapBetweenElement = 115;
                coverFlowInfo.visibleCountOfElementInOneEnd = 1;
                coverFlowInfo.elementSize = mRecipeElementSize;
                coverFlowInfo.elementScaleValue = 1.6f;
                coverFlowInfo.elementYDisplacementValue = -30;
            }

            m_RecipeCookTags.m_RecipeListCoverFlow.InitializeCoverFlowElement(coverFlowInfo);

            // Makes the carousel's own background Image transparent so only its elements show.
            m_RecipeCookTags.m_RecipeListCoverFlow.GetComponent<Image>().color = Color.clear;

            // The header shows the localized name of the station's entity when both the header and
            // the station exist.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookSceneTags.m_HeaderText, "store_header_text", false, true, false);
            if ((m_RecipeCookSceneTags.m_HeaderText != null) && (cookStation != null))
            {
                SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                if (refItem != null)
                {
                    m_RecipeCookSceneTags.m_HeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(refItem.GetEntityName()));
                }
            }

            // Resets all four slot tiles to hidden, locked and parked to the right; they slide in
            // later through ShowSlots(true) in DialogShowComplete.
            FillApplianceSlotInfo(0);
            FillApplianceSlotInfo(1);
            FillApplianceSlotInfo(2);
            FillApplianceSlotInfo(3);
            FillRecipeCookSceneBottomMenu();

            // Runs last because it selects a slot, and the carousel creation inside it reads the
            // selected slot's recipe index.
            LoadPreviousState();
        }

        /// <summary>
        /// For each cart menu recipe, works out how many more servings are needed than are stocked.
        /// Demand adds the community event target with regular, catering, pool party and chef
        /// challenge order counts and servings queued in entry region 2 slots of the first object
        /// of entity 11003, then subtracts servings already cooking at this station. Example: 4
        /// ordered plus 2 catering minus 1 cooking is 5; with 3 in stock, 2 remain and the row gets
        /// its need-more mark.
        /// </summary>
        private void CalculateRecipeCountForMenuItems()
        {
            KeyValuePair<uint, int> communityEventRecipe = SCCommunityEventManager.Instance().GetCommunityEventRecipeID();
            Dictionary<uint, int> orderedRecipeList = SCOrderManager.Instance.GetRecipeListForAllOrderes();
            Dictionary<uint, int> cateringOrderRecipeList = SCCateringOrderManager.Instance.GetRecipeListForOrderes();
            Dictionary<uint, int> poolPartyRecipeList = SCPoolPartyManager.Instance.GetPoolPartyRecipeList();
            Dictionary<uint, int> chefChallengeRecipeList = SCDailyCalendarEventManager.Instance.GetChefChallengeRecipeList();
            Dictionary<uint, int> alreadyCookingRecipes = new Dictionary<uint, int>();
            Dictionary<uint, int> alreadyFinishingRecipes = new Dictionary<uint, int>();
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            List<SCSlotCookInfo> slotCookInfos = cookStation.GetSlotCookInfos();

            // Sums servings over this station's slots only; a recipe cooking in two slots counts
            // both, and slots with no recipe or zero servings are skipped.
            for (int i = 0; i < slotCookInfos.Count; i++)
            {
                SCSlotCookInfo slot = slotCookInfos[i];
                if (slot.mSelectedRecipeID > 0 && slot.mSelectedCountToCook > 0)
                {
                    if (alreadyCookingRecipes.ContainsKey(slot.mSelectedRecipeID))
                    {
                        alreadyCookingRecipes[slot.mSelectedRecipeID] += (int)slot.mSelectedCountToCook;
                    }
                    else
                    {
                        alreadyCookingRecipes.Add(slot.mSelectedRecipeID, (int)slot.mSelectedCountToCook);
                    }
                }
            }

            // Only the first object of entity 11003 is read.
            List<SCGameObject> instaFinishStations = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(11003);

            if (instaFinishStations.Count > 0)
            {
                SCSpecialObject instaFinishObj = (SCSpecialObject)instaFinishStations[0];
                if (instaFinishObj != null)
                {
                    SCUtilityItem refItem = (SCUtilityItem)instaFinishObj.GetGameEntityRef();
                    List<SCSlotProcessInfo> instaFinishObjList = instaFinishObj.GetSlotProcessInfos();
                    for (int i = 0; i < instaFinishObjList.Count; i++)
                    {
                        SCSlotProcessInfo slot = instaFinishObjList[i];
                        SCSlotInfo slotInfo = refItem.GetSlotInfos()[i];
                        // Process infos and the entity's slot infos are matched by index; only
                        // entry region 2 slots with a next item and a positive count add to
                        // demand.
                        if (slotInfo.mEntryRegion == 2 && slot.mSelectedNextIngreID > 0 && slot.mSelectedCountToProcess > 0)
                        {
                            if (alreadyFinishingRecipes.ContainsKey(slot.mSelectedNextIngreID))
                            {
                                alreadyFinishingRecipes[slot.mSelectedNextIngreID] += (int)slot.mSelectedCountToProcess;
                            }
                            else
                            {
                                alreadyFinishingRecipes.Add(slot.mSelectedNextIngreID, (int)slot.mSelectedCountToProcess);
                            }
                        }
                    }
                }
            }

            // Rebuilt from scratch on each call; HandleButtonAction calls this again on every slot
            // tap, so the marks follow order changes.
            mRecipeMenuItemReqCounts.Clear();
            for (int i = 0; i < mRecipeMenuItems.Count; i++)
            {
                uint reqRecipeId = mRecipeMenuItems[i];
                int totalReqCount = 0;
                // Assignment rather than addition, since the community event is the first
                // contribution to the total.
                if (communityEventRecipe.Key == reqRecipeId)
                {
                    totalReqCount = communityEventRecipe.Value;
                }
                if (orderedRecipeList.ContainsKey(reqRecipeId))
                {
                    totalReqCount += orderedRecipeList[reqRecipeId];
                }
                if (cateringOrderRecipeList.ContainsKey(reqRecipeId))
                {
                    totalReqCount += cateringOrderRecipeList[reqRecipeId];
                }
                if (poolPartyRecipeList.ContainsKey(reqRecipeId))
                {
                    totalReqCount += poolPartyRecipeList[reqRecipeId];
                }
                if (alreadyFinishingRecipes.ContainsKey(reqRecipeId))
                {
                    totalReqCount += alreadyFinishingRecipes[reqRecipeId];
                }
                if (chefChallengeRecipeList.ContainsKey(reqRecipeId))
                {
                    totalReqCount += chefChallengeRecipeList[reqRecipeId];
                }
                // Servings cooking right now already cover part of the demand, so they are
                // subtracted.
                if (alreadyCookingRecipes.ContainsKey(reqRecipeId))
                {
                    totalReqCount -= alreadyCookingRecipes[reqRecipeId];
                }

                // Stock of cooked servings is subtracted only when demand is still positive, and
                // only a positive result is stored.
                if (totalReqCount > 0)
                {
                    uint usedRecipeCount = SCGameStateManager.Instance.GetCookedRecipes().ContainsKey(reqRecipeId) ? SCGameStateManager.Instance.GetCookedRecipes()[reqRecipeId] : 0;
                    int countReq = totalReqCount - (int)usedRecipeCount;
                    if (countReq > 0)
                    {
                        mRecipeMenuItemReqCounts.Add(reqRecipeId, countReq);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the selected slot and each slot's recipe index and servings into the UI manager's
        /// saved state for this class. Keys combine the member name from GetMemberName with the
        /// appliance ID, plus the slot index for per-slot values, so several stations share one
        /// dictionary without overwriting each other. LoadPreviousState builds the same keys to
        /// read them back.
        /// </summary>
        public void SaveCurrentState()
        {
            Dictionary<string, object> state = SCUserInterfaceManager.Instance().GetSaveState(typeof(RecipeCookScene).Name);
            // Creates and registers the dictionary on the first save; later saves write into the
            // dictionary that GetSaveState returns.
            if (state == null)
            {
                state = new Dictionary<string, object>();
                SCUserInterfaceManager.Instance().SaveState(typeof(RecipeCookScene).Name, state);
            }
            // Stored per appliance, so reopening the same station restores its slot while another
            // station keeps its own.
            AddToDictionary(state, CUtilities.CStringWithFormat("%s_%d", CUtilities.GetMemberName(() => mSelectedSlotIndex), mSelectedApplianceObjectID), mSelectedSlotIndex);

            for (int i = 0; i < 4; i++)
            {
                AddToDictionary(state, CUtilities.CStringWithFormat("%s_%d_%d", CUtilities.GetMemberName(() => mSelectedRecipeIndex), mSelectedApplianceObjectID, i), mSelectedRecipeIndex[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                AddToDictionary(state, CUtilities.CStringWithFormat("%s_%d_%d", CUtilities.GetMemberName(() => mRecipeCookCount), mSelectedApplianceObjectID, i), mRecipeCookCount[i]);
            }
        }

        /// <summary>
        /// Insert or overwrite; Dictionary.Add alone would throw for a key written by an earlier
        /// save.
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
        /// Chooses the initial slot and recipe, then builds the carousel elements and slides the
        /// carousel to the selection.
        /// </summary>
        private void LoadPreviousState()
        {
            // When the tutorial handler allows it, a served help request takes priority, then the
            // saved state, then slot 0 with the first recipe; otherwise tutorial-driven defaults
            // are used.
            if (SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneLoadPreviousStateCallback())
            {
                SCHelpRequest helpReqItem = null;
                int slotIndex = 0;

                // Takes the first slot of this station that has a help request, in slot order.
                for (int i = 0; i < 4; i++)
                {
                    helpReqItem = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mSelectedApplianceObjectID, i);
                    if (helpReqItem != null)
                    {
                        slotIndex = i;
                        break;
                    }
                }

                bool isHelpReqSucceded = (helpReqItem != null) && (helpReqItem.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed);
                // A served request finishes that slot's cooking for free: the slot is selected,
                // SpeedupCookForSlot completes it, a short Update advances the station, the scene
                // refreshes, and the request is cleared so the next load does not find it again.
                if (isHelpReqSucceded)
                {
                    // Reset to -1 so UpdateUIForSlotSelection treats the slot as newly chosen.
                    mSelectedSlotIndex = -1;
                    UpdateUIForSlotSelection(slotIndex, 0);
                    SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                    cookStation.SpeedupCookForSlot(slotIndex);
                    cookStation.Update(0.01f);

                    UpdateScene();
                    SCHelpRequestManager.Instance.ClearAnyHelpRequestFor((uint)mSelectedApplianceObjectID, slotIndex);
                }
                else
                {
                    Dictionary<string, object> state = SCUserInterfaceManager.Instance().GetSaveState(typeof(RecipeCookScene).Name);
                    if (state != null)
                    {
                        // Must match the key format used in SaveCurrentState, or nothing is found
                        // and slot 0 is used.
                        string selectedSlotIndex = CUtilities.CStringWithFormat("%s_%d", CUtilities.GetMemberName(() => mSelectedSlotIndex), mSelectedApplianceObjectID);
                        int savedSlotIndex = 0;
                        if (state.ContainsKey(selectedSlotIndex))
                        {
                            savedSlotIndex = Convert.ToInt32(state[selectedSlotIndex]);
                        }
                        // A saved -1, meaning no slot was selected, becomes slot 0.
                        savedSlotIndex = (savedSlotIndex < 0) ? 0 : savedSlotIndex;
                        for (int i = 0; i < 4; i++)
                        {
                            mSelectedRecipeIndex[i] = 0;
                            string recipeIndex = CUtilities.CStringWithFormat("%s_%d_%d", CUtilities.GetMemberName(() => mSelectedRecipeIndex), mSelectedApplianceObjectID, i);
                            if (state.ContainsKey(recipeIndex))
                            {
                                mSelectedRecipeIndex[i] = Convert.ToInt32(state[recipeIndex]);
                                // A saved index past the end of the current carousel falls back to
                                // 0, since the carousel can now hold fewer recipes.
                                if (mSelectedRecipeIndex[i] >= mRecipeCoverFlowItems.Count)
                                {
                                    mSelectedRecipeIndex[i] = 0;
                                }
                            }
                        }
                        for (int i = 0; i < 4; i++)
                        {
                            string recipeCookCount = CUtilities.CStringWithFormat("%s_%d_%d", CUtilities.GetMemberName(() => mRecipeCookCount), mSelectedApplianceObjectID, i);
                            if (state.ContainsKey(recipeCookCount))
                            {
                                // Servings are restored as saved without a capacity check;
                                // UpdateUIForSlotSelection only lifts values of 0 or below to the
                                // minimum.
                                mRecipeCookCount[i] = Convert.ToInt32(state[recipeCookCount]);
                            }
                        }
                        // Reset right before selecting so the refresh runs even when the saved
                        // slot and recipe equal the current values.
                        mSelectedSlotIndex = -1;
                        UpdateUIForSlotSelection(savedSlotIndex, mSelectedRecipeIndex[savedSlotIndex], true);
                    }
                    else
                    {
                        // With no saved state for this class, slot 0 and the first recipe are
                        // selected.
                        UpdateUIForSlotSelection(0, 0, true);
                    }
                }
                // Runs after either the help-request path or the saved-state path.
                SCGameObjectManager.Instance.RemoveHelperIcon((uint)mSelectedApplianceObjectID);
            }
            else
            {
                uint userLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                uint currentTutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();

                // Tutorial defaults: during step eSC_8002, or at level 4 before step eSC_8402 is
                // completed, the second carousel recipe is preselected; otherwise the first.
                if (currentTutorialNumber == (uint)SCTutorialNodes.eSC_8002 ||
                    (!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNodes.eSC_8402) && userLevel == 4))
                {
                    UpdateUIForSlotSelection(0, 1);
                }
                else
                {
                    UpdateUIForSlotSelection(0, 0);
                }
            }

            // Built after a slot is selected, because GetElementsForRecipes reads
            // mSelectedRecipeIndex[mSelectedSlotIndex].
            List<CoverFlowItem> coverFlowItems = GetElementsForRecipes();
            m_RecipeCookTags.m_RecipeListCoverFlow.CreateCoverFlow(coverFlowItems);

            // Started after CreateCoverFlow so there are elements to slide to.
            ShowCoverflowAnimation();
        }

        /// <summary>
        /// Once the show animation finishes, the slots slide in, the tutorial callbacks run, and
        /// then a pending hint may reselect a slot and recipe.
        /// </summary>
        public override void DialogShowComplete(object inObject)
        {
            base.DialogShowComplete(inObject);
            ShowSlots(true);
            SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneShowCompleteCallback(this);
            SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneUpdateCallback(this);
            ShowHint();
        }

        /// <summary>
        /// Applies a pending recipe-cook hint: finds the hinted recipe in the carousel and the
        /// hinted slot, and if both are valid selects them. After 0.5 seconds it slides the
        /// carousel there and clears every hint field so the hint does not repeat.
        /// </summary>
        private void ShowHint()
        {
            if (SCHintSystemManager.Instance().GetCanExecuteRecipeCookHint())
            {
                int selectedRecipeIndex = GetSelectedRecipeIndex(SCHintSystemManager.Instance().GetHintSystemRecipeId());
                int selectedSlot = SCHintSystemManager.Instance().GetRecipeCookSlotIndex();

                if (selectedSlot >= 0 && selectedRecipeIndex >= 0)
                {
                    // The recipe index is written before the call, so without this -1 the change
                    // check in UpdateUIForSlotSelection would see no difference for the current
                    // slot and skip the refresh.
                    mSelectedSlotIndex = -1;
                    mSelectedRecipeIndex[selectedSlot] = selectedRecipeIndex;
                    UpdateUIForSlotSelection(selectedSlot, selectedRecipeIndex);

                    // Delayed on this gameObject, so the LeanTween.cancel(gameObject) in OnDestroy
                    // drops it if the dialog goes away first.
                    LeanTween.delayedCall(this.gameObject, 0.5f, delegate
                    {
                        ShowCoverflowAnimationForHint();

                        SCHintSystemManager.Instance().SetHintSystemRecipeId(0);
                        SCHintSystemManager.Instance().SetRecipeCookSlotIndex(-1);
                        SCHintSystemManager.Instance().SetCanExecuteRecipeCookHint(false);
                        SCHintSystemManager.Instance().SetIsShowingRecipeCookHint(false);
                    });
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first carousel position of the recipe ID, or -1 when it
        /// is not in the carousel, for example a locked recipe beyond the two previews.
        /// </summary>
        private int GetSelectedRecipeIndex(int inRecipeID)
        {
            int indexToReturn = -1;
            for (int i = 0; i < mRecipeCoverFlowItems.Count; i++)
            {
                if (mRecipeCoverFlowItems[i] == inRecipeID)
                {
                    indexToReturn = i;
                    break;
                }
            }
            return indexToReturn;
        }

        /// <summary>
        /// Resets one slot tile to its starting state: tweens cancelled, parked at x equal to its
        /// own width, inactive, button off, lock icon on, labels hidden. Example: a tile 120 wide
        /// sits at x 120 until ShowSlots(true) moves it by -120 to 0.
        /// </summary>
        public void FillApplianceSlotInfo(int inSlotIndex)
        {
            // Stops a ShowSlots tween that may still be moving this tile, so the reset position
            // below is not overwritten.
            LeanTween.cancel(m_RecipeCookSceneTags.m_Slots[inSlotIndex]);
            RectTransform slotRectTrans = m_RecipeCookSceneTags.m_Slots[inSlotIndex].GetComponent<RectTransform>();
            Vector3 org = slotRectTrans.localPosition;
            // Only x is reset; y and z keep their layout values.
            if (slotRectTrans.localPosition.x != slotRectTrans.rect.width)
            {
                org.x = slotRectTrans.rect.width;
                slotRectTrans.localPosition = org;
            }
            m_RecipeCookSceneTags.m_Slots[inSlotIndex].SetActive(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotButton.GetComponent<OnOffControl>().SetState(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotImage.SetActive(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotLockImage.SetActive(true);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitBg.SetActive(false);
            if (m_RecipeCookSlotTags[inSlotIndex].m_SlotNewIcon != null)
            {
                m_RecipeCookSlotTags[inSlotIndex].m_SlotNewIcon.SetActive(false);
                Text newText = m_RecipeCookSlotTags[inSlotIndex].m_SlotNewIcon.GetComponent<Text>();
                if (newText != null)
                {
                    newText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CAP"));
                }
            }
            m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitUpgradeBtn.SetActive(false);

            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitCountText, lApplSlotUnitCnt, true, false, false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitCountText.gameObject.SetActive(false);

            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookSlotTags[inSlotIndex].m_SlotCookTimeText, lApplSlotUnitTime, false, false, false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotCookTimeText.gameObject.SetActive(false);
        }

        /// <summary>
        /// Hides the bottom menu; ShowSubBgAnimation shows it again when an empty slot's recipe
        /// details are displayed.
        /// </summary>
        public void FillRecipeCookSceneBottomMenu()
        {
            m_RecipeCookSceneTags.m_BottomMenu.SetActive(false);
        }

        /// <summary>
        /// Redraws one slot tile for a state. All overlays are first turned off and the tile shrunk
        /// to 0.6 scale; the selected slot is then switched on and scaled back to 1. The cooking
        /// state also shows the servings badge, the recipe image and, for unselected slots, the
        /// countdown label that UpdateScene writes into.
        /// </summary>
        public void UpdateApplianceSlotInfo(int inSlotIndex, RecipeCookStates inCookState)
        {
            m_RecipeCookSceneTags.m_Slots[inSlotIndex].SetActive(true);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotButton.GetComponent<OnOffControl>().SetState(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitUpgradeBtn.SetActive(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotImage.SetActive(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotLockImage.SetActive(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotCookTimeText.gameObject.SetActive(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitBg.SetActive(false);
            m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitCountText.gameObject.SetActive(false);
            if (m_RecipeCookSlotTags[inSlotIndex].m_SlotNewIcon != null)
            {
                m_RecipeCookSlotTags[inSlotIndex].m_SlotNewIcon.SetActive(false);
            }
            RectTransform slotRectTrans = m_RecipeCookSceneTags.m_Slots[inSlotIndex].GetComponent<RectTransform>();
            slotRectTrans.localScale = new Vector3(0.6f, 0.6f, 1.0f);

            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            SCSlotCookInfo slotCookInfo = cookStation.GetSlotCookInfos()[inSlotIndex];

            // The NEW badge shows on a just-unlocked slot only while that slot is not selected;
            // UpdateUIForSlotSelection clears mIsJustUnlockedNow once the slot is chosen.
            if ((mSelectedSlotIndex != inSlotIndex) && slotCookInfo.mIsUnlocked && slotCookInfo.mIsJustUnlockedNow)
            {
                if (m_RecipeCookSlotTags[inSlotIndex].m_SlotNewIcon != null)
                {
                    m_RecipeCookSlotTags[inSlotIndex].m_SlotNewIcon.SetActive(true);
                }
            }

            if (inCookState == RecipeCookStates.eSCRecipeCookStateEmpty)
            {
                if (mSelectedSlotIndex == inSlotIndex)
                {
                    m_RecipeCookSlotTags[inSlotIndex].m_SlotButton.GetComponent<OnOffControl>().SetState(true);
                    slotRectTrans = m_RecipeCookSceneTags.m_Slots[inSlotIndex].GetComponent<RectTransform>();
                    slotRectTrans.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
            }
            else if (inCookState == RecipeCookStates.eSCRecipeCookStateCooking)
            {
                if (mSelectedSlotIndex == inSlotIndex)
                {
                    m_RecipeCookSlotTags[inSlotIndex].m_SlotButton.GetComponent<OnOffControl>().SetState(true);
                    slotRectTrans = m_RecipeCookSceneTags.m_Slots[inSlotIndex].GetComponent<RectTransform>();
                    slotRectTrans.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
                else{
                    m_RecipeCookSlotTags[inSlotIndex].m_SlotCookTimeText.gameObject.SetActive(true);
                }
                // Badge graphic index is servings minus one, clamped at 0: 3 servings picks
                // graphic 2, and 0 servings picks graphic 0.
                int bgIndex = (int)slotCookInfo.mSelectedCountToCook - 1;
                if (bgIndex < 0)
                {
                    bgIndex = 0;
                }
                m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitBg.SetActive(true);
                m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitBg.SetCurrentGraphicsIndex(bgIndex);
                m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitCountText.gameObject.SetActive(true);
                m_RecipeCookSlotTags[inSlotIndex].m_SlotImage.SetActive(true);
                // Clears earlier children so repeated redraws do not stack art on the slot image.
                m_RecipeCookSlotTags[inSlotIndex].m_SlotImage.RemoveAllChilds();

                // Loads the recipe art for the slot's current cook state. The callback records
                // each loaded texture name once in the inherited mLoadedTextureNames, ignoring
                // null textures and duplicates.
                SCGameObjectManager.Instance.FillRecipeForElement(m_RecipeCookSlotTags[inSlotIndex].m_SlotImage.GetComponent<Image>(), (int)cookStation.GetSlotCookInfos()[inSlotIndex].mSelectedRecipeID, cookStation.GetSlotCookInfos()[inSlotIndex].mCookState, true, (Texture2D texObj) =>
                {
                    if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                    {
                        mLoadedTextureNames.Add(texObj.name);
                    }
                });

                // Badge text is x followed by the servings, for example x3.
                m_RecipeCookSlotTags[inSlotIndex].m_SlotUnitCountText.text = CUtilities.CStringWithFormat("x%d", slotCookInfo.mSelectedCountToCook);
            }
            else if (inCookState == RecipeCookStates.eSCRecipeCookStateLocked)
            {
                if (mSelectedSlotIndex == inSlotIndex)
                {
                    m_RecipeCookSlotTags[inSlotIndex].m_SlotButton.GetComponent<OnOffControl>().SetState(true);
                    slotRectTrans = m_RecipeCookSceneTags.m_Slots[inSlotIndex].GetComponent<RectTransform>();
                    slotRectTrans.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }

                // A locked tile keeps the lock icon whether or not it is selected.
                m_RecipeCookSlotTags[inSlotIndex].m_SlotLockImage.SetActive(true);
            }
        }

        /// <summary>
        /// Sets up the upper panel for the selected slot's state: carousel and cart list for an
        /// empty slot; cooking image, timers, speed-up, collect and help-request controls for a
        /// cooking slot; unlock price and level text for a locked slot. Shared controls such as the
        /// cart button, help request group and alert are reset first, so each state starts from the
        /// same hidden baseline.
        /// </summary>
        public void FillApplianceSlotRecipeInfo(RecipeCookStates inCookState)
        {
            m_RecipeCookSceneTags.m_ItemInfoPanel.HideItemPanel();
            // Both the cart button and its background call
            // AddAllRequiredIngredientsOfSelectedRecipeToKart. Listeners are cleared first because
            // this method runs on every slot change and would otherwise add one more handler each
            // time.
            if (m_RecipeCookSceneTags.m_CartControl.GetComponent<Button>() != null)
            {
                m_RecipeCookSceneTags.m_CartControl.GetComponent<Button>().onClick.RemoveAllListeners();
                m_RecipeCookSceneTags.m_CartControl.GetComponent<Button>().onClick.AddListener(AddAllRequiredIngredientsOfSelectedRecipeToKart);
            }
            if (m_RecipeCookSceneTags.m_CartBgControl != null && m_RecipeCookSceneTags.m_CartBgControl.GetComponent<Button>() != null)
            {
                m_RecipeCookSceneTags.m_CartBgControl.GetComponent<Button>().onClick.RemoveAllListeners();
                m_RecipeCookSceneTags.m_CartBgControl.GetComponent<Button>().onClick.AddListener(AddAllRequiredIngredientsOfSelectedRecipeToKart);
            }

            // The cart control starts hidden and disabled; CheckAndShowAddToKartControl decides
            // later whether to show it.
            m_RecipeCookSceneTags.m_CartBg.SetActive(false);
            m_RecipeCookSceneTags.m_CartControl.SetActive(false);
            if (m_RecipeCookSceneTags.m_CartControl.GetComponent<Button>() != null)
            {
                m_RecipeCookSceneTags.m_CartControl.GetComponent<Button>().interactable = false;
            }
            if (m_RecipeCookSceneTags.m_HelpRequest != null)
            {
                m_RecipeCookSceneTags.m_HelpRequest.SetActive(false);
            }
            if (m_RecipeCookSceneTags.m_AlertText != null)
            {
                m_RecipeCookSceneTags.m_AlertText.gameObject.SetActive(false);
            }
            // Until its animation has loaded, which is when it has no children, the booster image
            // is kept transparent.
            if (m_RecipeCookTags.m_BoosterAnim2 != null)
            {
                if (m_RecipeCookTags.m_BoosterAnim2.transform.childCount == 0)
                {
                    m_RecipeCookTags.m_BoosterAnim2.GetComponent<Image>().color = Color.clear;
                }
            }

            // With an active cook-time booster, the second child of the cook time background is
            // hidden.
            SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
            if (boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive())
            {
                m_RecipeCookTags.m_RecipeCookTimeBg.transform.GetChild(1).gameObject.SetActive(false);
            }

            if (inCookState == RecipeCookStates.eSCRecipeCookStateEmpty)
            {
                if (m_RecipeCookTags.m_RecipeListCoverFlow != null)
                {
                    m_RecipeCookTags.m_RecipeListCoverFlow.gameObject.SetActive(true);
                }
                m_RecipeCookDetailsTags.m_RecipeCookingTimeText.gameObject.SetActive(true);
                if (m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon != null)
                {
                    m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon.gameObject.SetActive(true);
                }
                if (m_RecipeCookDetailsTags.m_BoostedCookingTimeText != null)
                {
                    m_RecipeCookDetailsTags.m_BoostedCookingTimeText.gameObject.SetActive(true);
                }
                // Name text is cleared here; UpdateRecipeDetails fills it once a recipe is known.
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_RecipeName, "rec_scene_name", false, true, false);
                m_RecipeCookTags.m_RecipeName.gameObject.SetActive(true);
                m_RecipeCookTags.m_RecipeName.text = string.Empty;
                if (m_RecipeCookDetailsTags.m_BoostedCookingTimeText != null)
                {
                    SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookDetailsTags.m_BoostedCookingTimeText, "rec_scene_cook_time", false, false, false);
                    m_RecipeCookDetailsTags.m_BoostedCookingTimeText.gameObject.SetActive(true);
                    m_RecipeCookDetailsTags.m_BoostedCookingTimeText.text = string.Empty;
                }

                // Reloads the cart list with this scene as delegate, so ListItemOrder and
                // ListItemAtIndex rebuild the rows from mRecipeMenuItems.
                m_RecipeCookTags.m_MenuCartItemList.GetComponent<ListHandler>().ListDelegate = this;
                m_RecipeCookTags.m_MenuCartItemList.GetComponent<ListHandler>().autoload = false;
                m_RecipeCookTags.m_MenuCartItemList.GetComponent<ListHandler>().Reload();
                if (m_RecipeCookTags.m_BoosterAnim2 != null)
                {
                    if (m_RecipeCookTags.m_BoosterAnim2.transform.childCount == 0)
                    {
                        m_RecipeCookTags.m_BoosterAnim2.GetComponent<Image>().color = Color.clear;
                        AnimationManager.Instance().LoadBoosterMagicAnimation(m_RecipeCookTags.m_BoosterAnim2);
                    }
                    m_RecipeCookTags.m_BoosterAnim2.SetActive(boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive());
                }

                // The list was just rebuilt, so the highlighted row index starts over at 0.
                mPreviousItemIndex = 0;

                if (m_RecipeCookTags.m_BoosterHolder1 != null)
                {
                    m_RecipeCookTags.m_BoosterHolder1.SetActive(boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive());
                }
                // The cooking and locked groups are hidden; the empty state shows the list and the
                // stock counter instead.
                m_RecipeCookSceneTags.m_RecipeCookingGroup.SetActive(false);
                m_RecipeCookSceneTags.m_RecipeLockedGroup.SetActive(false);
                m_RecipeCookTags.m_MenuCartList.SetActive(true);
                m_RecipeCookTags.m_CountHolder.SetActive(true);
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_RecipeCount, "items_storage_count", true, false, false);
            }
            else if (inCookState == RecipeCookStates.eSCRecipeCookStateCooking)
            {
                // Uses the recipe stored on the slot, not the carousel selection, since the slot
                // is already cooking.
                SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedRecipeID);
                m_RecipeCookSceneTags.m_RecipeCookImage.GetComponent<Image>().color = Color.white;
                // Old art children are removed before the new image is requested.
                m_RecipeCookSceneTags.m_RecipeCookImage.RemoveAllChilds();
                SCGameObjectManager.Instance.FillRecipeForElement(m_RecipeCookSceneTags.m_RecipeCookImage.GetComponent<Image>(), (int)cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedRecipeID, cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState, !SCUtilities.IsDeviceIPad(), (Texture2D texObj) =>
                {
                    if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                    {
                        mLoadedTextureNames.Add(texObj.name);
                    }
                });
                if (m_RecipeCookTags.m_RecipeListCoverFlow != null)
                {
                    m_RecipeCookTags.m_RecipeListCoverFlow.gameObject.SetActive(false);
                }
                m_RecipeCookDetailsTags.m_RecipeCookingTimeText.gameObject.SetActive(false);
                if (m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon != null)
                {
                    m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon.gameObject.SetActive(false);
                }
                if (m_RecipeCookDetailsTags.m_BoostedCookingTimeText != null)
                {
                    m_RecipeCookDetailsTags.m_BoostedCookingTimeText.gameObject.SetActive(false);
                }
                m_RecipeCookSceneTags.m_RecipeCookingGroup.SetActive(true);
                m_RecipeCookSceneTags.m_RecipeLockedGroup.SetActive(false);
                // The burner starts hidden; only hot stations with an unfinished dish turn it back
                // on below.
                m_RecipeCookTags.m_RecipeBurnerAnim.SetActive(false);

                SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                if (m_RecipeCookSceneTags.m_RecipeCookImage.transform.childCount > 0)
                {
                    Image recipeImage = m_RecipeCookSceneTags.m_RecipeCookImage.GetComponent<Image>();
                    // Some stations hide the recipe base image while the dish is unfinished, and
                    // the base shows again once it is complete.
                    bool shouldHide = refItem.ShouldHideRecipeBase() && cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState != SCCookStates.eSCCookStateComplete;
                    recipeImage.color = shouldHide ? Color.clear : Color.white;
                }
                // Hot stations show the burner animation until the dish is complete.
                if ((refItem.GetApplianceProdType() == "hot") && cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState != SCCookStates.eSCCookStateComplete)
                {
                    m_RecipeCookTags.m_RecipeBurnerAnim.GetComponent<Image>().color = Color.clear;
                    m_RecipeCookTags.m_RecipeBurnerAnim.SetActive(true);
                    string relPath = refItem.GetApplianceBaseCookAnim();
                    string subPath = refItem.GetApplianceBaseCookAnimImagePath();
                    AnimationManager.Instance().LoadAnimationForElement(m_RecipeCookTags.m_RecipeBurnerAnim, relPath, subPath);
                }
                m_RecipeCookTags.m_RecipeSmokeAnim.GetComponent<Image>().color = Color.clear;
                // Cook state 1 and above gets a particle effect chosen by product type: particles
                // for cold, smoke for hot, and none for any other type.
                if ((int)cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState >= 1)
                {
                    string relPath = string.Empty;
                    string subPath = string.Empty;
                    refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                    if (refItem.GetApplianceProdType() == "cold")
                    {
                        relPath = "ui/salad_particle_anim";
                        subPath = "assets/images/particles";
                    }
                    else if (refItem.GetApplianceProdType() == "hot")
                    {
                        relPath = "ui/bowl_smoke_anim";
                        subPath = "assets/images/particles/smoke_sequence";
                    }
                    if (relPath.Length > 0)
                    {
                        m_RecipeCookTags.m_RecipeSmokeAnim.RemoveAllChilds();
                        AnimationManager.Instance().LoadAnimationForElement(m_RecipeCookTags.m_RecipeSmokeAnim, relPath, subPath);
                    }
                }
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_RecipeName, "rec_scene_name", false, true, false);
                m_RecipeCookTags.m_RecipeName.gameObject.SetActive(true);
                m_RecipeCookTags.m_RecipeName.text = CLocalizationManager.Instance().GetLocalizedStringForKey(recipeEntity.GetEntityName());

                // The cook time background is hidden while texts are reset and shown again after
                // the booster visuals are set.
                m_RecipeCookTags.m_RecipeCookTimeBg.SetActive(false);
                m_RecipeCookTags.m_SpeedupCashIcon.SetActive(false);
                m_RecipeCookTags.m_SpeedupButton.SetActive(false);
                if (m_RecipeCookTags.m_AskHelpSpeedupText != null)
                {
                    m_RecipeCookTags.m_AskHelpSpeedupText.gameObject.SetActive(false);
                }
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_SpeedupButtonText, "rec_scene_speedup", false, false, false);
                m_RecipeCookTags.m_SpeedupButtonText.gameObject.SetActive(true);
                // Fixed text at this point; UpdateScene overwrites the cost and cook time every
                // frame while the selected slot is still cooking.
                m_RecipeCookTags.m_SpeedupButtonText.text = "10";
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_SpeedupButtonFreeText, "rec_scene_speedup", false, false, false);
                m_RecipeCookTags.m_SpeedupButtonFreeText.gameObject.SetActive(false);
                m_RecipeCookTags.m_SpeedupButtonFreeText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_GOODIES_FREE");
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_CookTimeText, "rec_scene_cook_time", false, false, false);
                m_RecipeCookTags.m_CookTimeText.gameObject.SetActive(true);
                m_RecipeCookTags.m_CookTimeText.text = "10";
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_CollectButtonText, "rec_scene_collect", false, false, false);
                m_RecipeCookTags.m_CollectButtonText.gameObject.SetActive(true);
                m_RecipeCookTags.m_CollectButton.SetActive(false);
                m_RecipeCookTags.m_CountHolder.SetActive(false);

                if (m_RecipeCookTags.m_DishReadyText != null)
                {
                    m_RecipeCookTags.m_DishReadyText.gameObject.SetActive(false);
                }
                if (m_RecipeCookTags.m_BoosterHolder2 != null)
                {
                    m_RecipeCookTags.m_BoosterHolder2.SetActive(false);
                }
                if (m_RecipeCookTags.m_BoosterAnim1 != null)
                {
                    if (m_RecipeCookTags.m_BoosterAnim1.transform.childCount == 0)
                    {
                        m_RecipeCookTags.m_BoosterAnim1.GetComponent<Image>().color = Color.clear;
                        AnimationManager.Instance().LoadBoosterMagicAnimation(m_RecipeCookTags.m_BoosterAnim1);
                    }
                    // The booster animation under the cooking panel shows only while a cook-time
                    // booster is active.
                    m_RecipeCookTags.m_BoosterAnim1.SetActive(boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive());
                }
                if (m_RecipeCookTags.m_BoosterHolder1 != null)
                {
                    m_RecipeCookTags.m_BoosterHolder1.SetActive(false);
                }

                m_RecipeCookTags.m_RecipeCookTimeBg.SetActive(true);

                // A completed dish switches to collect mode; an unfinished one shows speed-up and
                // the timer.
                if ((int)cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState >= (int)SCCookStates.eSCCookStateComplete)
                {
                    RecipeCookingCompleted(true);
                }
                else
                {
                    RecipeCookingCompleted(false);
                }
                // The cart list is not shown for a cooking slot.
                m_RecipeCookTags.m_MenuCartList.SetActive(false);

                // Finds the first slot of this station with a help request. The help UI below
                // appears when there is no request at all, or when the request belongs to the
                // selected slot.
                SCHelpRequest helpReqInfo = null;
                int selectedSlotIndex = 0;
                for (int i = 0; i < 4; i++)
                {
                    helpReqInfo = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mSelectedApplianceObjectID, i);
                    if (helpReqInfo != null)
                    {
                        selectedSlotIndex = i;
                        break;
                    }
                }

                uint userLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                int unlockLevelForHelpReq = SCGameVariablesConfigManager.Instance().GetHelpRequestUnlockLevel();

                // Help requests need the feature enabled, the configured unlock level reached, and
                // either no request at this station or the request being on the selected slot.
                if (m_RecipeCookSceneTags.m_HelpRequest != null && SCGameVariablesConfigManager.Instance().IsHelpRequestEnabled() && (unlockLevelForHelpReq <= userLevel) && (helpReqInfo == null || (helpReqInfo != null && selectedSlotIndex == mSelectedSlotIndex)))
                {
                    // The help UI is shown only while the dish is unfinished.
                    if ((int)cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState < (int)SCCookStates.eSCCookStateComplete)
                    {
                        m_RecipeCookSceneTags.m_HelpRequest.SetActive(true);
                        int maxTotalReq = SCHelpRequestManager.Instance.GetTotalReqSent();
                        int maxReqPerDay = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay();
                        SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookSceneTags.m_HelpRequestCount, "request_help_count", false, false, false);
                        string localizedStr = CLocalizationManager.Instance().GetLocalizedStringForKey("ASK_HELP_COUNT");
                        // The count label is formatted with requests sent and the daily maximum,
                        // for example 2 of 5.
                        m_RecipeCookSceneTags.m_HelpRequestCount.text = CUtilities.CStringWithFormat(localizedStr, maxTotalReq, maxReqPerDay);

                        bool isHelpRequested = helpReqInfo != null && helpReqInfo.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested;
                        bool isHelpShared = helpReqInfo != null && helpReqInfo.mRequestState == SCHelpRequestState.eSCHelpRequestStateShared;
                        bool isHelpServed = helpReqInfo != null && helpReqInfo.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed;
                        bool isFacebookLoggedIn = SCGameStateManager.Instance.IsFacebookEnabled();

                        // The help icon hides only for a requested, unshared request while
                        // IsFacebookEnabled is true; the sent icon shows once shared, or when
                        // requested without that login; the Facebook icon shows only for a
                        // requested, unshared request with the login.
                        m_RecipeCookSceneTags.m_HelpRequestHelpIcon.SetActive((isHelpShared || (isHelpRequested && !isFacebookLoggedIn)) ? true : !(isHelpRequested || isHelpShared));
                        m_RecipeCookSceneTags.m_HelpRequestCount.gameObject.SetActive(true);
                        m_RecipeCookSceneTags.m_HelpRequestSentIcon.SetActive(isHelpShared || ((isHelpRequested && !isFacebookLoggedIn) ? true : false));
                        m_RecipeCookSceneTags.m_HelpRequestFBIcon.SetActive(((isHelpRequested && !isHelpShared) && isFacebookLoggedIn) ? true : false);
                        m_RecipeCookSceneTags.m_HelpRequestBtn.SetActive(true);
                        m_RecipeCookSceneTags.m_HelpRequestAlertBtn.SetActive(false);

                        // An outstanding shared request, or a request made without the login, that
                        // is not yet served swaps the ask button for the alert button.
                        if (helpReqInfo != null)
                        {
                            if (((isHelpShared || ((isHelpRequested && !isFacebookLoggedIn) ? true : false)) && !isHelpServed))
                            {
                                m_RecipeCookSceneTags.m_HelpRequestHelpIcon.SetActive(true);
                                m_RecipeCookSceneTags.m_HelpRequestBtn.SetActive(false);
                                m_RecipeCookSceneTags.m_HelpRequestAlertBtn.SetActive(true);
                            }
                        }

                        SCSlotCookInfo cookInfo = cookStation.GetSlotCookInfos()[mSelectedSlotIndex];
                        int cookCount = (int)cookInfo.mSelectedCountToCook;
                        // The ask-help tutorial is offered only with no request yet, enough daily
                        // quota for this slot's servings, and at least 600 remaining in leftTime.
                        if (helpReqInfo == null && ((maxTotalReq + cookCount) <= maxReqPerDay))
                        {
                            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                            // Remaining time is total cook time minus elapsed time: a total of 900
                            // started 200 ago leaves 700, which passes the 600 check.
                            int leftTime = cookInfo.mTotalCookTime - ((int)(currentTime - cookInfo.mCookStartTime));
                            if (leftTime >= 600)
                            {
                                SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowAskHelpTutorial();
                            }
                        }

                        // The quota check counts servings: with 3 sent of 5 and 3 servings in the
                        // slot, 3 + 3 exceeds 5, so the alert button replaces the ask button.
                        if (helpReqInfo == null && ((maxTotalReq >= maxReqPerDay) || ((maxTotalReq + cookCount) > maxReqPerDay)))
                        {
                            m_RecipeCookSceneTags.m_HelpRequestHelpIcon.SetActive(true);
                            m_RecipeCookSceneTags.m_HelpRequestSentIcon.SetActive(false);
                            m_RecipeCookSceneTags.m_HelpRequestFBIcon.SetActive(false);
                            m_RecipeCookSceneTags.m_HelpRequestCount.gameObject.SetActive(true);
                            m_RecipeCookSceneTags.m_HelpRequestBtn.SetActive(false);
                            m_RecipeCookSceneTags.m_HelpRequestAlertBtn.SetActive(true);
                        }

                        // While more Facebook help requests can still be unlocked, shows how many
                        // more friends are needed and how many requests that adds. Example: 4
                        // friends with the next tier at 5 friends granting 3 against 2 now gives 1
                        // friend, so the singular key is used, and 1 more request.
                        if (SCHelpRequestManager.Instance.IsFBHelpRequestsAvailable() && !SCHelpRequestManager.Instance.IsAllFBHelpRequestsUnlocked())
                        {
                            int friendCount = SCFriendInfoManager.Instance.GetFBFriendInfos().Count;
                            int reqCount = SCGameVariablesConfigManager.Instance().GetFBHelpRequestsPerDay(friendCount);
                            KeyValuePair<int, int> nextReqInfo = SCGameVariablesConfigManager.Instance().GetNextFBHelpRequestInfo(friendCount);
                            int nextFriendReq = nextReqInfo.Key - friendCount;
                            int reqCountNext = nextReqInfo.Value - reqCount;

                            if (m_RecipeCookSceneTags.m_AlertText != null)
                            {
                                string fbHelpAlert = CLocalizationManager.Instance().GetLocalizedStringForKey(nextFriendReq == 1 ? "FB_RQST_ALRT_SNGL" : "FB_RQST_ALRT");
                                fbHelpAlert = CUtilities.CStringWithFormat(fbHelpAlert, nextFriendReq, reqCountNext);
                                m_RecipeCookSceneTags.m_AlertText.text = fbHelpAlert;
                                m_RecipeCookSceneTags.m_AlertText.gameObject.SetActive(true);

                                // Alpha is set to 0 before the fade so the text appears from
                                // transparent.
                                Color localColor = m_RecipeCookSceneTags.m_AlertText.color;
                                localColor.a = 0;
                                m_RecipeCookSceneTags.m_AlertText.color = localColor;

                                LeanTween.cancel(m_RecipeCookSceneTags.m_AlertText.gameObject);
                                // Fades the alert in over 0.4 seconds; after a 0.8 second delay a
                                // second 0.4 second tween runs, and the text is hidden when it
                                // ends.
                                LeanTween.alphaText(m_RecipeCookSceneTags.m_AlertText.gameObject.GetComponent<RectTransform>(), 1, 0.4f).setOnComplete(()=> 
                                {
                                    LeanTween.alphaText(m_RecipeCookSceneTags.m_AlertText.gameObject.GetComponent<RectTransform>(), 1, 0.4f).setDelay(0.8f).setOnComplete (() => 
                                        {
                                        m_RecipeCookSceneTags.m_AlertText.gameObject.SetActive(false);
                                    });
                                });
                            }
                        }

                        // The count label reads POST while the Facebook icon shows, otherwise the
                        // sent count and daily maximum.
                        if (m_RecipeCookSceneTags.m_HelpRequestFBIcon.activeSelf)
                        {
                            m_RecipeCookSceneTags.m_HelpRequestCount.text = CLocalizationManager.Instance().GetLocalizedStringForKey("POST");
                        }
                        else
                        {
                            m_RecipeCookSceneTags.m_HelpRequestCount.text = CUtilities.CStringWithFormat(localizedStr, maxTotalReq, maxReqPerDay);
                        }
                    }
                }
            }
            else if (inCookState == RecipeCookStates.eSCRecipeCookStateLocked)
            {
                SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_RecipeName, "rec_scene_name", false, true, false);
                m_RecipeCookTags.m_RecipeName.gameObject.SetActive(true);
                m_RecipeCookSceneTags.m_RecipeCookingGroup.SetActive(false);
                m_RecipeCookSceneTags.m_RecipeLockedGroup.SetActive(true);
                m_RecipeCookDetailsTags.m_RecipeCookingTimeText.gameObject.SetActive(false);
                if (m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon != null)
                {
                    m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon.gameObject.SetActive(false);
                }
                if (m_RecipeCookDetailsTags.m_BoostedCookingTimeText != null)
                {
                    m_RecipeCookDetailsTags.m_BoostedCookingTimeText.gameObject.SetActive(false);
                }

                if (m_RecipeCookTags.m_RecipeListCoverFlow != null)
                {
                    m_RecipeCookTags.m_RecipeListCoverFlow.gameObject.SetActive(false);
                }

                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookTags.m_UnlockButtonText, "rec_scene_speedup", false, false, false);
                // Locked slot: shows the level at which the slot unlocks, being the slot level
                // plus the same subtype 5 bonus GetUnlockLevelFor uses, and its cash unlock price.
                // Example: slot level 8 at a subtype 5 station with constructed level 3 reads
                // level 10. A selected slot beyond the entity's slot list shows neither.
                if (refItem.GetSlotInfos().Count > mSelectedSlotIndex)
                {
                    SCSlotInfo lockedSlotInfo = refItem.GetSlotInfos()[mSelectedSlotIndex];
                    int unlockLevel = (int)lockedSlotInfo.mUnlockLevel;
                    int extraLevels = 0;
                    if (cookStation.GetGameEntityRef().GetEntitySubType() == 5)
                    {
                        extraLevels = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
                    }
                    int requiredLevel = unlockLevel + extraLevels;
                    string unlockText = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
                    m_RecipeCookTags.m_RecipeName.text = CUtilities.CStringWithFormat(unlockText, requiredLevel);
                    m_RecipeCookTags.m_UnlockButton.SetActive(true);
                    m_RecipeCookTags.m_UnlockButtonText.gameObject.SetActive(true);
                    m_RecipeCookTags.m_UnlockButtonText.text = CUtilities.CStringWithFormat("%d", lockedSlotInfo.mUnlockCash);
                    m_RecipeCookTags.m_MenuCartList.SetActive(false);
                    if (m_RecipeCookTags.m_UnlockNowText != null)
                    {
                        m_RecipeCookTags.m_UnlockNowText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCK_NOW"));
                        m_RecipeCookTags.m_UnlockNowText.gameObject.SetActive(true);
                    }
                    m_RecipeCookTags.m_CountHolder.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Slides the carousel to the current slot's recipe index unless a tutorial is active; each
        /// branch sets that offset and starts the slide. mSelectedSlotIndex must be 0 to 3 here, or
        /// the dictionary lookup throws.
        /// </summary>
        public void ShowCoverflowAnimation()
        {
            if (!SCTutorialManager.Instance().GetIsTutorialActive())
            {
                if (mSelectedRecipeIndex[mSelectedSlotIndex] == 0)
                {
                    if (m_RecipeCookTags.m_RecipeListCoverFlow.GetOffset() == 0)
                    {
                        m_RecipeCookTags.m_RecipeListCoverFlow.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
                        m_RecipeCookTags.m_RecipeListCoverFlow.SetSlideAnimation();
                    }
                    else
                    {
                        m_RecipeCookTags.m_RecipeListCoverFlow.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
                        m_RecipeCookTags.m_RecipeListCoverFlow.SetSlideAnimation();
                    }
                }
                else
                {
                    m_RecipeCookTags.m_RecipeListCoverFlow.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
                    m_RecipeCookTags.m_RecipeListCoverFlow.SetSlideAnimation();
                }
            }
        }

        /// <summary>
        /// Same slide as ShowCoverflowAnimation without the tutorial check; ShowHint calls it from
        /// its delayed callback.
        /// </summary>
        public void ShowCoverflowAnimationForHint()
        {
            if (mSelectedRecipeIndex[mSelectedSlotIndex] == 0)
            {
                if (m_RecipeCookTags.m_RecipeListCoverFlow.GetOffset() == 0)
                {
                    m_RecipeCookTags.m_RecipeListCoverFlow.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
                    m_RecipeCookTags.m_RecipeListCoverFlow.SetSlideAnimation();
                }
                else
                {
                    m_RecipeCookTags.m_RecipeListCoverFlow.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
                    m_RecipeCookTags.m_RecipeListCoverFlow.SetSlideAnimation();
                }
            }
            else
            {
                m_RecipeCookTags.m_RecipeListCoverFlow.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
                m_RecipeCookTags.m_RecipeListCoverFlow.SetSlideAnimation();
            }
        }

        /// <summary>
        /// Compares mCount, which LoadRecipeDetailsFor fills with unlock levels, so sorting yields
        /// ascending unlock levels.
        /// </summary>
        public int SCRecipeCookSceneSort(SCAssociatedItemInfo item1, SCAssociatedItemInfo item2)
        {
            return item1.mCount.CompareTo(item2.mCount);
        }

        /// <summary>
        /// Creates one carousel element per recipe, with its frame, a clear colour, an image loaded
        /// after a delay, and a NEW label for recently unlocked recipes. Image loads closest to the
        /// selected recipe happen first.
        /// </summary>
        public List<CoverFlowItem> GetElementsForRecipes()
        {
            List<CoverFlowItem> elements = new List<CoverFlowItem>();

            for (int i = 0; i < mRecipeCoverFlowItems.Count; i++)
            {
                SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)mRecipeCoverFlowItems[i]);
                // Each element is a fresh instance of the template; CreateCoverFlow receives the
                // whole list.
                GameObject newCoverFlowItem = GameObject.Instantiate(m_CoverFlowElementItemRef);
                CoverFlowItem coverItem = newCoverFlowItem.GetComponent<CoverFlowItem>();
                coverItem.SetFrame(CGeometry.CRectMake(0, 0, mRecipeElementSize.width, mRecipeElementSize.height));
                coverItem.SetColor(SCDefaults.SC_CLEAR_COLOR);

                int coverItemIndex = i;
                // With the first recipe selected, the plain index already is the distance from the
                // selection.
                if (mSelectedRecipeIndex[mSelectedSlotIndex] > 0)
                {
                    coverItemIndex = Math.Abs(i - mSelectedRecipeIndex[mSelectedSlotIndex]);
                }
                // Elements within two places of the selection load at once; farther ones wait
                // SC_ITEM_LOAD_OFFSET_DELAY times the distance plus the start and skip delays.
                // Example: with recipe 5 selected, element 4 loads immediately and element 1, four
                // away, waits.
                float delay = SC_ITEM_LOAD_OFFSET_DELAY * coverItemIndex;
                if (coverItemIndex < 3)
                {
                    delay = 0;
                }
                else
                {
                    delay += SC_ITEM_LOAD_START_DELAY + SC_ITEM_LOAD_OFFSET_DELAY_SKIP;
                }
                // The delayed call is not bound to this object, so the lambda checks coverItem and
                // its image for Unity null before using them.
                LeanTween.delayedCall(delay, ()=>
                {
                    if (coverItem != null && coverItem.mItemImage != null)
                    {
                        coverItem.mItemImage.color = Color.white;
                        LoadEntityImageToElement(entity, coverItem.mItemImage);
                        Image imageRenderer = coverItem.mItemImage.GetComponent<Image>();
                        if (imageRenderer != null)
                        {
                            // The image receives raycasts only after its art has loaded.
                            imageRenderer.raycastTarget = true;
                        }
                    }
                });

                // Recipes listed by GetNewRecipes get a NEW label whose size, font and position
                // depend on IsDeviceIPad.
                if (IsRecentlyUnlockedRecipe((int)entity.GetEntityID()))
                {
                    coverItem.mNewText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NEW"));
                    coverItem.mNewText.gameObject.SetActive(true);
                    RectTransform newTextTransform = coverItem.mNewText.GetComponent<RectTransform>();
                    Vector3 posNewText = newTextTransform.localPosition;
                    Vector2 sizeNewText = newTextTransform.sizeDelta;
                    if (SCUtilities.IsDeviceIPad())
                    {
                        sizeNewText.y = 25;
                        coverItem.mNewText.fontSize = 18;
                        coverItem.mNewText.resizeTextForBestFit = true;
                        coverItem.mNewText.resizeTextMaxSize = 18;
                    }
                    else
                    {
                        coverItem.mNewText.fontSize = 13;
                        coverItem.mNewText.resizeTextForBestFit = true;
                        coverItem.mNewText.resizeTextMaxSize = 13;
                    }
                    posNewText.x = SCUtilities.IsDeviceIPad() ? 81 : 48;
                    posNewText.y = SCUtilities.IsDeviceIPad() ? 57 : 41;
                    newTextTransform.localPosition = posNewText;
                    newTextTransform.sizeDelta = sizeNewText;
                }
                else
                {
                    coverItem.mNewText.gameObject.SetActive(false);
                }

                elements.Add(coverItem);
            }

            return elements;
        }

        /// <summary>
        /// IDs of 0 or below return false without searching.
        /// </summary>
        public bool IsRecentlyUnlockedRecipe(int inRecipeId)
        {
            bool isUnlockedRecipe = false;
            List<int> unlockedRecipesList = SCGameStateManager.Instance.GetNewRecipes();
            if (inRecipeId > 0)
            {
                isUnlockedRecipe = unlockedRecipesList.Contains(inRecipeId);
            }
            return isUnlockedRecipe;
        }

        /// <summary>
        /// Sets up the bottom details panel for an empty slot: hides the ingredient tiles until
        /// UpdateIngrediantDetails fills them, wires the servings buttons, and shows the booster
        /// visuals. Cooking and locked states only hide the panel; nothing happens when the bottom
        /// menu is missing.
        /// </summary>
        public void FillApplianceSlotRecipeDetails(RecipeCookStates inCookState)
        {
            if (m_RecipeCookSceneTags.m_BottomMenu != null)
            {
                if (inCookState == RecipeCookStates.eSCRecipeCookStateEmpty)
                {
                    // The tutorial handler decides whether the bottom menu is shown at this point;
                    // UpdateIngrediantDetails shows it later in any case for an unlocked empty
                    // slot.
                    bool shouldShowAnimation = SCTutorialManager.Instance().GetTutorialHandler().ShouldShowSubAnimation(0);
                    if (shouldShowAnimation)
                    {
                        ShowSubBgAnimation(1);
                    }

                    m_RecipeCookDetailsTags.m_Ingrediant[0].SetActive(false);
                    m_RecipeCookDetailsTags.m_Ingrediant[1].SetActive(false);
                    m_RecipeCookDetailsTags.m_Ingrediant[2].SetActive(false);
                    m_RecipeCookDetailsTags.m_Ingrediant[3].SetActive(false);
                    if (m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn != null)
                    {
                        // Listeners are cleared before adding so repeated refreshes keep one
                        // handler per button.
                        m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn.GetComponent<Button>().onClick.RemoveAllListeners();
                        m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn.GetComponent<Button>().onClick.AddListener(HandleUnitCountUpgrade);
                    }
                    m_RecipeCookDetailsTags.m_UnitCountPlusBtn.GetComponent<Button>().onClick.RemoveAllListeners();
                    m_RecipeCookDetailsTags.m_UnitCountPlusBtn.GetComponent<Button>().onClick.AddListener(HandleUnitCountPlus);
                    m_RecipeCookDetailsTags.m_UnitCountMinusBtn.GetComponent<Button>().onClick.RemoveAllListeners();
                    m_RecipeCookDetailsTags.m_UnitCountMinusBtn.GetComponent<Button>().onClick.AddListener(HandleUnitCountMinus);

                    SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookDetailsTags.m_CookText, "rec_scene_cook", false, false, false);
                    m_RecipeCookDetailsTags.m_CookText.gameObject.SetActive(true);

                    SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookDetailsTags.m_ServingsText, "rec_scene_servings", false, false, false);
                    m_RecipeCookDetailsTags.m_ServingsText.gameObject.SetActive(true);
                    // Default text; UpdateRecipeAndIngredientValues replaces it with the localized
                    // servings count.
                    m_RecipeCookDetailsTags.m_ServingsText.text = "x1";
                    if (m_RecipeCookDetailsTags.m_RecipeCookingTimeText != null)
                    {
                        SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeCookDetailsTags.m_RecipeCookingTimeText, "rec_scene_cook_time", false, false, false);
                        m_RecipeCookDetailsTags.m_RecipeCookingTimeText.gameObject.SetActive(true);
                    }
                    if (m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon != null)
                    {
                        m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon.gameObject.SetActive(true);
                    }
                    uint userLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                    // Servings controls stay hidden at level 9 and below, except from level 7 when
                    // the tutorial handler allows them; UpdateButtons uses the same condition for
                    // the plus button's visibility.
                    if (userLevel <= 9)
                    {
                        if (!(userLevel >= 7 && SCTutorialManager.Instance().GetTutorialHandler().CanShowServingsButtons()))
                        {
                            if (m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn != null)
                            {
                                m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn.SetActive(false);
                            }
                            m_RecipeCookDetailsTags.m_UnitCountPlusBtn.SetActive(false);
                            m_RecipeCookDetailsTags.m_UnitCountMinusBtn.SetActive(false);
                            m_RecipeCookDetailsTags.m_ServingsText.gameObject.SetActive(false);
                            m_RecipeCookDetailsTags.m_ServingsBg.SetActive(false);
                        }
                    }
                    SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                    if (m_RecipeCookDetailsTags.m_BoosterAnim != null)
                    {
                        if (m_RecipeCookDetailsTags.m_BoosterAnim.transform.childCount == 0)
                        {
                            m_RecipeCookDetailsTags.m_BoosterAnim.GetComponent<Image>().color = Color.clear;
                            AnimationManager.Instance().LoadBoosterMagicAnimation(m_RecipeCookDetailsTags.m_BoosterAnim);
                        }
                        m_RecipeCookDetailsTags.m_BoosterAnim.SetActive(boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive());
                        if (boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive())
                        {
                            // With an active cook-time booster, the first child of the time
                            // background is hidden.
                            m_RecipeCookDetailsTags.m_TimeBg.transform.GetChild(0).gameObject.SetActive(false);
                        }
                    }
                    if (m_RecipeCookDetailsTags.m_BoosterHolder != null)
                    {
                        m_RecipeCookDetailsTags.m_BoosterHolder.SetActive(boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive());
                    }
                    if (m_RecipeCookDetailsTags.m_BoostedCookingTimeText != null)
                    {
                        // The plain cooking-time text shows only while no cook-time booster is
                        // active.
                        m_RecipeCookDetailsTags.m_BoostedCookingTimeText.gameObject.SetActive(!(boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive()));
                    }
                }
                else if (inCookState == RecipeCookStates.eSCRecipeCookStateCooking)
                {
                    // Cooking and locked slots hide the bottom menu.
                    ShowSubBgAnimation(-1);
                }
                else if (inCookState == RecipeCookStates.eSCRecipeCookStateLocked)
                {
                    ShowSubBgAnimation(-1);
                }
            }
        }

        /// <summary>
        /// Cart list grid with one column and, when there are recipes, one more row than there are
        /// recipes; ListItemAtIndex returns null for the extra index.
        /// </summary>
        public Vector2 ListItemOrder(GameObject list)
        {
            Vector2 gridSize = Vector2.zero;
            gridSize.x = 1;
            if (mRecipeMenuItems.Count > 0)
            {
                gridSize.y = mRecipeMenuItems.Count + 1;
            }
            else
            {
                gridSize.y = mRecipeMenuItems.Count;
            }
            return gridSize;
        }

        public GameObject ListItemAtIndex(GameObject list, int inX, int inY)
        {
            // With one column inX is 0, so the row number is the index into mRecipeMenuItems.
            int index = inX + inY;
            GameObject newItem = null;

            if (index < mRecipeMenuItems.Count)
            {
                uint recipeId = mRecipeMenuItems[index];
                newItem = GameObject.Instantiate(m_RecipeMenuCartItemPrefab);
                AddCartView recipeItem = newItem.GetComponent<AddCartView>();

                // itemData carries the recipe ID back to SelectedObject when the row is tapped.
                recipeItem.SetDelegate(this);
                recipeItem.itemData = recipeId;
                if (recipeItem.m_TickMark != null)
                {
                    recipeItem.m_TickMark.SetActive(false);
                }
                if (recipeItem.m_ItemOnSelectionBG != null)
                {
                    recipeItem.m_ItemOnSelectionBG.SetActive(false);
                }
                if (recipeItem.m_ItemOnSelectionGlow != null)
                {
                    recipeItem.m_ItemOnSelectionGlow.SetActive(false);
                }
                if (recipeItem.m_NeedMoreMark != null)
                {
                    // Keeps the mark of the most recently built menu item. CookButtonTapped hides
                    // the mark of the row of the recipe it cooks.
                    mNeedMoreRecipeMark = recipeItem.m_NeedMoreMark;
                    // Rows for recipes with an outstanding shortfall show the need-more mark.
                    if (mRecipeMenuItemReqCounts.ContainsKey(recipeId))
                    {
                        recipeItem.m_NeedMoreMark.SetActive(true);
                    }
                    else
                    {
                        recipeItem.m_NeedMoreMark.SetActive(false);
                    }
                }
                // Row art uses the completed-dish image of the recipe.
                SCGameObjectManager.Instance.FillRecipeForElement(recipeItem.m_ItemImage.GetComponent<Image>(), (int)recipeId, SCCookStates.eSCCookStateComplete, true, (Texture2D texObj) =>
                {
                    if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                    {
                        mLoadedTextureNames.Add(texObj.name);
                    }
                });
                // The pop-up glow ends in GlowEnded, which dims the image.
                AnimationManager.Instance().LoadGuideAnimationForElement(recipeItem.m_ItemImage.gameObject, "guide/pop_up_anim", false, GlowEnded);
            }

            return newItem;
        }

        /// <summary>
        /// Fades the guide element's image to 60% alpha over 0.1 seconds once its glow animation
        /// finishes.
        /// </summary>
        public void GlowEnded(object inObject)
        {
            GuideAnimationElement guideElem = (GuideAnimationElement)inObject;
            if (guideElem != null)
            {
                Image renderer = guideElem.gameObject.GetComponent<Image>();
                if (renderer != null)
                {
                    renderer.CrossFadeAlpha(0.6f, 0.1f, true);
                }
            }
        }

        /// <summary>
        /// Lists associated item IDs of the selected recipe whose stock is short for the chosen
        /// servings. Sub-recipes are counted from cooked recipes and plain ingredients from
        /// available ingredients.
        /// </summary>
        public List<int> GetMissingIngredients()
        {
            List<int> ingredients = new List<int>();

            SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
            List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
            for (int i = 0; i < assocItems.Count; i++)
            {
                SCGameEntity entityOfAssocItem = SCGameEntityManager.Instance.GetGameEntity((uint)assocItems[i].mItemID);
                int haveCount = 0;
                int countToExistInTotal = 0;
                // Example: 2 per serving at 3 servings needs 6; with 4 held the item is listed.
                int requiredIngri = assocItems[i].mCount * mRecipeCookCount[mSelectedSlotIndex];

                if (entityOfAssocItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                {
                    haveCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)assocItems[i].mItemID) ? SCGameStateManager.Instance.GetCookedRecipes()[(uint)assocItems[i].mItemID] : 0);
                    countToExistInTotal = requiredIngri - haveCount;
                    if (countToExistInTotal > 0)
                    {
                        ingredients.Add(assocItems[i].mItemID);
                    }
                }
                else
                {
                    if (SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)assocItems[i].mItemID))
                    {
                        haveCount = (int)(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)assocItems[i].mItemID) ? SCGameStateManager.Instance.GetAvailableIngredients()[(uint)assocItems[i].mItemID] : 0);
                    }
                    countToExistInTotal = requiredIngri - haveCount;
                    if (countToExistInTotal > 0)
                    {
                        ingredients.Add(assocItems[i].mItemID);
                    }
                }
            }

            return ingredients;
        }


        /// <summary>
        /// Same shortfall check as GetMissingIngredients, but returns held and total needed counts
        /// for the instant-cook dialog, for example have 4 and need 6.
        /// </summary>
        public List<InstantPurchaseInfo> GetMissingIngredientsInfo()
        {
            List<InstantPurchaseInfo> ingredients = new List<InstantPurchaseInfo>();

            SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
            List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
            for (int i = 0; i < assocItems.Count; i++)
            {
                SCGameEntity entityOfAssocItem = SCGameEntityManager.Instance.GetGameEntity((uint)assocItems[i].mItemID);
                int haveCount = 0;
                int countToExistInTotal = 0;
                int requiredIngri = assocItems[i].mCount * mRecipeCookCount[mSelectedSlotIndex];

                if (entityOfAssocItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                {
                    haveCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)assocItems[i].mItemID) ? SCGameStateManager.Instance.GetCookedRecipes()[(uint)assocItems[i].mItemID] : 0);
                    countToExistInTotal = requiredIngri - haveCount;
                    if (countToExistInTotal > 0)
                    {
                        InstantPurchaseInfo info;
                        info = new InstantPurchaseInfo();
                        info.mEntityId = assocItems[i].mItemID;
                        info.mHaveCount = haveCount;
                        info.mNeedCount = requiredIngri;
                        ingredients.Add(info);
                    }
                }
                else
                {
                    if (SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)assocItems[i].mItemID))
                    {
                        haveCount = (int)(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)assocItems[i].mItemID) ? SCGameStateManager.Instance.GetAvailableIngredients()[(uint)assocItems[i].mItemID] : 0);
                    }
                    countToExistInTotal = requiredIngri - haveCount;
                    if (countToExistInTotal > 0)
                    {
                        InstantPurchaseInfo info;
                        info = new InstantPurchaseInfo();
                        info.mEntityId = assocItems[i].mItemID;
                        info.mHaveCount = haveCount;
                        info.mNeedCount = requiredIngri;

                        ingredients.Add(info);
                    }
                }
            }

            return ingredients;
        }

        /// <summary>
        /// Prices skipping the missing items. Goodies are summed over all short items and converted
        /// to cash once at the end, while missing sub-recipes also add cash for their build time.
        /// The result is the cash figure shown in the instant-cook dialog.
        /// </summary>
        public int GetBypassCashCount()
        {
            int cash = 0;
            SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
            List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
            int totalGoodiesRequired = 0;
            for (int i = 0; i < assocItems.Count; i++)
            {
                SCGameEntity entityOfAssocItem = SCGameEntityManager.Instance.GetGameEntity((uint)assocItems[i].mItemID);
                int haveCount = 0;
                // The first pass reads cooked-recipe stock for every item; the ingredient branch
                // below re-reads from available ingredients when that map has the ID.
                if (SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)assocItems[i].mItemID))
                {
                    haveCount = (int)SCGameStateManager.Instance.GetCookedRecipes()[(uint)assocItems[i].mItemID];
                }
                int requiredIngri = assocItems[i].mCount * mRecipeCookCount[mSelectedSlotIndex];
                int countToExistInTotal = requiredIngri - haveCount;
                if (countToExistInTotal > 0)
                {
                    if (entityOfAssocItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                    {
                        int prepTimeGoodies = 0;
                        SCGameEntity innerRecipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)assocItems[i].mItemID);
                        List<SCAssociatedItemInfo> innerAssocItems = innerRecipeEntity.GetAssociatedItems();
                        for (int j = 0; j < innerAssocItems.Count; j++)
                        {
                            SCGameEntity innerEntityOfAssocItem = SCGameEntityManager.Instance.GetGameEntity((uint)innerAssocItems[j].mItemID);
                            // Inner counts are per single serving of the sub-recipe; the total is
                            // multiplied by the shortfall afterwards.
                            int innerRequiredIngri = innerAssocItems[j].mCount;
                            if (innerRequiredIngri > 0)
                            {
                                prepTimeGoodies += innerEntityOfAssocItem.GetGoodiesRequired() * innerRequiredIngri;
                            }
                        }
                        // Example: a sub-recipe short by 2 whose inputs cost 6 goodies per serving
                        // adds 12 goodies, plus time cash for twice its build time.
                        totalGoodiesRequired += prepTimeGoodies * countToExistInTotal;
                        int equivalentCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(innerRecipeEntity.GetBuildTime() * countToExistInTotal), SCTimeLinearType.eSCPurposeRecipeCook);
                        cash += equivalentCash;
                    }
                    else
                    {
                        if (SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)assocItems[i].mItemID))
                        {
                            haveCount = (int)SCGameStateManager.Instance.GetAvailableIngredients()[(uint)assocItems[i].mItemID];
                        }
                        countToExistInTotal = requiredIngri - haveCount;
                        if (countToExistInTotal > 0)
                        {
                            // Example: an ingredient needing 6 with 4 held and 3 goodies each adds
                            // 6 goodies.
                            totalGoodiesRequired += entityOfAssocItem.GetGoodiesRequired() * countToExistInTotal;
                        }
                    }
                }
            }
            cash += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)totalGoodiesRequired);

            return cash;
        }

        /// <summary>
        /// Close callback passed to the instant-cook dialog.
        /// </summary>
        public void CloseThisDialog(object inObject)
        {
            CloseDialog();
        }

        /// <summary>
        /// The tutorial may block closing. mIsDialogClosing keeps a second close request from
        /// saving and animating again; the state is saved before the base close so the selection
        /// survives reopening.
        /// </summary>
        public override void CloseDialog()
        {
            bool res = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback((uint)RecipeCookSceneButtonTags.eSCRecipeCookSceneCloseButton);
            if (!res && !mIsDialogClosing)
            {
                SaveCurrentState();
                // Drops any timed selectors registered for this object before the dialog goes
                // away.
                CTimeManager.Instance().RemoveAllSelectorsForObject(this);
                ShowSlots(false);
                ShowSubBgAnimation( -1);
                mIsFreeButtonAnimating = false;
                base.CloseDialog();
            }
        }

        /// <summary>
        /// Front for both speed-up and slot unlock. When the player preference asks for double
        /// taps, the speed-up is not free and the player can pay, the first tap only flashes
        /// TAP_TO_CONFIRM and pulses the button, and the second tap pays. Otherwise it goes
        /// straight to CookSpeedupButtonTapped, which also handles the shop redirect when cash is
        /// short.
        /// </summary>
        public void OnCookSpeedupButtonTapped()
        {
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            List<SCSlotCookInfo> cookSlots = cookStation.GetSlotCookInfos();
            SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
            SCSlotCookInfo cookInfo = cookSlots[mSelectedSlotIndex];
            List<SCSlotInfo> slotInfoList = refItem.GetSlotInfos();
            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
            int leftTime = (int)(cookInfo.mTotalCookTime - (currentTime - cookInfo.mCookStartTime));
            int equivalentCash = 0;
            GameObject highlightObj = null;

            // An unlocked slot prices its remaining time; a locked slot uses its unlock cash.
            if (cookInfo != null && cookInfo.mIsUnlocked)
            {
                equivalentCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)leftTime, SCTimeLinearType.eSCPurposeRecipeCook);
                highlightObj = m_RecipeCookTags.m_SpeedupButton;
            }
            else if (slotInfoList.Count > mSelectedSlotIndex)
            {
                equivalentCash = (int)slotInfoList[mSelectedSlotIndex].mUnlockCash;
                highlightObj = m_RecipeCookTags.m_UnlockButton;
            }
            if (PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer() && 
                !SCUtilities.IsSpeedUpFree() && 
                SCUserDetailsManager.Instance.GetCashCount() >= equivalentCash)
            {
                if (mHasTappedOnce)
                {
                    mHasTappedOnce = false;
                    CookSpeedupButtonTapped();
                }
                else
                {
                    mHasTappedOnce = true;
                    SCUtilities.ShowFlyingTextForObject(highlightObj, "TAP_TO_CONFIRM", false);
                    AnimationManager.Instance().LoadGuideAnimationForElement(highlightObj, "guide/button_resize_anim", true, null);
                }
            }
            else
            {
                CookSpeedupButtonTapped();
            }
        }

        /// <summary>
        /// For an unlocked slot with time left, charges cash for the remaining time, or 0 when
        /// speed-ups are free, finishes the slot and refreshes; with too little cash the cash shop
        /// opens. For a locked slot, charges its unlock price, marks it unlocked, saves, and
        /// selects slot 0 with the first recipe.
        /// </summary>
        public void CookSpeedupButtonTapped()
        {
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            List<SCSlotCookInfo> cookSlots = cookStation.GetSlotCookInfos();
            SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
            List<SCSlotInfo> slotInfoList = refItem.GetSlotInfos();
            SCSlotCookInfo cookInfo = cookSlots[mSelectedSlotIndex];
            if (cookInfo != null && cookInfo.mIsUnlocked)
            {
                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                int leftTime = (int)(cookInfo.mTotalCookTime - (currentTime - cookInfo.mCookStartTime));
                // With no time left there is nothing to buy; the flag only lets UpdateScene draw
                // the ready state.
                if (leftTime > 0)
                {
                    int equivalentCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)leftTime, SCTimeLinearType.eSCPurposeRecipeCook);
                    if (SCUtilities.IsSpeedUpFree())
                    {
                        equivalentCash = 0;
                    }
                    // With a free speed-up the check compares against 0.
                    if (SCUserDetailsManager.Instance.GetCashCount() >= equivalentCash)
                    {
                        SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
                        SCEventManager.Instance.SendRecipeCookedEvent(refItem.GetEntityName(), recipeEntity.GetEntityName(), false, true, (int)cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedCountToCook);
                        SCEventManager.Instance.SendInstantOptionUsedEvent(SCInstantType.eSCInstantCookSpeedUp, recipeEntity.GetEntityName(), equivalentCash);
                        SCUserDetailsManager.Instance.SpendCash(equivalentCash);
                        SCEventManager.Instance.SendCashSinksByLevelEvent(SCCashSinkTypes.eSCCashSinkType_InstaCookSpeedUp, equivalentCash);
                        SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
                        // SpeedupCookForSlot and a short Update advance the station so UpdateScene
                        // sees the finished slot; the flag makes it redraw once, and the button is
                        // disabled so the purchase cannot be repeated from the same tap sequence.
                        cookStation.SpeedupCookForSlot(mSelectedSlotIndex);
                        cookStation.Update(0.01f);
                        UpdateScene();
                        cookInfo.mCookStateNeedsUIUpdate = true;
                        if (m_RecipeCookTags.m_SpeedupButton != null)
                        {
                            m_RecipeCookTags.m_SpeedupButton.GetComponent<Button>().interactable = false;
                        }
                    }
                    else
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
                    }
                }
                else
                {
                    cookInfo.mCookStateNeedsUIUpdate = true;
                }
            }
            else if (slotInfoList.Count > mSelectedSlotIndex)
            {
                // Unlock purchase; the events are sent before the cash is spent.
                if (SCUserDetailsManager.Instance.GetCashCount() >= slotInfoList[mSelectedSlotIndex].mUnlockCash)
                {
                    SCEventManager.Instance.SendInstantOptionUsedEvent(SCInstantType.eSCCookSlotUnlock, "Slot_Unlock", (int)slotInfoList[mSelectedSlotIndex].mUnlockCash);
                    SCEventManager.Instance.SendApplianceSlotUpgradeEvent(refItem.GetEntityName(), mSelectedSlotIndex + 1);
                    SCUserDetailsManager.Instance.SpendCash((int)slotInfoList[mSelectedSlotIndex].mUnlockCash);
                    SCEventManager.Instance.SendCashSinksByLevelEvent(SCCashSinkTypes.eSCCashSinkType_CookSlotUnlock, (int)slotInfoList[mSelectedSlotIndex].mUnlockCash);
                    SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
                    if (cookInfo != null)
                    {
                        // The station's slot info is changed directly and then saved.
                        cookInfo.mIsUnlocked = true;
                        cookInfo.mIsJustUnlockedNow = false;
                        cookInfo.mCookStateNeedsUIUpdate = true;
                    }
                    SCUserStateManager.Instance.SaveUserStateForPlayer(false);
                    UpdateUIForSlotSelection(0, 0);
                }
                else
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
                }
            }
        }

        /// <summary>
        /// Collects the selected slot's dish unless the tutorial handler forbids collecting by
        /// button.
        /// </summary>
        public void CollectRecipeButtonTapped()
        {
            if (SCTutorialManager.Instance().GetTutorialHandler().CanCollectRecipeViaButton())
            {
                SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                SCSlotCookInfo cookInfo = cookStation.GetSlotCookInfos()[mSelectedSlotIndex];
                cookStation.CollectRecipeWithSlotInfo(cookInfo);
            }
        }

        /// <summary>
        /// Starts cooking the selected carousel recipe in the selected slot. It is blocked while
        /// the recipe is locked or the carousel is still animating. With enough ingredients, or
        /// with isBypassed from the paid instant dialog, the station gets the recipe, the panels
        /// switch to cooking, ingredients are consumed, cart requests for the recipe are removed
        /// and the state is saved. Otherwise the instant-cook dialog offers the missing items and
        /// calls DoInstantCook to come back here with isBypassed true.
        /// </summary>
        public void CookButtonTapped(bool isBypassed=false)
        {
            SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            uint userLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
            int reqUnlockLevel = GetUnlockLevelFor(recipeEntity);
            bool canCook = (reqUnlockLevel <= userLevel);

            bool isRecipeCoverFlowAnimRunning = false;
            isRecipeCoverFlowAnimRunning = m_RecipeCookTags.m_RecipeListCoverFlow.GetIsCoverFlowAnimating();

            if (canCook && !isRecipeCoverFlowAnimRunning)
            {
                if (mHaveEnoughIngredients || isBypassed)
                {
                    // The station's slot changes first so the UI calls that follow read it as
                    // cooking.
                    cookStation.SetSelectedItemToCook(mSelectedSlotIndex, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]], mRecipeCookCount[mSelectedSlotIndex]);
                    UpdateApplianceSlotInfo(mSelectedSlotIndex, RecipeCookStates.eSCRecipeCookStateCooking);
                    FillApplianceSlotRecipeInfo(RecipeCookStates.eSCRecipeCookStateCooking);
                    FillApplianceSlotRecipeDetails(RecipeCookStates.eSCRecipeCookStateCooking);
                    recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
                    m_RecipeCookTags.m_SpeedupButton.GetComponent<Button>().interactable = true;

                    List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
                    SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                    SCEventManager.Instance.SendRecipeCookedEvent(refItem.GetEntityName(), recipeEntity.GetEntityName(), true, false, (int)cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedCountToCook);

                    // Clears the need-more mark on this recipe's row, assuming the list content's
                    // children follow mRecipeMenuItems order, the order ListItemAtIndex builds
                    // rows in.
                    int menuIndex = mRecipeMenuItems.IndexOf(recipeEntity.GetEntityID());
                    if (mRecipeMenuItemReqCounts.ContainsKey(recipeEntity.GetEntityID()) && menuIndex >= 0)
                    {
                        m_RecipeCookTags.m_MenuCartItemList.GetComponent<ScrollRect>().content.GetChild(menuIndex).GetComponent<AddCartView>().m_NeedMoreMark.SetActive(false);
                    }
                    // Consumes the per-serving count times servings, routing sub-recipes to
                    // UseRecipe and plain ingredients to UseIngredient.
                    for (int i = 0; i < assocItems.Count; i++)
                    {
                        if (SCGameEntity.GetGameEntityType((uint)assocItems[i].mItemID) == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                        {
                            SCGameStateManager.Instance.UseRecipe((uint)assocItems[i].mItemID, (assocItems[i].mCount *mRecipeCookCount[mSelectedSlotIndex]));
                        }
                        else 
                        {
                            SCGameStateManager.Instance.UseIngredient((uint)assocItems[i].mItemID, (assocItems[i].mCount * mRecipeCookCount[mSelectedSlotIndex]));
                        }
                    }
                    SCGameStateManager.Instance.RemoveAllRequestForIngredient((int)recipeEntity.GetEntityID());

                    SCHintSystemManager.Instance().CheckAndResetIfShowingRecipeCookHint();
                    SCUserStateManager.Instance.SaveUserStateForPlayer(true);
                }
                else
                {
                    cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                    SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                    SCEventManager.Instance.SendRecipeCookedEvent(refItem.GetEntityName(), recipeEntity.GetEntityName(), false);
                    List<InstantPurchaseInfo> missingIngredients = GetMissingIngredientsInfo();
                    // The cash figure comes from the same servings and stock as the missing list,
                    // so both must be read before anything changes.
                    int cash = GetBypassCashCount();
                    SCEventManager.Instance.SetBypassGlobalVariables(recipeEntity.GetEntityName(), 1);

                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCook, (uint)cash, missingIngredients, DoInstantCook, CloseThisDialog);
                }
            }
        }

        /// <summary>
        /// Confirm callback of the instant-cook dialog; re-enters CookButtonTapped with the
        /// ingredient check bypassed.
        /// </summary>
        public void DoInstantCook(object inObject)
        {
            CookButtonTapped(true);
        }

        /// <summary>
        /// Has no effect beyond the tap sound HandleButtonAction plays before calling it.
        /// </summary>
        public void RecipeMenuButtonTapped()
        {
        }

        /// <summary>
        /// Row tap from an AddCartView; selectedObj carries the recipe ID stored in itemData.
        /// </summary>
        public void SelectedObject(object sendingObj, object selectedObj)
        {
            uint recipeId = Convert.ToUInt32(selectedObj);
            SCAudioManager.SC_PLAY_SFX("tap");
            RecipeMenuItemTapped(recipeId);
        }

        /// <summary>
        /// Empty; this scene does not react to notifications from row views.
        /// </summary>
        public void Notify(object sendingObj, object obj)
        {
        }

        /// <summary>
        /// Moves the carousel to a menu recipe and highlights its row; ignored while the carousel
        /// animates or the menu is empty, and when the recipe is not in the carousel.
        /// </summary>
        public void RecipeMenuItemTapped(uint inRecipeID)
        {
            bool isRecipeCoverFlowAnimRunning = false;
            isRecipeCoverFlowAnimRunning = m_RecipeCookTags.m_RecipeListCoverFlow.GetIsCoverFlowAnimating();

            if (!isRecipeCoverFlowAnimRunning && (mRecipeMenuItems.Count > 0))
            {
                int val = (int)inRecipeID;
                int recipeIndex = -1;
                for (int i = 0; i < mRecipeCoverFlowItems.Count; i++)
                {
                    if (mRecipeCoverFlowItems[i] == val)
                    {
                        recipeIndex = i;
                        break;
                    }
                }
                if (recipeIndex >= 0)
                {
                    m_RecipeCookTags.m_RecipeListCoverFlow.CoverFlowSlideToIndex(recipeIndex, 4);
                    SelectRecipeAtIndex(recipeIndex);
                }
            }
        }

        /// <summary>
        /// Moves the cart list highlight: the previous row is dimmed to 75% alpha with its
        /// background off, then the row of the carousel recipe at inSelectedIndex, if it is on the
        /// menu, gets its background and full alpha. A recipe not on the menu leaves no row
        /// highlighted and mPreviousItemIndex unchanged.
        /// </summary>
        public void SelectRecipeAtIndex(int inSelectedIndex)
        {
            if (m_RecipeCookTags.m_MenuCartItemList != null)
            {
                GridLayoutGroup gridLayout = m_RecipeCookTags.m_MenuCartItemList.GetComponent<ScrollRect>().content.GetComponent<GridLayoutGroup>();
                Transform previousItem = null;
                if (gridLayout.transform.childCount > 0)
                {
                    previousItem = gridLayout.transform.GetChild(mPreviousItemIndex);
                }
                if (previousItem != null)
                {
                    AddCartView prevItem = previousItem.gameObject.GetComponent<AddCartView>();
                    if (prevItem.m_ItemOnSelectionBG != null)
                    {
                        prevItem.m_ItemOnSelectionBG.SetActive(false);
                    }
                    if (prevItem.m_ItemImage != null)
                    {
                        prevItem.m_ItemImage.GetComponent<Image>().CrossFadeAlpha(0.75f, 0.1f, true);
                    }
                }

                int val = mRecipeCoverFlowItems[inSelectedIndex];
                int recipeMenuItemIndex = -1;
                for (int i = 0; i < mRecipeMenuItems.Count; i++)
                {
                    if (mRecipeMenuItems[i] == val)
                    {
                        recipeMenuItemIndex = i;
                        break;
                    }
                }
                if (recipeMenuItemIndex >= 0)
                {
                    if (gridLayout.transform.childCount > 0)
                    {
                        previousItem = gridLayout.transform.GetChild(recipeMenuItemIndex);
                    }
                    if (previousItem != null)
                    {
                        AddCartView prevItem = previousItem.gameObject.GetComponent<AddCartView>();
                        if (prevItem.m_ItemOnSelectionBG != null)
                        {
                            prevItem.m_ItemOnSelectionBG.SetActive(true);
                        }
                        if (prevItem.m_ItemImage != null)
                        {
                            prevItem.m_ItemImage.GetComponent<Image>().CrossFadeAlpha(1, 0.1f, true);
                        }
                    }

                    mPreviousItemIndex = recipeMenuItemIndex;
                }
            }
        }

        /// <summary>
        /// Central refresh when a slot or recipe is chosen. It does nothing unless the slot or that
        /// slot's recipe index changes, which is why callers set mSelectedSlotIndex to -1 to force
        /// it. It redraws slot tiles in order, finds the chosen slot's state, then fills the
        /// panels; the recipe and ingredient refreshers run only for an empty slot.
        /// </summary>
        public void UpdateUIForSlotSelection(int inSlotIndex, int inItemSelectionIndex = 0, bool isInitial = false)
        {
            // Clears a pending double tap and its button pulse before anything else, even when no
            // refresh follows.
            RemoveAnimFrmSpeedUpBtn();
            if (mSelectedSlotIndex != inSlotIndex || mSelectedRecipeIndex[inSlotIndex] != inItemSelectionIndex)
            {
                mSelectedSlotIndex = inSlotIndex;
                mSelectedRecipeIndex[inSlotIndex] = inItemSelectionIndex;
                // Puts the slot's servings back to the minimum when the stored count is 0 or
                // below.
                if (mRecipeCookCount[inSlotIndex] <= 0)
                {
                    mRecipeCookCount[inSlotIndex] = kMinimumCountOfUnitToCook;
                }
                RecipeCookStates destState = RecipeCookStates.eSCRecipeCookStateLocked;
                SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                if (cookStation != null)
                {
                    SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                    List<SCSlotCookInfo> slotInfos = cookStation.GetSlotCookInfos();
                    if (refItem != null)
                    {
                        RecipeCookStates state = RecipeCookStates.eSCRecipeCookStateLocked;
                        for (int i = 0; i < slotInfos.Count; i++)
                        {
                            SCSlotCookInfo slotCookInfo = slotInfos[i];
                            // State rule: total cook time 0 on an unlocked slot is empty, any
                            // positive cook time is cooking, and anything else is locked.
                            if (slotCookInfo.mTotalCookTime == 0 && slotCookInfo.mIsUnlocked)
                            {
                                state = RecipeCookStates.eSCRecipeCookStateEmpty;
                            }
                            else if (slotCookInfo.mTotalCookTime > 0)
                            {
                                state = RecipeCookStates.eSCRecipeCookStateCooking;
                            }
                            else
                            {
                                state = RecipeCookStates.eSCRecipeCookStateLocked;
                            }

                            // Choosing a just-unlocked slot clears its flag, so its NEW badge does
                            // not come back.
                            if (i == inSlotIndex && slotCookInfo.mIsJustUnlockedNow)
                            {
                                slotCookInfo.mIsJustUnlockedNow = false;
                            }

                            UpdateApplianceSlotInfo(i, state);
                            // The tile has just been redrawn, so UpdateScene does not need to
                            // redraw it again.
                            slotCookInfo.mCookStateNeedsUIUpdate = false;

                            if (i == inSlotIndex)
                            {
                                destState = state;
                            }

                            // Stops after the first locked slot, so only one locked tile is
                            // redrawn and later slots stay as FillApplianceSlotInfo hid them;
                            // choosing a slot past it leaves destState locked.
                            if (!slotCookInfo.mIsUnlocked)
                            {
                                break;
                            }
                        }

                    }
                }
                // Panel info, carousel slide and details run in this order for every state.
                FillApplianceSlotRecipeInfo(destState);
                ShowCoverflowAnimation();
                FillApplianceSlotRecipeDetails(destState);
                if (destState == RecipeCookStates.eSCRecipeCookStateEmpty)
                {
                    UpdateRecipeDetails();
                    UpdateIngrediantDetails();
                    UpdateRecipeAndIngredientValues();
                    UpdateButtons();
                }
            }
        }

        /// <summary>
        /// Shows the selected recipe's name, cooked stock count and cook time for an empty unlocked
        /// slot. Cook time is build time times servings; with more than one serving it is cut by
        /// the slot's flat reduction percent, then by a compounding percent for each serving above
        /// initial capacity, then by the station chef's multiplier percent, then by a cook-time
        /// booster.
        /// </summary>
        public void UpdateRecipeDetails()
        {
            if (mRecipeCoverFlowItems.Count > 0 && mSelectedRecipeIndex.Count > 0 && mSelectedSlotIndex >= 0 && mSelectedRecipeIndex[mSelectedSlotIndex] >= 0 && !IsCookingInSelectedSlot() && IsSelectedSlotUnlocked())
            {
                CheckAndShowAddToKartControl();
                SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
                SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                uint userLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                int reqUnlockLevel = GetUnlockLevelFor(recipeEntity);
                bool canCook = (reqUnlockLevel <= userLevel);
                SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                SCSlotInfo slotInfo = refItem.GetSlotInfos()[mSelectedSlotIndex];
                int cookTime = recipeEntity.GetBuildTime() * mRecipeCookCount[mSelectedSlotIndex];
                // Example: build time 60 at 3 servings is 180; a flat 10% leaves 162; 25%
                // compounded over the 2 servings above an initial capacity of 1 gives ceil(162 ×
                // 0.5625) = 92; a chef at 20% then leaves 92 − 18 = 74.
                if (mRecipeCookCount[mSelectedSlotIndex] > 1)
                {
                    cookTime -= (int)(cookTime * (slotInfo.mCookTimeReduction / 100.0f));
                    float percentageOfSlotIncreaseUnitCount = (float)slotInfo.mCookTimeReductionPercent / 100.0f;
                    float noOfSlotsInHaveToIncreaseCookPoints = (mRecipeCookCount[mSelectedSlotIndex] - slotInfo.mInitialCapacity);
                    cookTime = (int)Math.Ceiling(cookTime * Math.Pow((double)(1.0f - percentageOfSlotIncreaseUnitCount), (double)(noOfSlotsInHaveToIncreaseCookPoints)));
                }

                if (cookStation.GetAssociatedChef() != null)
                {
                    int chefMultiplier = cookStation.GetAssociatedChef().GetGameEntityRef().GetMultiplier();
                    // The chef's reduction is truncated to whole units before subtracting.
                    cookTime -= (int)(cookTime * (float)(chefMultiplier / 100.0f));
                }

                SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                // Only the booster type is checked here before GetReducedValue is applied.
                if (boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime))
                {
                    cookTime = boosterPackInfo.GetReducedValue(cookTime);
                }

                // Locked recipes show only the name; time, stock count and booster are hidden.
                if (canCook)
                {
                    m_RecipeCookTags.m_RecipeName.text = CLocalizationManager.Instance().GetLocalizedStringForKey(recipeEntity.GetEntityName());
                    if (m_RecipeCookTags.m_CookTimeText != null)
                    {
                        m_RecipeCookTags.m_CookTimeText.text = SCUtilities.GetShortStringForTime(cookTime);
                    }
                    if (m_RecipeCookDetailsTags.m_RecipeCookingTimeText != null)
                    {
                        m_RecipeCookDetailsTags.m_RecipeCookingTimeText.gameObject.SetActive(true);
                    }
                    if (m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon != null)
                    {
                        m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon.gameObject.SetActive(true);
                    }
                    if (m_RecipeCookTags.m_BoosterHolder2 != null)
                    {
                        m_RecipeCookTags.m_BoosterHolder2.SetActive(true);
                    }
                    m_RecipeCookTags.m_CountHolder.SetActive(true);
                    // Stock count is the number of cooked servings of this recipe already held.
                    uint cookedRecipes = SCGameStateManager.Instance.GetCookedRecipes().ContainsKey(recipeEntity.GetEntityID()) ? SCGameStateManager.Instance.GetCookedRecipes()[recipeEntity.GetEntityID()] : 0;
                    m_RecipeCookTags.m_RecipeCount.SetText(cookedRecipes.ToString());
                }
                else
                {
                    m_RecipeCookTags.m_RecipeName.text = CLocalizationManager.Instance().GetLocalizedStringForKey(recipeEntity.GetEntityName());
                    if (m_RecipeCookTags.m_CookTimeText != null)
                    {
                        m_RecipeCookTags.m_CookTimeText.text = string.Empty;
                    }
                    if (m_RecipeCookTags.m_BoosterHolder2 != null)
                    {
                        m_RecipeCookTags.m_BoosterHolder2.SetActive(false);
                    }
                    m_RecipeCookTags.m_CountHolder.SetActive(false);
                    if (m_RecipeCookDetailsTags.m_RecipeCookingTimeText != null)
                    {
                        m_RecipeCookDetailsTags.m_RecipeCookingTimeText.gameObject.SetActive(false);
                    }
                    if (m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon != null)
                    {
                        m_RecipeCookDetailsTags.m_RecipeCookingTimeIcon.gameObject.SetActive(false);
                    }
                }
                if (m_RecipeCookDetailsTags.m_RecipeCookingTimeText != null)
                {
                    m_RecipeCookDetailsTags.m_RecipeCookingTimeText.text = SCUtilities.GetShortStringForTime(cookTime);
                }
            }
            else if (!IsCookingInSelectedSlot() && IsSelectedSlotUnlocked())
            {
                m_RecipeCookTags.m_RecipeName.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ITM_NOT_FND");
            }
        }

        /// <summary>
        /// Fills the four ingredient tiles from the selected recipe's associated items in order;
        /// tiles beyond the item count show an empty, non-interactive background. Locked recipes
        /// hide the tiles and show the unlock level. Each tile's pointer handlers are rebuilt so
        /// pressing shows the where-to-find panel and releasing or leaving hides it.
        /// </summary>
        public void UpdateIngrediantDetails()
        {
            if (mRecipeCoverFlowItems.Count > 0 && mSelectedRecipeIndex[mSelectedSlotIndex] >= 0 && !IsCookingInSelectedSlot() && IsSelectedSlotUnlocked())
            {
                SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);

                mCartSelectedIndex = -1;
                uint userLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                int reqUnlockLevel = GetUnlockLevelFor(recipeEntity);
                bool canCook = (reqUnlockLevel <= userLevel);
                // Both branches show the bottom menu; only a cookable recipe runs the tutorial
                // servings hook and hides the lock text.
                if (canCook)
                {
                    ShowSubBgAnimation( 1);
                    SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleServings();
                    if (m_RecipeCookDetailsTags.m_RecipeLockedIcon != null)
                    {
                        m_RecipeCookDetailsTags.m_RecipeLockedIcon.SetActive(false);
                    }
                    if (m_RecipeCookDetailsTags.m_RecipeLockedText != null)
                    {
                        m_RecipeCookDetailsTags.m_RecipeLockedText.gameObject.SetActive(false);
                    }
                }
                else
                {
                    ShowSubBgAnimation( 1);
                    if (m_RecipeCookDetailsTags.m_RecipeLockedIcon != null)
                    {
                        m_RecipeCookDetailsTags.m_RecipeLockedIcon.SetActive(true);
                    }
                    if (m_RecipeCookDetailsTags.m_RecipeLockedText != null)
                    {
                        string unlockText = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
                        m_RecipeCookDetailsTags.m_RecipeLockedText.text = CUtilities.CStringWithFormat(unlockText, reqUnlockLevel);
                        m_RecipeCookDetailsTags.m_RecipeLockedText.gameObject.SetActive(true);
                    }
                    CheckAndShowAddToKartControl();
                }

                List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
                int assocItemPos = 0;
                string ingriDir = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, (int)eSCImagePath.eSCImagePath_Large);
                // The UI has four ingredient tiles; items past the fourth are not shown.
                int UIIngrediantCount = 4;
                if (m_RecipeCookSceneTags.m_BottomMenu != null)
                {
                    for (int i = 0; i < UIIngrediantCount; i++)
                    {
                        bool hasMoreIngri = false;
                        hasMoreIngri = !(assocItemPos >= assocItems.Count);
                        // Declared inside the loop, so each closure below captures this tile's
                        // entity rather than the last one.
                        SCGameEntity ingriEntity = null;
                        if (hasMoreIngri)
                        {
                            ingriEntity = SCGameEntityManager.Instance.GetGameEntity((uint)assocItems[assocItemPos].mItemID);
                        }
                        // Tiles are visible only for cookable recipes; their children are still
                        // reset either way.
                        m_RecipeCookDetailsTags.m_Ingrediant[i].SetActive(canCook);
                        if (m_RecipeIngrediantTags[i].m_IngrediantBg != null)
                        {
                            m_RecipeIngrediantTags[i].m_IngrediantBg.SetActive(true);
                            m_RecipeIngrediantTags[i].m_IngrediantBg.GetComponent<Button>().interactable = hasMoreIngri;
                        }
                        m_RecipeIngrediantTags[i].m_IngrediantImage.SetActive(hasMoreIngri);
                        if (m_RecipeIngrediantTags[i].m_IngrediantNameText != null)
                        {
                            m_RecipeIngrediantTags[i].m_IngrediantNameText.gameObject.SetActive(false);
                        }
                        m_RecipeIngrediantTags[i].m_IngrediantTickImage.SetActive(false);
                        m_RecipeIngrediantTags[i].m_IngrediantAvaiableTickImage.SetActive(false);
                        m_RecipeIngrediantTags[i].m_IngrediantKartImage.SetActive(false);
                        m_RecipeIngrediantTags[i].m_IngrediantAddButton.SetActive(false);
                        m_RecipeIngrediantTags[i].m_IngrediantHaveValueText.gameObject.SetActive(false);
                        m_RecipeIngrediantTags[i].m_IngrediantNeedValueText.gameObject.SetActive(false);
                        if (m_RecipeIngrediantTags[i].m_IngrediantBg != null)
                        {
                            GameObject localObj = m_RecipeCookDetailsTags.m_Ingrediant[i];
                            EventTrigger eventTrigger = m_RecipeIngrediantTags[i].m_IngrediantBg.GetComponent<EventTrigger>();
                            if (eventTrigger == null)
                            {
                                eventTrigger = m_RecipeIngrediantTags[i].m_IngrediantBg.AddComponent<EventTrigger>();
                            }
                            // Reuses an existing PointerDown entry if there is one and clears its
                            // listeners, so repeated refreshes do not pile up handlers; tiles
                            // without an item keep an entry with no listener.
                            EventTrigger.Entry entry = eventTrigger.triggers.Find(delegate(EventTrigger.Entry inEntry)
                            {
                                return inEntry.eventID == EventTriggerType.PointerDown;
                            });
                            if (entry == null)
                            {
                                entry = new EventTrigger.Entry();
                                entry.eventID = EventTriggerType.PointerDown;
                                eventTrigger.triggers.Add(entry);
                            }
                            entry.callback.RemoveAllListeners();
                            if (hasMoreIngri)
                            {
                                entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(delegate(BaseEventData data) 
                                {
                                    ShowWhereToFindIngredientDialogBegin(ingriEntity, localObj);
                                }));
                            }

                            entry = eventTrigger.triggers.Find(delegate(EventTrigger.Entry inEntry)
                            {
                                return inEntry.eventID == EventTriggerType.PointerUp;
                            });
                            if (entry == null)
                            {
                                entry = new EventTrigger.Entry();
                                entry.eventID = EventTriggerType.PointerUp;
                                eventTrigger.triggers.Add(entry);
                            }
                            entry.callback.RemoveAllListeners();
                            if (hasMoreIngri)
                            {
                                entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(delegate(BaseEventData data)
                                {
                                    ShowWhereToFindIngredientDialogEnd();
                                }));
                            }
                        }
                        // The tick image and add button get the same press-to-show and
                        // release-to-hide handlers, plus a PointerExit hide, so sliding off them
                        // also closes the panel.
                        if (m_RecipeIngrediantTags[i].m_IngrediantTickImage != null)
                        {
                            GameObject localObj = m_RecipeCookDetailsTags.m_Ingrediant[i];
                            EventTrigger eventTrigger = m_RecipeIngrediantTags[i].m_IngrediantTickImage.GetComponent<EventTrigger>();
                            if (eventTrigger == null)
                            {
                                eventTrigger = m_RecipeIngrediantTags[i].m_IngrediantTickImage.AddComponent<EventTrigger>();
                            }
                            EventTrigger.Entry entry = eventTrigger.triggers.Find(delegate(EventTrigger.Entry inEntry)
                            {
                                return inEntry.eventID == EventTriggerType.PointerDown;
                            });
                            if (entry == null)
                            {
                                entry = new EventTrigger.Entry();
                                entry.eventID = EventTriggerType.PointerDown;
                                eventTrigger.triggers.Add(entry);
                            }
                            entry.callback.RemoveAllListeners();
                            if (hasMoreIngri)
                            {
                                entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(delegate(BaseEventData data) 
                                {
                                    ShowWhereToFindIngredientDialogBegin(ingriEntity, localObj);
                                }));
                            }

                            entry = eventTrigger.triggers.Find(delegate(EventTrigger.Entry inEntry)
                            {
                                return inEntry.eventID == EventTriggerType.PointerUp;
                            });
                            if (entry == null)
                            {
                                entry = new EventTrigger.Entry();
                                entry.eventID = EventTriggerType.PointerUp;
                                eventTrigger.triggers.Add(entry);
                            }
                            entry.callback.RemoveAllListeners();
                            if (hasMoreIngri)
                            {
                                entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(delegate(BaseEventData data) 
                                {
                                    ShowWhereToFindIngredientDialogEnd();
                                }));
                            }

                            entry = eventTrigger.triggers.Find(delegate(EventTrigger.Entry inEntry)
                            {
                                return inEntry.eventID == EventTriggerType.PointerExit;
                            });
                            if (entry == null)
                            {
                                entry = new EventTrigger.Entry();
                                entry.eventID = EventTriggerType.PointerExit;
                                eventTrigger.triggers.Add(entry);
                            }
                            entry.callback.RemoveAllListeners();
                            if (hasMoreIngri)
                            {
                                entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(delegate(BaseEventData data)
                                {
                                    ShowWhereToFindIngredientDialogEnd();
                                }));
                            }
                        }
                        if (m_RecipeIngrediantTags[i].m_IngrediantAddButton != null)
                        {
                            GameObject localObj = m_RecipeCookDetailsTags.m_Ingrediant[i];
                            EventTrigger eventTrigger = m_RecipeIngrediantTags[i].m_IngrediantAddButton.GetComponent<EventTrigger>();
                            if (eventTrigger == null)
                            {
                                eventTrigger = m_RecipeIngrediantTags[i].m_IngrediantAddButton.AddComponent<EventTrigger>();
                            }
                            EventTrigger.Entry entry = eventTrigger.triggers.Find(delegate(EventTrigger.Entry inEntry)
                            {
                                return inEntry.eventID == EventTriggerType.PointerDown;
                            });
                            if (entry == null)
                            {
                                entry = new EventTrigger.Entry();
                                entry.eventID = EventTriggerType.PointerDown;
                                eventTrigger.triggers.Add(entry);
                            }
                            entry.callback.RemoveAllListeners();
                            if (hasMoreIngri)
                            {
                                entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(delegate(BaseEventData data) 
                                {
                                    ShowWhereToFindIngredientDialogBegin(ingriEntity, localObj);
                                }));
                            }

                            entry = eventTrigger.triggers.Find(delegate(EventTrigger.Entry inEntry)
                            {
                                return inEntry.eventID == EventTriggerType.PointerUp;
                            });
                            if (entry == null)
                            {
                                entry = new EventTrigger.Entry();
                                entry.eventID = EventTriggerType.PointerUp;
                                eventTrigger.triggers.Add(entry);
                            }
                            entry.callback.RemoveAllListeners();
                            if (hasMoreIngri)
                            {
                                entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(delegate(BaseEventData data)
                                {
                                    ShowWhereToFindIngredientDialogEnd();
                                }));
                            }

                            entry = eventTrigger.triggers.Find(delegate(EventTrigger.Entry inEntry)
                            {
                                return inEntry.eventID == EventTriggerType.PointerExit;
                            });
                            if (entry == null)
                            {
                                entry = new EventTrigger.Entry();
                                entry.eventID = EventTriggerType.PointerExit;
                                eventTrigger.triggers.Add(entry);
                            }
                            entry.callback.RemoveAllListeners();
                            if (hasMoreIngri)
                            {
                                entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(delegate(BaseEventData data) 
                                {
                                    ShowWhereToFindIngredientDialogEnd();
                                }));
                            }
                        }

                        if (hasMoreIngri)
                        {
                            // Sub-recipes use the recipe renderer; plain ingredients load a file
                            // from the large ingredient image folder after their image's children
                            // are hidden.
                            if (ingriEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                            {
                                m_RecipeIngrediantTags[i].m_IngrediantImage.RemoveAllChilds();
                                SCGameObjectManager.Instance.FillRecipeForElement(m_RecipeIngrediantTags[i].m_IngrediantImage.GetComponent<Image>(), assocItems[assocItemPos].mItemID, SCCookStates.eSCCookStateComplete, true, (Texture2D texObj) =>
                                {
                                    if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                                    {
                                        mLoadedTextureNames.Add(texObj.name);
                                    }
                                });
                            }
                            else
                            {
                                string filePath = ingriDir + "/" + ingriEntity.GetIngredientImageName();
                                for (int j = 0; j < m_RecipeIngrediantTags[i].m_IngrediantImage.transform.childCount; j++)
                                {
                                    m_RecipeIngrediantTags[i].m_IngrediantImage.transform.GetChild(j).gameObject.SetActive(false);
                                }
                                UIUtilities.FillImage(m_RecipeIngrediantTags[i].m_IngrediantImage.GetComponent<Image>(), filePath, (Texture2D texObj) =>
                                {
                                    if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                                    {
                                        mLoadedTextureNames.Add(texObj.name);
                                    }
                                }, "recipe_cook/");
                            }
                            if (m_RecipeIngrediantTags[i].m_IngrediantNameText != null)
                            {
                                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeIngrediantTags[i].m_IngrediantNameText, "rec_scene_ingr_name", false, false, false);
                                m_RecipeIngrediantTags[i].m_IngrediantNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(ingriEntity.GetEntityName());
                            }
                            int haveCount = 0;
                            if (ingriEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                            {
                                haveCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)assocItems[assocItemPos].mItemID) ? SCGameStateManager.Instance.GetCookedRecipes()[(uint)assocItems[assocItemPos].mItemID] : 0);
                            }
                            else
                            {
                                haveCount = (int)(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)assocItems[assocItemPos].mItemID) ? SCGameStateManager.Instance.GetAvailableIngredients()[(uint)assocItems[assocItemPos].mItemID] : 0);
                            }
                            m_RecipeIngrediantTags[i].m_IngrediantHaveValueText.gameObject.SetActive(true);
                            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeIngrediantTags[i].m_IngrediantHaveValueText, "rec_scene_ingr_qty", false, false, false);
                            m_RecipeIngrediantTags[i].m_IngrediantHaveValueText.text = CUtilities.CStringWithFormat("%d", haveCount);
                            m_RecipeIngrediantTags[i].m_IngrediantNeedValueText.gameObject.SetActive(true);
                            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeIngrediantTags[i].m_IngrediantNeedValueText, "rec_scene_ingr_need", false, false, false);
                            // The need text shows only the servings here;
                            // UpdateRecipeAndIngredientValues, which runs after this, replaces it
                            // with the per-item total.
                            m_RecipeIngrediantTags[i].m_IngrediantNeedValueText.text = CUtilities.CStringWithFormat("/%d", mRecipeCookCount[mSelectedSlotIndex]);
                            bool isOnlyInKitchen = true;
                            // isOnlyInKitchen is true when stock covers the per-serving count
                            // times servings; it drives the available tick.
                            if (haveCount < (assocItems[assocItemPos].mCount * mRecipeCookCount[mSelectedSlotIndex]))
                            {
                                isOnlyInKitchen = false;
                            }
                            m_RecipeIngrediantTags[i].m_IngrediantTickImage.SetActive(false);
                            m_RecipeIngrediantTags[i].m_IngrediantTickImage.GetComponent<Button>().interactable = false;
                            m_RecipeIngrediantTags[i].m_IngrediantAvaiableTickImage.SetActive(isOnlyInKitchen);
                            if (ingriEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                            {
                                // From level 6 the kart image and add button are hidden; the add
                                // button's interactable state still follows whether the requested
                                // cart amount already covers the need.
                                if (userLevel >= 6)
                                {
                                    m_RecipeIngrediantTags[i].m_IngrediantKartImage.SetActive(false);
                                    m_RecipeIngrediantTags[i].m_IngrediantAddButton.SetActive(false);
                                    int reqIngriCount = assocItems[assocItemPos].mCount * mRecipeCookCount[mSelectedSlotIndex];
                                    int localHaveCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]], mSelectedSlotIndex, assocItems[assocItemPos].mItemID);
                                    if ((localHaveCount > 0) && (localHaveCount >= reqIngriCount))
                                    {
                                        m_RecipeIngrediantTags[i].m_IngrediantAddButton.GetComponent<Button>().interactable = false;
                                    }
                                    else
                                    {
                                        m_RecipeIngrediantTags[i].m_IngrediantAddButton.GetComponent<Button>().interactable = true;
                                    }
                                }
                                else if (!isOnlyInKitchen)
                                {
                                    m_RecipeIngrediantTags[i].m_IngrediantKartImage.SetActive(false);
                                }
                            }
                            else if (!isOnlyInKitchen)
                            {
                                m_RecipeIngrediantTags[i].m_IngrediantTickImage.SetActive(false);
                            }
                            assocItemPos++;
                        }
                    }
                }
            }
            else
            {
                ShowSubBgAnimation(-1);
            }
        }

        /// <summary>
        /// Recomputes have and need counts for each associated item, shows the have count in red
        /// when short, and sets mHaveEnoughIngredients as the AND of every item's sufficiency. With
        /// no carousel recipes it stays true. Example: needs of 6 and 2 against stock of 6 and 1
        /// give false.
        /// </summary>
        public void UpdateRecipeAndIngredientValues()
        {
            mHaveEnoughIngredients = true;
            if (mRecipeCoverFlowItems.Count > 0 && mSelectedRecipeIndex[mSelectedSlotIndex] >= 0)
            {
                SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
                uint userLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
                int assocItemPos = 0;
                for (int i = 0; i < assocItems.Count; i++)
                {
                    SCGameEntity ingriEntity = SCGameEntityManager.Instance.GetGameEntity((uint)assocItems[assocItemPos].mItemID);
                    int haveCount = 0;
                    if (ingriEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                    {
                        haveCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)assocItems[assocItemPos].mItemID) ? SCGameStateManager.Instance.GetCookedRecipes()[(uint)assocItems[assocItemPos].mItemID] : 0);
                    }
                    else
                    {
                        haveCount = (int)(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)assocItems[assocItemPos].mItemID) ? SCGameStateManager.Instance.GetAvailableIngredients()[(uint)assocItems[assocItemPos].mItemID] : 0);
                    }
                    m_RecipeIngrediantTags[i].m_IngrediantHaveValueText.text = CUtilities.CStringWithFormat("%d", haveCount);
                    // Need is the per-serving count times servings, so 2 per serving at 3 servings
                    // reads /6.
                    m_RecipeIngrediantTags[i].m_IngrediantNeedValueText.text = CUtilities.CStringWithFormat("/%d", assocItems[assocItemPos].mCount * mRecipeCookCount[mSelectedSlotIndex]);
                    bool isOnlyInKitchen = true;
                    if (haveCount < (assocItems[assocItemPos].mCount * mRecipeCookCount[mSelectedSlotIndex]))
                    {
                        isOnlyInKitchen = false;
                    }
                    m_RecipeIngrediantTags[i].m_IngrediantTickImage.SetActive(false);
                    m_RecipeIngrediantTags[i].m_IngrediantAvaiableTickImage.SetActive(isOnlyInKitchen);
                    if (ingriEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                    {
                        if (userLevel >= 6)
                        {
                            m_RecipeIngrediantTags[i].m_IngrediantKartImage.SetActive(false);
                            m_RecipeIngrediantTags[i].m_IngrediantAddButton.SetActive(false);
                            int reqIngriCount = assocItems[assocItemPos].mCount * mRecipeCookCount[mSelectedSlotIndex];
                            int localHaveCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]], mSelectedSlotIndex, assocItems[assocItemPos].mItemID);
                            if ((localHaveCount > 0) && (localHaveCount >= reqIngriCount))
                            {
                                m_RecipeIngrediantTags[i].m_IngrediantAddButton.GetComponent<Button>().interactable = false;
                            }
                            else
                            {
                                m_RecipeIngrediantTags[i].m_IngrediantAddButton.GetComponent<Button>().interactable = true;
                            }
                        }
                        else if (!isOnlyInKitchen)
                        {
                            // Below level 6 a short plain ingredient makes the tick image
                            // tappable, as does any short sub-recipe.
                            m_RecipeIngrediantTags[i].m_IngrediantTickImage.GetComponent<Button>().interactable = true;
                        }
                    }
                    else if (!isOnlyInKitchen)
                    {
                        m_RecipeIngrediantTags[i].m_IngrediantTickImage.GetComponent<Button>().interactable = true;
                    }
                    // Font material marks the count normal when covered and red when short.
                    if (isOnlyInKitchen)
                    {
                        Text_Ext.SetTextMaterial(m_RecipeIngrediantTags[i].m_IngrediantHaveValueText, "Materials/Description_01_FontMat");
                    }
                    else
                    {
                        Text_Ext.SetTextMaterial(m_RecipeIngrediantTags[i].m_IngrediantHaveValueText, "Materials/UI_Red_FontMat");
                    }
                    mHaveEnoughIngredients &= isOnlyInKitchen;
                    assocItemPos++;
                }
                // Servings label uses a localized format with the servings count.
                string servingsPluralLocalText = CLocalizationManager.Instance().GetLocalizedStringForKey("SERVINGS_COUNT");
                m_RecipeCookDetailsTags.m_ServingsText.text = CUtilities.CStringWithFormat(servingsPluralLocalText, mRecipeCookCount[mSelectedSlotIndex]);
            }
        }

        /// <summary>
        /// Sets servings and cook controls: minus works above the minimum, plus below the slot's
        /// current capacity, and cook only for a reachable recipe. The upgrade button handles
        /// capacity beyond the current limit.
        /// </summary>
        public void UpdateButtons()
        {
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            SCSlotCookInfo cookInfo = cookStation.GetSlotCookInfos()[mSelectedSlotIndex];
            SCUtilityItem utilityItem = (SCUtilityItem)cookStation.GetGameEntityRef();
            List<SCSlotInfo> slotInfo = utilityItem.GetSlotInfos();
            int selectedItem = mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]];
            int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
            SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)selectedItem);
            int reqUnlockLevel = GetUnlockLevelFor(recipeEntity);
            bool canCook = (reqUnlockLevel <= userLevel);
            m_RecipeCookDetailsTags.m_UnitCountMinusBtn.GetComponent<Button>().interactable = mRecipeCookCount[mSelectedSlotIndex] > kMinimumCountOfUnitToCook && canCook;
            m_RecipeCookDetailsTags.m_UnitCountPlusBtn.GetComponent<Button>().interactable = mRecipeCookCount[mSelectedSlotIndex] < cookInfo.mCurrentCapacity && canCook;
            m_RecipeCookDetailsTags.m_CookButton.GetComponent<Button>().interactable = canCook;
            if (m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn != null)
            {
                // Plus visibility follows capacity only when servings controls are allowed; at
                // lower levels FillApplianceSlotRecipeDetails has hidden it.
                if (userLevel > 9 || (userLevel >= 7 && SCTutorialManager.Instance().GetTutorialHandler().CanShowServingsButtons()))
                {
                    m_RecipeCookDetailsTags.m_UnitCountPlusBtn.SetActive(mRecipeCookCount[mSelectedSlotIndex] < cookInfo.mCurrentCapacity);
                }
                // The upgrade shows when servings equal current capacity and is tappable while
                // capacity is below the slot maximum: at capacity 3 of 5 with 3 servings it is
                // shown and tappable, at 5 of 5 it shows but is disabled.
                m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn.GetComponent<Button>().interactable = mRecipeCookCount[mSelectedSlotIndex] == cookInfo.mCurrentCapacity && cookInfo.mCurrentCapacity < slotInfo[mSelectedSlotIndex].mMaxCapacity && canCook;
                m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn.SetActive(mRecipeCookCount[mSelectedSlotIndex] == cookInfo.mCurrentCapacity && !(cookInfo.mCurrentCapacity > slotInfo[mSelectedSlotIndex].mMaxCapacity));
            }
        }

        /// <summary>
        /// Carousel callback with the chosen element: stores it for the current slot, refreshes the
        /// panels and moves the cart list highlight to match.
        /// </summary>
        public void SelectedCoverFlowElementIndex(int inIndex)
        {
            mSelectedRecipeIndex[mSelectedSlotIndex] = inIndex;
            UpdateRecipeDetails();
            UpdateIngrediantDetails();
            UpdateRecipeAndIngredientValues();
            UpdateButtons();
            SelectRecipeAtIndex(inIndex);
        }

        /// <summary>
        /// Routes a button tag. The general tutorial callback and then the recipe-scene tutorial
        /// callback see the tap first, and true from either swallows it. Slot taps recompute menu
        /// demand before selecting the slot with its remembered recipe.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            bool res = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint)inButtonTag);
            if (!res)
            {
                res = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback((uint)inButtonTag);
                if (!res)
                {
                    switch ((RecipeCookSceneButtonTags)inButtonTag)
                    {
                        case RecipeCookSceneButtonTags.eSCRecipeCookSceneCloseButton:
                            SCAudioManager.SC_PLAY_SFX("tap");
                            CloseDialog();
                            break;
                        case RecipeCookSceneButtonTags.eSCRecipeCookButton:
                            SCAudioManager.SC_PLAY_SFX("tap");
                            CookButtonTapped();
                            break;
                        case RecipeCookSceneButtonTags.eSCRecipeCookSpeedupButton:
                            OnCookSpeedupButtonTapped();
                            break;
                        case RecipeCookSceneButtonTags.eSCRecipeCookCollectButton:
                            SCAudioManager.SC_PLAY_SFX("sfx_item_collection");
                            CollectRecipeButtonTapped();
                            break;
                        case RecipeCookSceneButtonTags.eSCRecipeCookMenuButton:
                            SCAudioManager.SC_PLAY_SFX("tap");
                            RecipeMenuButtonTapped();
                            break;
                        case RecipeCookSceneButtonTags.eSCRecipeCookMenuCartItemList:
                            break;
                        case RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot1:
                        case RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot2:
                        case RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot3:
                        case RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot4:
                            {
                                SCAudioManager.SC_PLAY_SFX("tap");
                                // Turns the slot tag back into a 0 to 3 index, the inverse of the
                                // Slot1 + i mapping in Awake.
                                int buttonIndex = inButtonTag - (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot1;
                                CalculateRecipeCountForMenuItems();
                                UpdateUIForSlotSelection(buttonIndex, mSelectedRecipeIndex[buttonIndex]);
                            }
                            break;
                        case RecipeCookSceneButtonTags.eSCRecipeCookSceneHelpRequestBtn:
                            // The alert button passes true, which only explains why no new request
                            // can be made.
                            DoHelpRequest(true);
                            break;
                        case RecipeCookSceneButtonTags.eSCRecipeCookSceneHelpRequestChefBtn:
                            DoHelpRequest();
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Prices the next serving capacity and its cook-time benefit, then opens the upgrade
        /// dialog with the slot, price, new capacity and reduction percent.
        /// </summary>
        public void HandleUnitCountUpgrade()
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            SCSlotCookInfo cookingInfo = cookStation.GetSlotCookInfos()[mSelectedSlotIndex];
            SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
            List<SCSlotInfo> slotInfoList = refItem.GetSlotInfos();
            int price = slotInfoList[mSelectedSlotIndex].mServingsUnlockCash;
            float percentageOfCashincrease = (float)slotInfoList[mSelectedSlotIndex].mServingsUnlockCashIncresePercent / 100.0f;
            float currentSlotPointsMinusUnlockSlotsPoints = (cookingInfo.mCurrentCapacity - slotInfoList[mSelectedSlotIndex].mInitialCapacity);
            // Price compounds by the increase percent for each capacity step above initial
            // capacity: base 100 at 25% with capacity 3 over initial 1 costs ceil(100 × 1.5625) =
            // 157.
            price = (int)Math.Ceiling(price * Math.Pow((double)(1.0f + percentageOfCashincrease), (double)(currentSlotPointsMinusUnlockSlotsPoints)));

            float percentageOfTimeReduced = (float)(100.0f - slotInfoList[mSelectedSlotIndex].mCookTimeReduction);
            float percentageOfSlotIncreaseUnitCount = (float)slotInfoList[mSelectedSlotIndex].mCookTimeReductionPercent / 100.0f;
            float noOfSlotsInHaveToIncreaseCookPoints = (cookingInfo.mCurrentCapacity + 1 - slotInfoList[mSelectedSlotIndex].mInitialCapacity);
            // Shown reduction is 100 minus the remaining time percent after the flat cut and the
            // compounding step for the new capacity, floored: a flat 10 and 25% over 3 steps give
            // floor(100 − 90 × 0.421875) = 62.
            percentageOfTimeReduced = (int)Math.Floor(100.0 - percentageOfTimeReduced * Math.Pow((double)(1.0f - percentageOfSlotIncreaseUnitCount), (double)(noOfSlotsInHaveToIncreaseCookPoints)));

            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowServingsUpgradeDialog(mSelectedSlotIndex, price, (int)cookingInfo.mCurrentCapacity + 1, (int)percentageOfTimeReduced);
        }

        /// <summary>
        /// Adds a serving, up to current capacity, unless the tutorial handler consumes tag 1; then
        /// refreshes time, counts and buttons.
        /// </summary>
        public void HandleUnitCountPlus()
        {
            bool res = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback(1);
            if (!res)
            {
                SCAudioManager.SC_PLAY_SFX("tap");
                SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                SCSlotCookInfo cookInfo = cookStation.GetSlotCookInfos()[mSelectedSlotIndex];
                if (mRecipeCookCount[mSelectedSlotIndex] < cookInfo.mCurrentCapacity)
                {
                    mRecipeCookCount[mSelectedSlotIndex]++;
                }
                UpdateRecipeDetails();
                UpdateRecipeAndIngredientValues();
                UpdateButtons();
            }
        }

        /// <summary>
        /// Removes a serving down to the minimum unless the tutorial handler consumes tag 2; then
        /// refreshes time, counts and buttons.
        /// </summary>
        public void HandleUnitCountMinus()
        {
            bool res = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback(2);
            if (!res)
            {
                SCAudioManager.SC_PLAY_SFX("tap");
                if (mRecipeCookCount[mSelectedSlotIndex] > kMinimumCountOfUnitToCook)
                {
                    mRecipeCookCount[mSelectedSlotIndex]--;
                }
                UpdateRecipeDetails();
                UpdateRecipeAndIngredientValues();
                UpdateButtons();
            }
        }

        /// <summary>
        /// Raises the slot's capacity by one up to its maximum, saves, and raises that slot's
        /// servings with it so the new capacity is used at once. An out-of-range slot ID only
        /// refreshes.
        /// </summary>
        public void UpgradeServingsForSlot(int inSlotId)
        {
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            if (inSlotId < cookStation.GetSlotCookInfos().Count)
            {
                SCSlotCookInfo cookInfo = cookStation.GetSlotCookInfos()[inSlotId];
                SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                List<SCSlotInfo> slotInfoList = refItem.GetSlotInfos();
                if (cookInfo.mCurrentCapacity < slotInfoList[inSlotId].mMaxCapacity)
                {
                    cookInfo.mCurrentCapacity++;
                    SCUserStateManager.Instance.SaveUserStateForPlayer(false);
                    if (mRecipeCookCount[inSlotId] < cookInfo.mCurrentCapacity)
                    {
                        mRecipeCookCount[inSlotId]++;
                    }
                }
            }
            UpdateRecipeDetails();
            UpdateRecipeAndIngredientValues();
            UpdateButtons();
        }

        /// <summary>
        /// Adds one short item to the ingredient cart for this recipe and slot. The amount placed
        /// is total need minus what is already requested, not minus stock: need 6 with 2 requested
        /// places 4. The control is then cleared and disabled so it cannot add again.
        /// </summary>
        public void AddToKartSelected(object inObject)
        {
            bool res = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneAddedToCartButtonTappedCallback(inObject);
            if (!res)
            {
                SCAudioManager.SC_PLAY_SFX("tap");
                CControlElement newControl = (CControlElement)inObject;
                if (newControl != null && newControl.renderElement.GetInfo() != null)
                {
                    int selectedItem = mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]];
                    SCGameStateManager stateMgr = SCGameStateManager.Instance;

                    SCAssociatedItemInfo info = (SCAssociatedItemInfo)newControl.renderElement.GetInfo();
                    int haveCount = 0;
                    if (SCGameEntity.GetGameEntityType((uint)info.mItemID) == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                    {
                        haveCount = (int)(stateMgr.GetCookedRecipes().ContainsKey((uint)info.mItemID) ? stateMgr.GetCookedRecipes()[(uint)info.mItemID] : 0);
                    }
                    else
                    {
                        haveCount = (int)(stateMgr.GetAvailableIngredients().ContainsKey((uint)info.mItemID) ? stateMgr.GetAvailableIngredients()[(uint)info.mItemID] : 0);
                    }
                    int requiredIngri = info.mCount * mRecipeCookCount[mSelectedSlotIndex];
                    if (haveCount < requiredIngri)
                    {
                        int localHaveCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(selectedItem, mSelectedSlotIndex, info.mItemID);
                        int countToPlace = requiredIngri - localHaveCount;
                        stateMgr.AddRequestForIngredient(mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]], mSelectedSlotIndex, (uint)info.mItemID, countToPlace);

                        SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                        SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                        string extraParam = refItem.GetEntityName();
                        SCGameEntity ingri = SCGameEntityManager.Instance.GetGameEntity((uint)info.mItemID);
                        SCEventManager.Instance.SendIngrediantAddedToCartEvent(refItem.GetEntityName(), ingri.GetEntityName(), countToPlace);

                        newControl.renderElement.SetInfo(null);
                        newControl.SetIsActive(false);
                        UpdateRecipeAndIngredientValues();
                    }
                }
            }
        }

        /// <summary>
        /// Requests every short plain ingredient the same way, skipping sub-recipes, then updates
        /// the cart control. The values refresh at the end runs even when the tutorial consumes tag
        /// 3.
        /// </summary>
        public void AddAllRequiredIngredientsOfSelectedRecipeToKart()
        {
            bool res = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback(3);
            if (!res)
            {
                SCAudioManager.SC_PLAY_SFX("tap");
                int selectedItem = mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]];
                SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)selectedItem);
                List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
                SCGameStateManager stateMgr = SCGameStateManager.Instance;
                foreach (SCAssociatedItemInfo info in assocItems)
                {
                    SCGameEntity ingri = SCGameEntityManager.Instance.GetGameEntity((uint)info.mItemID);
                    if (ingri.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                    {
                        int haveCount = (int)(stateMgr.GetAvailableIngredients().ContainsKey((uint)info.mItemID) ? stateMgr.GetAvailableIngredients()[(uint)info.mItemID] : 0);
                        int requiredIngri = info.mCount * mRecipeCookCount[mSelectedSlotIndex];
                        if (haveCount < requiredIngri)
                        {
                            int localHaveCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(selectedItem, mSelectedSlotIndex, info.mItemID);
                            int countToPlace = requiredIngri - localHaveCount;
                            stateMgr.AddRequestForIngredient(mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]], mSelectedSlotIndex, (uint)info.mItemID, countToPlace);

                            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                            SCUtilityItem refItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                            string extraParam = refItem.GetEntityName();
                            SCEventManager.Instance.SendIngrediantAddedToCartEvent(refItem.GetEntityName(), ingri.GetEntityName(), countToPlace);
                        }
                    }
                }

                CheckAndShowAddToKartControl();
            }                
            UpdateRecipeAndIngredientValues();
        }

        /// <summary>
        /// With isDeactive, as from the alert button, only explains why no new request can be made:
        /// one exists, the daily limit is reached, or the servings would exceed it. Otherwise it
        /// sends a new request for the selected slot's servings or, when one is only requested,
        /// shares it. A cloned alert text shows the feedback and is destroyed when its fade ends.
        /// </summary>
        public void DoHelpRequest(bool isDeactive=false)
        {
            SCHelpRequest reqItem = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mSelectedApplianceObjectID, mSelectedSlotIndex);
            if (m_RecipeCookSceneTags.m_HelpRequest != null)
            {
                bool isRequested = reqItem != null && reqItem.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested;
                bool isShared = reqItem != null && reqItem.mRequestState == SCHelpRequestState.eSCHelpRequestStateShared;
                bool isServed = reqItem != null && reqItem.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed;

                m_RecipeCookSceneTags.m_HelpRequestBtn.SetActive(false);
                m_RecipeCookSceneTags.m_HelpRequestAlertBtn.SetActive(true);

                // A new copy of the alert text per tap, so several messages can fade at once.
                GameObject textReqSentGO = GameObject.Instantiate(m_RecipeCookSceneTags.m_AlertText.gameObject);
                textReqSentGO.SetActive(true);
                textReqSentGO.transform.parent = m_RecipeCookSceneTags.m_AlertText.transform.parent;
                RectTransform textTrans = textReqSentGO.GetComponent<RectTransform>();
                Text alertText = textReqSentGO.GetComponent<Text>();
                textTrans.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                textTrans.localPosition = m_RecipeCookSceneTags.m_AlertText.transform.localPosition;

                SCTextConfigManager.Instance().ApplyTextToTextComponent(alertText.GetComponent<Text>(), "request_help_sent", false, false, false);
                Color altTxtColor = alertText.color;
                altTxtColor.a = 1.0f;
                alertText.color = altTxtColor;

                if (isDeactive)
                {
                    int maxTotalReq = SCHelpRequestManager.Instance.GetTotalReqSent();
                    int maxReqPerDay = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay();
                    // An existing request wins over the limit messages.
                    if (reqItem != null)
                    {
                        alertText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_WAITING");
                    }
                    else if (maxTotalReq >= maxReqPerDay)
                    {
                        alertText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_EXCEDED");
                    }
                    else
                    {
                        alertText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_EXCEDES");
                    }

                    LeanTween.alphaText(textTrans, 0.01f, 2.0f).setDestroyOnComplete(true);
                }
                else
                {
                    // A request in requested, shared or served state is not sent again; any other
                    // state, or none, sends a new one.
                    if (reqItem == null || (reqItem != null && !isRequested && !isShared && !isServed))
                    {
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowAskHelpTutorialPart2();

                        SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
                        List<SCSlotCookInfo> cookSlots = cookStation.GetSlotCookInfos();
                        SCSlotCookInfo cookInfo = cookSlots[mSelectedSlotIndex];
                        SCHelpRequestManager.Instance.DoHelpRequestFor((uint)mSelectedApplianceObjectID, mSelectedSlotIndex, SCHelpRequestState.eSCHelpRequestStateRequested, (int)cookInfo.mSelectedCountToCook, SCHelpRequestType.eSCHelpRequestTypeCooking);
                        alertText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_SENT");
                        // Fades in over 2 seconds, then fades out over 2 seconds with destroy and
                        // switches the icons through HelpRequestSent.
                        LeanTween.alphaText(textTrans, 1.0f, 2.0f).setOnComplete(()=>
                        {
                            LeanTween.alphaText(textTrans, 0.01f, 2.0f).setDestroyOnComplete(true);
                            HelpRequestSent();
                        });
                        m_RecipeCookSceneTags.m_HelpRequestSentIcon.SetActive(true);
                    }
                    else if (reqItem != null && isRequested && !isShared && !isServed)
                    {
                        // A requested but unshared request is shared instead; the text then only
                        // fades out.
                        ShareHelpRequest();
                        LeanTween.alphaText(textTrans, 0.01f, 2.0f).setDestroyOnComplete(true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds Facebook feed share attributes from localized text, the configured share link and
        /// an image address, with completion and failure callbacks into this scene.
        /// </summary>
        public void ShareHelpRequest()
        {
            string captionString = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_COOK_FB_SHARE_HDR");
            string nameString = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_COOK_FB_SHARE_CAPT");
            string descriptionString = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_COOK_FB_SHARE_DESC");
            string imageURL = "http://www.games-studio.example/sc/share/level_up_icon.png";
            Dictionary<string, object> attributes = new Dictionary<string, object>();
            attributes.Add(CFacebookHandler.kFBShareLink, SCGameVariablesConfigManager.Instance().GetFBShareLink());
            attributes.Add(CFacebookHandler.kFBShareName, captionString);
            attributes.Add(CFacebookHandler.kFBShareCaption, nameString);
            attributes.Add(CFacebookHandler.kFBShareDescription, descriptionString);
            attributes.Add(CFacebookHandler.kFBShareImageURL, imageURL);

            CFacebookHandler.SharedManager().ShareUsingFeedDialog(attributes, this, new CSelectorWithParam(ShareHelpRequestComplete), new CSelectorWithParam(ShareHelpRequestFailed));
        }

        /// <summary>
        /// Shows a floating HELP_REQ_SHARED text parented to this scene, marks the request shared
        /// with 0 servings, switches to the alert button and reports the share.
        /// </summary>
        public void ShareHelpRequestComplete(object inObject)
        {
            GameObject textReqSentGO = GameObject.Instantiate(m_RecipeCookSceneTags.m_AlertText.gameObject);
            textReqSentGO.SetActive(true);
            textReqSentGO.transform.parent = transform;
            RectTransform textTrans = textReqSentGO.GetComponent<RectTransform>();
            Text alertText = textReqSentGO.GetComponent<Text>();
            // Moves down by 30% of the text height when IsDeviceIPad is true, otherwise up by 28%,
            // over 2 seconds before fading out.
            Vector3 textPos = new Vector3(textTrans.localPosition.x, textTrans.localPosition.y - (textTrans.rect.height * 0.3f));
            if (!SCUtilities.IsDeviceIPad())
            {
                textPos.y = textTrans.localPosition.y + (textTrans.rect.height * 0.28f);
            }
            SCTextConfigManager.Instance().ApplyTextToTextComponent(alertText, "request_help_sent", false, false, false);
            LeanTween.moveLocalY(textReqSentGO, textPos.y, 2.0f).setOnComplete(()=> 
            {
                LeanTween.alphaText(textTrans, 0.01f, 1.0f).setDestroyOnComplete(true);
                HelpRequestShared();
            });

            SCHelpRequestManager.Instance.DoHelpRequestFor((uint)mSelectedApplianceObjectID, mSelectedSlotIndex, SCHelpRequestState.eSCHelpRequestStateShared, 0, SCHelpRequestType.eSCHelpRequestTypeCooking);

            alertText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_SHARED");

            m_RecipeCookSceneTags.m_HelpRequestBtn.SetActive(false);
            m_RecipeCookSceneTags.m_HelpRequestAlertBtn.SetActive(true);

            SCEventManager.Instance.SendFacebookOpenGraphShareEvent((int)SCFriendInfoType.eKitchenGardenCookingHelpRequest);
            SCFacebookHandler.Instance.PostShareAchievements();
        }

        /// <summary>
        /// On failure the ask button is restored and the error code is reported.
        /// </summary>
        public void ShareHelpRequestFailed(object inObject)
        {
            m_RecipeCookSceneTags.m_HelpRequestBtn.SetActive(true);
            m_RecipeCookSceneTags.m_HelpRequestAlertBtn.SetActive(false);

            SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((int)SCFriendInfoType.eKitchenGardenCookingHelpRequest, SCFacebookHandler.Instance.GetErrorCode(inObject));
        }

        /// <summary>
        /// Icons after sending: with IsFacebookEnabled the Facebook icon, POST label and ask button
        /// invite sharing next; otherwise the help and sent icons show with the alert button.
        /// </summary>
        public void HelpRequestSent()
        {
            bool isFacebookLoggedIn = SCGameStateManager.Instance.IsFacebookEnabled();
            m_RecipeCookSceneTags.m_HelpRequestHelpIcon.SetActive(isFacebookLoggedIn ? false : true);
            m_RecipeCookSceneTags.m_HelpRequestFBIcon.SetActive(isFacebookLoggedIn ? true : false);
            int maxTotalReq = SCHelpRequestManager.Instance.GetTotalReqSent();
            int maxReqPerDay = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay();

            if (m_RecipeCookSceneTags.m_HelpRequestFBIcon.activeSelf)
            {
                m_RecipeCookSceneTags.m_HelpRequestCount.text = CLocalizationManager.Instance().GetLocalizedStringForKey("POST");
            }
            else
            {
                string localizedStr = CLocalizationManager.Instance().GetLocalizedStringForKey("ASK_HELP_COUNT");
                m_RecipeCookSceneTags.m_HelpRequestCount.text = CUtilities.CStringWithFormat(localizedStr, maxTotalReq, maxReqPerDay);
            }
            m_RecipeCookSceneTags.m_HelpRequestBtn.SetActive(isFacebookLoggedIn);
            m_RecipeCookSceneTags.m_HelpRequestAlertBtn.SetActive(!isFacebookLoggedIn);
            m_RecipeCookSceneTags.m_HelpRequestSentIcon.SetActive(!isFacebookLoggedIn);
        }

        /// <summary>
        /// Final icons for a shared request; the Facebook icon was just hidden, so the count label
        /// takes the numeric branch.
        /// </summary>
        public void HelpRequestShared()
        {
            m_RecipeCookSceneTags.m_HelpRequestHelpIcon.SetActive(true);
            m_RecipeCookSceneTags.m_HelpRequestFBIcon.SetActive(false);
            m_RecipeCookSceneTags.m_HelpRequestSentIcon.SetActive(true);
            m_RecipeCookSceneTags.m_HelpRequestBtn.SetActive(false);
            m_RecipeCookSceneTags.m_HelpRequestAlertBtn.SetActive(true);

            if (m_RecipeCookSceneTags.m_HelpRequestFBIcon.activeSelf)
            {
                m_RecipeCookSceneTags.m_HelpRequestCount.text = CLocalizationManager.Instance().GetLocalizedStringForKey("POST");
            }
            else
            {
                int maxTotalReq = SCHelpRequestManager.Instance.GetTotalReqSent();
                int maxReqPerDay = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay();
                string localizedStr = CLocalizationManager.Instance().GetLocalizedStringForKey("ASK_HELP_COUNT");
                m_RecipeCookSceneTags.m_HelpRequestCount.text = CUtilities.CStringWithFormat(localizedStr, maxTotalReq, maxReqPerDay);
            }
        }

        /// <summary>
        /// True when the selected, cookable recipe in an empty unlocked slot has a plain ingredient
        /// short in stock whose cart request also falls short of the need.
        /// </summary>
        public bool ShouldShowAddToKart()
        {
            bool canShowAddToKart = false;
            if (!IsCookingInSelectedSlot() && IsSelectedSlotUnlocked())
            {
                int selectedItem = mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]];
                int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)selectedItem);
                int reqUnlockLevel = GetUnlockLevelFor(recipeEntity);
                bool canCook = (reqUnlockLevel <= userLevel);
                if (canCook)
                {
                    List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
                    SCGameStateManager stateMgr = SCGameStateManager.Instance;
                    foreach (SCAssociatedItemInfo info in assocItems)
                    {
                        SCGameEntity ingri = SCGameEntityManager.Instance.GetGameEntity((uint)info.mItemID);
                        if (ingri.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                        {
                            int haveCount = (int)(stateMgr.GetAvailableIngredients().ContainsKey((uint)info.mItemID) ? stateMgr.GetAvailableIngredients()[(uint)info.mItemID] : 0);
                            int requiredIngri = info.mCount * mRecipeCookCount[mSelectedSlotIndex];
                            if (haveCount < requiredIngri)
                            {
                                int localHaveCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(selectedItem, mSelectedSlotIndex, info.mItemID);
                                if (localHaveCount < requiredIngri)
                                {
                                    canShowAddToKart = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return canShowAddToKart;
        }

        /// <summary>
        /// True when some short plain ingredient already has any cart request; used to show the
        /// cart control disabled once requests have been placed.
        /// </summary>
        private bool CheckAnyIngredientAddedToKart()
        {
            bool canShowAddToKart = false;
            int selectedItem = mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]];
            int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
            SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)selectedItem);
            int reqUnlockLevel = GetUnlockLevelFor(recipeEntity);
            bool canCook = (reqUnlockLevel <= userLevel);
            if (canCook)
            {
                List<SCAssociatedItemInfo> assocItems = recipeEntity.GetAssociatedItems();
                SCGameStateManager stateMgr = SCGameStateManager.Instance;
                foreach (SCAssociatedItemInfo info in assocItems)
                {
                    SCGameEntity ingri = SCGameEntityManager.Instance.GetGameEntity((uint)info.mItemID);
                    if (ingri.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                    {
                        int haveCount = (int)(stateMgr.GetAvailableIngredients().ContainsKey((uint)info.mItemID) ? stateMgr.GetAvailableIngredients()[(uint)info.mItemID] : 0);
                        int requiredIngri = info.mCount * mRecipeCookCount[mSelectedSlotIndex];
                        if (haveCount < requiredIngri)
                        {
                            int localHaveCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(selectedItem, mSelectedSlotIndex, info.mItemID);
                            if (localHaveCount > 0)
                            {
                                canShowAddToKart = true;
                                break;
                            }
                        }
                    }
                }
            }

            return canShowAddToKart;
        }
        /// <summary>
        /// From level 6: active cart control when something can still be added, disabled control
        /// when requests cover the shortfalls, hidden when nothing is short.
        /// </summary>
        public void CheckAndShowAddToKartControl()
        {
            uint userLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
            if ((userLevel >= 6) && (m_RecipeCookSceneTags.m_CartControl != null))
            {
                if (ShouldShowAddToKart())
                {
                    m_RecipeCookSceneTags.m_CartBg.SetActive(true);
                    m_RecipeCookSceneTags.m_CartControl.SetActive(true);
                    m_RecipeCookSceneTags.m_CartControl.GetComponent<Button>().interactable = true;
                    SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleIngredientCart();
                    SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneUpdateCallback(this);
                }
                else if (CheckAnyIngredientAddedToKart())
                {
                    m_RecipeCookSceneTags.m_CartBg.SetActive(true);
                    m_RecipeCookSceneTags.m_CartControl.SetActive(true);
                    m_RecipeCookSceneTags.m_CartControl.GetComponent<Button>().interactable = false;  
                }
                else
                {
                    m_RecipeCookSceneTags.m_CartBg.SetActive(false);
                    m_RecipeCookSceneTags.m_CartControl.SetActive(false);
                    m_RecipeCookSceneTags.m_CartControl.GetComponent<Button>().interactable = false;
                }
            }
        }

        public void ShowWhereToFindIngredientDialogBegin(SCGameEntity inEntity, GameObject inObj)
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            if (inEntity != null)
            {
                RectTransform tooltipRectTrans = m_RecipeCookSceneTags.m_ItemInfoPanel.GetComponent<RectTransform>();
                Vector3 thisPos = tooltipRectTrans.localPosition;

                // Places the item info panel at the tile's x while keeping its own y, then fills
                // and shows it.
                thisPos.x = inObj.GetComponent<RectTransform>().localPosition.x;
                m_RecipeCookSceneTags.m_ItemInfoPanel.SetupItemInfoDetail((int)inEntity.GetEntityID(), "recipe_cook/");
                m_RecipeCookSceneTags.m_ItemInfoPanel.ShowItemPanel(thisPos);
            }
        }

        public void ShowWhereToFindIngredientDialogEnd()
        {
            m_RecipeCookSceneTags.m_ItemInfoPanel.HideItemPanel();
        }

        /// <summary>
        /// Records a texture name once in the inherited mLoadedTextureNames, the same bookkeeping
        /// the image callbacks in this class do inline.
        /// </summary>
        public void AddToLoadedTextureName(string inTexName)
        {
            if (mLoadedTextureNames != null && !mLoadedTextureNames.Contains(inTexName))
            {
                mLoadedTextureNames.Add(inTexName);
            }
        }

        /// <summary>
        /// Per-frame tick; all timing work is in UpdateScene.
        /// </summary>
        void Update()
        {
            UpdateScene();
        }

        /// <summary>
        /// Per-frame pass over the station's slots up to the first locked one. For cooking slots it
        /// computes time left; unselected slots get countdown text, the selected one updates its
        /// timer and speed-up cost. Heavier redraws run only when mCookStateNeedsUIUpdate is set,
        /// and the flag is cleared afterwards.
        /// </summary>
        public void UpdateScene()
        {
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
            for (int i = 0; i < cookStation.GetSlotCookInfos().Count; i++)
            {
                List<SCSlotCookInfo> cookSlots = cookStation.GetSlotCookInfos();
                SCUtilityItem utilityItem = (SCUtilityItem)cookStation.GetGameEntityRef();
                SCSlotCookInfo cookInfo = cookSlots[i];
                string cookTimeDisplay = string.Empty;
                if (cookInfo.mTotalCookTime > 0)
                {
                    int leftTime = (int)(cookInfo.mTotalCookTime - (currentTime - cookInfo.mCookStartTime));
                    cookTimeDisplay = SCUtilities.GetShortStringForTime(leftTime);
                    if (leftTime <= 0)
                    {
                        // Finished selected slot: redraws the dish, hides the burner, switches to
                        // collect mode and ready labels, and hides the help request.
                        if (mSelectedSlotIndex == i && cookInfo.mCookStateNeedsUIUpdate)
                        {
                            m_RecipeCookSceneTags.m_RecipeCookImage.GetComponent<Image>().color = Color.white;
                            m_RecipeCookSceneTags.m_RecipeCookImage.RemoveAllChilds();
                            SCGameObjectManager.Instance.FillRecipeForElement(m_RecipeCookSceneTags.m_RecipeCookImage.GetComponent<Image>(), (int)cookInfo.mSelectedRecipeID, cookInfo.mCookState, !SCUtilities.IsDeviceIPad(), (Texture2D texObj) =>
                            {
                                if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                                {
                                    mLoadedTextureNames.Add(texObj.name);
                                }
                            });
                            m_RecipeCookTags.m_RecipeBurnerAnim.SetActive(false);
                            m_RecipeCookTags.m_CookTimeText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("READY");
                            m_RecipeCookTags.m_CookTimeText.gameObject.SetActive(false);
                            RecipeCookingCompleted(true);
                            UpdateApplianceSlotInfo(mSelectedSlotIndex, RecipeCookStates.eSCRecipeCookStateCooking);
                            m_RecipeCookSlotTags[i].m_SlotCookTimeText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("READY");

                            if (m_RecipeCookSceneTags.m_HelpRequest != null)
                            {
                                m_RecipeCookSceneTags.m_HelpRequest.SetActive(false);
                            }
                        }
                        else if (cookInfo.mCookStateNeedsUIUpdate)
                        {
                            m_RecipeCookSlotTags[i].m_SlotCookTimeText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("READY");
                        }
                        cookInfo.mCookStateNeedsUIUpdate = false;
                    }
                    else
                    {
                        // Fraction of time left: a total of 600 with 360 elapsed gives 0.4, below
                        // 0.5, so a flagged redraw loads the art for the current cook state and
                        // the particle effect.
                        float timePercentage = (float)leftTime / (float)cookInfo.mTotalCookTime;
                        if (mSelectedSlotIndex != i)
                        {
                            m_RecipeCookSlotTags[i].m_SlotCookTimeText.text = cookTimeDisplay;
                        }
                        else
                        {
                            // A flagged redraw puts the panel back into timer mode before updating
                            // it.
                            if (cookInfo.mCookStateNeedsUIUpdate)
                            {
                                RecipeCookingCompleted(false);
                            }
                            if (timePercentage < 0.5 && cookInfo.mCookStateNeedsUIUpdate)
                            {
                                m_RecipeCookSceneTags.m_RecipeCookImage.GetComponent<Image>().color = Color.white;
                                m_RecipeCookSceneTags.m_RecipeCookImage.RemoveAllChilds();
                                SCGameObjectManager.Instance.FillRecipeForElement(m_RecipeCookSceneTags.m_RecipeCookImage.GetComponent<Image>(), (int)cookInfo.mSelectedRecipeID, cookInfo.mCookState, !SCUtilities.IsDeviceIPad(), (Texture2D texObj) =>
                                {
                                    if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                                    {
                                        mLoadedTextureNames.Add(texObj.name);
                                    }
                                });
                                if (m_RecipeCookTags.m_RecipeSmokeAnim != null)
                                {
                                    string relPath = string.Empty;
                                    string subPath = string.Empty;
                                    if (utilityItem.GetApplianceProdType() == "cold")
                                    {
                                        relPath = "ui/salad_particle_anim";
                                        subPath = "assets/images/particles";
                                    }
                                    else if (utilityItem.GetApplianceProdType() == "hot")
                                    {
                                        relPath = "ui/bowl_smoke_anim";
                                        subPath = "assets/images/particles/smoke_sequence";
                                    }
                                    if (relPath.Length > 0)
                                    {
                                        m_RecipeCookTags.m_RecipeSmokeAnim.RemoveAllChilds();
                                        AnimationManager.Instance().LoadAnimationForElement(m_RecipeCookTags.m_RecipeSmokeAnim, relPath, subPath);
                                    }
                                }
                            }
                            m_RecipeCookTags.m_CookTimeText.text = cookTimeDisplay;
                            // Cost is recomputed every frame from time left, so it falls as
                            // cooking progresses.
                            int equivalentCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)leftTime, SCTimeLinearType.eSCPurposeRecipeCook);
                            m_RecipeCookTags.m_SpeedupButtonText.text = CUtilities.CStringWithFormat("%d", equivalentCash);
                            if (m_RecipeCookTags.m_SpeedupButton != null)
                            {
                                m_RecipeCookTags.m_SpeedupButton.GetComponent<Button>().interactable = true;
                            }

                            // Free speed-ups swap the cash amount for the free label.
                            if (SCUtilities.IsSpeedUpFree())
                            {
                                m_RecipeCookTags.m_SpeedupButtonFreeText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_GOODIES_FREE");
                                m_RecipeCookTags.m_SpeedupButtonFreeText.gameObject.SetActive(true);
                                m_RecipeCookTags.m_SpeedupCashIcon.SetActive(false);
                                m_RecipeCookTags.m_SpeedupButtonText.gameObject.SetActive(false);
                            }
                            cookInfo.mCookStateNeedsUIUpdate = false;
                        }
                    }
                }
                else
                {
                    // A flagged idle slot returns to empty: its tile is redrawn and, if selected,
                    // the panels are rebuilt for choosing a recipe.
                    if (cookInfo.mCookStateNeedsUIUpdate)
                    {
                        UpdateApplianceSlotInfo(i, RecipeCookStates.eSCRecipeCookStateEmpty);

                        if (mSelectedSlotIndex == i)
                        {
                            FillApplianceSlotRecipeInfo(RecipeCookStates.eSCRecipeCookStateEmpty);
                            FillApplianceSlotRecipeDetails(RecipeCookStates.eSCRecipeCookStateEmpty);
                            UpdateRecipeDetails();
                            UpdateIngrediantDetails();
                            UpdateRecipeAndIngredientValues();
                            UpdateButtons();
                        }
                        cookInfo.mCookStateNeedsUIUpdate = false;
                    }
                }

                // Stops after the first locked slot, as UpdateUIForSlotSelection does.
                if (!cookInfo.mIsUnlocked)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// true switches the cooking panel to collect mode and ends the speed-up pulse; false shows
        /// speed-up, timer and booster visuals and starts the pulse once when speed-ups are free.
        /// </summary>
        public void RecipeCookingCompleted(bool inState)
        {
            if (inState)
            {
                m_RecipeCookTags.m_SpeedupButtonHolder.SetActive(false);
                // Removes the pulse animation so it does not continue on the hidden holder.
                m_RecipeCookTags.m_SpeedupButtonHolder.RemoveAllAnimations();
                if (m_RecipeCookTags.m_AskHelpSpeedupText != null)
                {
                    m_RecipeCookTags.m_AskHelpSpeedupText.gameObject.SetActive(false);
                }
                m_RecipeCookTags.m_RecipeCookTimeBg.SetActive(false);
                m_RecipeCookTags.m_CookTimeText.gameObject.SetActive(false);
                m_RecipeCookTags.m_CollectButtonText.gameObject.SetActive(true);
                m_RecipeCookTags.m_CollectButton.SetActive(true);
                if (m_RecipeCookTags.m_DishReadyText != null)
                {
                    m_RecipeCookTags.m_DishReadyText.gameObject.SetActive(true);
                }
                if (m_RecipeCookTags.m_BoosterAnim1 != null)
                {
                    m_RecipeCookTags.m_BoosterAnim1.SetActive(false);
                }
                if (m_RecipeCookTags.m_BoosterHolder1 != null)
                {
                    m_RecipeCookTags.m_BoosterHolder1.SetActive(false);
                }
                mIsFreeButtonAnimating = false;
            }
            else
            {
                if (SCUtilities.IsSpeedUpFree() && !mIsFreeButtonAnimating)
                {
                    SCUtilities.ScaleUpAndDownAnimation(m_RecipeCookTags.m_SpeedupButtonHolder);
                    mIsFreeButtonAnimating = true;
                }
                m_RecipeCookTags.m_SpeedupButtonHolder.SetActive(true);
                m_RecipeCookTags.m_SpeedupButton.SetActive(true);
                if (m_RecipeCookTags.m_AskHelpSpeedupText != null)
                {
                    m_RecipeCookTags.m_AskHelpSpeedupText.gameObject.SetActive(true);
                }
                m_RecipeCookTags.m_SpeedupCashIcon.SetActive(true);
                m_RecipeCookTags.m_SpeedupButtonText.gameObject.SetActive(true);
                m_RecipeCookTags.m_SpeedupButtonFreeText.gameObject.SetActive(false);
                if (SCUtilities.IsSpeedUpFree())
                {
                    m_RecipeCookTags.m_SpeedupButtonText.gameObject.SetActive(false);
                    m_RecipeCookTags.m_SpeedupButtonFreeText.gameObject.SetActive(true);
                }
                SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                m_RecipeCookTags.m_RecipeCookTimeBg.SetActive(true);
                m_RecipeCookTags.m_CollectButtonText.gameObject.SetActive(false);
                m_RecipeCookTags.m_CollectButton.SetActive(false);
                if (m_RecipeCookTags.m_DishReadyText != null)
                {
                    m_RecipeCookTags.m_DishReadyText.gameObject.SetActive(false);
                }
                if (m_RecipeCookTags.m_BoosterAnim1 != null)
                {
                    m_RecipeCookTags.m_BoosterAnim1.SetActive(true);
                }
                if (m_RecipeCookTags.m_BoosterHolder1 != null)
                {
                    m_RecipeCookTags.m_BoosterHolder1.SetActive(boosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterPackInfo.IsActive());
                }
            }
        }

        /// <summary>
        /// -1 hides the bottom menu; any other value shows it.
        /// </summary>
        public void ShowSubBgAnimation(int inMoveDirection = 1)
        {
            if (inMoveDirection == -1)
            {
                m_RecipeCookSceneTags.m_BottomMenu.SetActive(false);
            }
            else
            {
                m_RecipeCookSceneTags.m_BottomMenu.SetActive(true);
            }
        }

        /// <summary>
        /// Slides slot tiles by their width, left to show and right to hide, each 0.05 seconds
        /// slower than the previous, from 0.3 for slot 0 to 0.45 for slot 3. Moves are relative, so
        /// the position set by FillApplianceSlotInfo decides where they end.
        /// </summary>
        public void ShowSlots(bool shouldShow)
        {
            for (int i = 0; i < 4; i++)
            {
                GameObject slotObj = m_RecipeCookSceneTags.m_Slots[i];
                if (slotObj != null)
                {
                    // Cancels an unfinished slide first, so a quick show and hide starts from the
                    // current position.
                    LeanTween.cancel(slotObj);
                    RectTransform slotRectTrans = slotObj.GetComponent<RectTransform>();
                    float slotWidth = slotRectTrans.rect.width;
                    float destX = 0;
                    if (shouldShow)
                    {
                        destX = slotRectTrans.localPosition.x - slotWidth;
                    }
                    else
                    {
                        destX = slotRectTrans.localPosition.x + slotWidth;
                    }
                    LeanTween.moveLocalX(slotObj, destX, (0.3f + i * 0.05f)).setEase(LeanTweenType.easeInQuad);
                }
            }
        }

        /// <summary>
        /// Scales an element toward 0.7 when touched and 1.0 otherwise, with targets divided by the
        /// current scale: from 0.5 the touch target becomes 1.4. Earlier scale animations with the
        /// SC_SLOT_SCALE tag are removed first, and the new one starts after 0.1 seconds.
        /// </summary>
        private void AnimateSlotWith(CRenderElement inElement, bool isTouch)
        {
            SCUtilities.RemoveAnimationWithTag(inElement, (uint)CTags.SC_SLOT_SCALE);
            CScaleAnimation anim = new CScaleAnimation();
            CPoint endVal;
            CPoint startValue = inElement.GetScaleValue();
            if (isTouch)
            {
                endVal = new CPoint(0.7f / startValue.x, 0.7f / startValue.y);
            }
            else
            {
                endVal = new CPoint(1.0f / startValue.x, 1.0f / startValue.y);
            }
            anim.Init(0.25f, startValue, endVal);
            anim.SetTag((int)CTags.SC_SLOT_SCALE);
            anim.SetDelay(0.1f);
            inElement.AddAnimation(anim);
        }

        /// <summary>
        /// Runs the four panel refreshers in their required order: details, ingredients, values,
        /// buttons.
        /// </summary>
        public void RefreshRecipeCookScene()
        {
            UpdateRecipeDetails();
            UpdateIngrediantDetails();
            UpdateRecipeAndIngredientValues();
            UpdateButtons();
        }

        /// <summary>
        /// Any exception from the lookup is swallowed and reported as not cooking.
        /// </summary>
        public bool IsCookingInSelectedSlot()
        {
            bool isCooking = false;
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            try
            {
                if (mSelectedSlotIndex >= 0)
                {
                    isCooking = cookStation.GetSlotCookInfos().Count > mSelectedSlotIndex && cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState != SCCookStates.eSCCookStateEmpty && cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mIsUnlocked;
                }
            }
            catch (Exception)
            {
            }
            return isCooking;
        }

        /// <summary>
        /// No selected slot reads as locked.
        /// </summary>
        public bool IsSelectedSlotUnlocked()
        {
            bool isUnlocked = false;
            SCCookingStationObject cookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            if (mSelectedSlotIndex >= 0)
            {
                isUnlocked = cookStation.GetSlotCookInfos()[mSelectedSlotIndex].mIsUnlocked;
            }
            return isUnlocked;
        }

        /// <summary>
        /// Tutorial hook that reveals the servings controls and recomputes their states.
        /// </summary>
        public void ShowServingsButtons()
        {
            if (m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn != null)
            {
                m_RecipeCookDetailsTags.m_UnitCountUpgradeBtn.SetActive(true);
            }
            m_RecipeCookDetailsTags.m_UnitCountPlusBtn.SetActive(true);
            m_RecipeCookDetailsTags.m_UnitCountMinusBtn.SetActive(true);
            m_RecipeCookDetailsTags.m_ServingsText.gameObject.SetActive(true);
            m_RecipeCookDetailsTags.m_ServingsBg.SetActive(true);
            UpdateButtons();
        }

        /// <summary>
        /// Empty callback kept for callers that expect it.
        /// </summary>
        public void ServingsButtonShowDidEnd(object inObject)
        {
        }

        public void ShowCloseButton(bool inState)
        {
            m_RecipeCookSceneTags.m_CloseButton.SetActive(inState);
        }

        /// <summary>
        /// Shows or hides both tutorial masks together.
        /// </summary>
        public void HighlightRecipeSceneIngredients(bool inState)
        {
            mTutorialMaskTop.SetActive(inState);
            mTutorialMaskBottom.SetActive(inState);
        }

        /// <summary>
        /// Empty tutorial hooks; they have no effect in this scene.
        /// </summary>
        public void ShowRecipeCookSceneMask(bool inState)
        {
        }

        public void SetBottomMenuMask()
        {
        }

        public void ShowRecipeCookSceneBottomMenuMask(bool inState)
        {
        }

        /// <summary>
        /// Tutorial hooks that lock the carousel or set its offset directly.
        /// </summary>
        public void SetCoverFlowStateForTutorial(bool inState)
        {
            if (m_RecipeCookTags.m_RecipeListCoverFlow != null)
            {
                m_RecipeCookTags.m_RecipeListCoverFlow.SetActiveState(inState);
            }
        }

        public void SetCoverFlowOffsetForTutorial(uint inOffset)
        {
            if (m_RecipeCookTags.m_RecipeListCoverFlow != null)
            {
                m_RecipeCookTags.m_RecipeListCoverFlow.SetOffset(inOffset);
            }
        }

        /// <summary>
        /// Called on every slot selection so a pending first tap and its pulse do not carry over.
        /// </summary>
        public void RemoveAnimFrmSpeedUpBtn()
        {
            mHasTappedOnce = false;
            m_RecipeCookTags.m_SpeedupButton.RemoveAllAnimations();
        }

        /// <summary>
        /// When a booster offer ends, the cook time is recomputed without its reduction.
        /// </summary>
        public void BoosterPackOfferDidEnd()
        {
            UpdateRecipeDetails();

            SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
        }

        /// <summary>
        /// Empty carousel callbacks; this scene does nothing on touch movement or index changes
        /// reported here.
        /// </summary>
        public void CoverFlowTouchesMoved(){
        }

        public void CoverFlowTouchesEnded(){
        }

        public void WillStartToMoveToIndex(int inIndex){
        }

        public void ReachedToIndex(int inIndex){
        }
    }
}
