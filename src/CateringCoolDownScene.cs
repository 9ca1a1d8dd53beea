/*
 * Shows a catering van's rest countdown and lets the player pay cash to end it early. SetupScene
 * turns the terrain group into a truck index, then fills the texts, the banners and the next
 * event's recipe icons. Update then polls the truck's rest start time every frame. It refreshes
 * the remaining time and the cash price, and closes the dialog when the rest runs out or the start
 * time is 0. The speed-up button goes through OnSpeedUpBreak, which may ask for a confirming
 * second tap, and then SpeedUpBreak spends the cash and shortens the rest. mTruckId is the shared
 * key for every catering manager lookup.
 */
using System.Collections.Generic;
using Neuron;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CateringCoolDownScene : DialogScene
    {
        #region IBStar Methods

        /// <summary>
        /// Terrain group passed to SetupScene; it is only used to derive mTruckId.
        /// </summary>
        private int mTerrainGrpId = 0;
        /// <summary>
        /// Truck index used as the key for every catering manager call. It stays 0 unless
        /// SetTerrainGroupId sees group 34 or 35.
        /// </summary>
        private int mTruckId = 0;
        /// <summary>
        /// Set by the first tap of a double-tap confirmation and cleared by the second tap, so the
        /// second tap is the one that spends the cash.
        /// </summary>
        private bool mHasTappedOnce;

        public Text mNextOrderText;
        public Text mHeaderNameText;
        public Text mRecipeDescText;
        public Text mDescText;
        public Text mTimeRemainingText;
        public Text mCashText;
        public Image mLeftBannerImage;
        public Image mRightBannerImage;
        public Button mSpeedupButton;

        public List<Image> mEvenItemList;
        public List<Image> mOddItemList;
        
        public override void Awake()
        {
            base.Awake();
            mTerrainGrpId = 0;
            mTruckId = 0;
            CanCloseDialogForOutsideTap = true;
            mHasTappedOnce = false;
            // The listener is added once per instance here, so every press of the button enters
            // OnSpeedUpBreak, which handles the confirmation step.
            mSpeedupButton.onClick.AddListener(OnSpeedUpBreak);
        }

        // Update is called once per frame
        private void Update()
        {
            // Closes itself once the rest is over. A rest start time of 0 means the van is not
            // resting.
            double restStartTime = 0.0;
            restStartTime = SCCateringOrderManager.Instance.GetRestStartTimeForTruckId(mTruckId);
            if (restStartTime > 0)
            {
                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                int duration = SCGameVariablesConfigManager.Instance().GetCateringVanCoolDownDuration();

                // Remaining seconds are the duration minus the elapsed time, with the elapsed part
                // truncated to int. For example, duration 3600, rest started at 1000 and now
                // 1900.7 gives 3600 - 900 = 2700.
                int remainingTime = duration - (int)(currentTime - restStartTime);
                if(remainingTime <= 0)
                {
                    base.CloseDialog();
                    return;
                }
                string timeString = SCUtilities.GetShortStringForTime(remainingTime);
                mTimeRemainingText.text = timeString;
                
                // The price is recomputed every frame, so the displayed cost follows the shrinking
                // remaining time.
                uint speedUpCost = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)remainingTime, SCTimeLinearType.eSCPurposeTerrainConstruction);
                mCashText.text = speedUpCost.ToString();

            }
            // A start time of exactly 0 means no rest is recorded, so the dialog closes.
            if (restStartTime == 0)
            {
                base.CloseDialog();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Maps terrain groups 33, 34 and 35 to trucks 0, 1 and 2. Any other group leaves mTruckId
        /// at its previous value, which is 0 after Awake.
        /// </summary>
        public void SetTerrainGroupId(int inTerrainGroupId)
        {
            mTerrainGrpId = inTerrainGroupId;
            if (mTerrainGrpId == 33)
            {
                mTruckId = 0;
            }
            else if (mTerrainGrpId == 34)
            {
                mTruckId = 1;
            }
            else if (mTerrainGrpId == 35)
            {
                mTruckId = 2;
            }
        }

        /// <summary>
        /// Must run before Update can show anything useful, because it sets the truck index that
        /// Update and the speed-up handlers read.
        /// </summary>
        public void SetupScene(int inTerrainGroupId)
        {
            SetTerrainGroupId(inTerrainGroupId);
            
            string eventName = string.Empty;
	        // The next event's name serves both as the localization key for the order title and as
	        // the lookup key for both banners.
	        eventName = SCCateringOrderManager.Instance.GetNxtEventNameForTruckId(mTruckId);
            // Applies the text style first; the next line then replaces the text with the
            // localized event name.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mNextOrderText, "cat_col_don_evt_nam");
            mNextOrderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(eventName);
            
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderNameText, "cat_col_don_head");
            
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescText, "cat_col_don_desc", false, true);
            
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeRemainingText, "cat_col_don_time");
            
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mCashText, "cat_col_don_cash", true);
            
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mRecipeDescText, "cat_col_don_rec_desc", false, true);
            
            string bannerUri = "assets/images/ui_graphics/catering_scene/" + SCCateringOrderConfigManager.Instance.GetLeftBannerForEventName(eventName);
            UIUtilities.FillImage(mLeftBannerImage, bannerUri, null, "gen_texture/");
            
            bannerUri = "assets/images/ui_graphics/catering_scene/" + SCCateringOrderConfigManager.Instance.GetRightBannerForEventName(eventName);
            UIUtilities.FillImage(mRightBannerImage, bannerUri, null, "gen_texture/");
            
            // Hides every slot in both layouts first, so icons left over from a different recipe
            // count do not stay visible.
            for (int i = 0; i < mEvenItemList.Count; i++)
            {
                mEvenItemList[i].gameObject.SetActive(false);
            }

            for(int i = 0; i < mOddItemList.Count; i++)
            {
                mOddItemList[i].gameObject.SetActive(false);
            }

            List<int> recipeIdList = new List<int>();
            recipeIdList = SCCateringOrderManager.Instance.GetNxtEventRecipeListForTruck(mTruckId);

            int count = recipeIdList.Count;
            // An odd recipe count fills the odd layout and an even count fills the even layout.
            // For example, 3 recipes fill slots 0 to 2 of mOddItemList.
            List<Image> containerList = mOddItemList;
	        if(count % 2 == 0 )
	        {
                containerList = mEvenItemList;
	        }

            for (int i = 0; i < recipeIdList.Count; i++)
            {
                SCGameEntity gameEntity = null;
                int recipeId = recipeIdList[i];
                // A recipe id of 0, or an id with no entity, leaves slot i hidden. Slots keep
                // their index, so the later recipes do not shift into that gap.
                if (recipeId != 0)
                {
                    gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeId);
                }

                if (gameEntity != null)
                {
                    Image imageView = containerList[i];
                    if (imageView != null)
                    {
                        imageView.gameObject.SetActive(true);
                        LoadEntityImageToElement(gameEntity, imageView);
                    }
                }
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Entry point for the speed-up button. When the player's double-tap setting is on and they
        /// can afford the cost, the first tap only shows a confirm hint and the second tap calls
        /// SpeedUpBreak. Otherwise it calls SpeedUpBreak at once, which opens the store if cash is
        /// short.
        /// </summary>
        public void OnSpeedUpBreak()
        {
            int duration = SCGameVariablesConfigManager.Instance().GetCateringVanCoolDownDuration();
            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
            // Vehicle entity per truck: 10107 for truck 0, 10113 for truck 1 and 10114 for truck
            // 2. SpeedUpBreak and CateringOrderCompletionDialog.CloseDialog use the same mapping.
            int entityId = 10107;
            if (mTruckId == 1)
            {
                entityId = 10113;
            }
            else if (mTruckId == 2)
            {
                entityId = 10114;
            }

            List<SCGameObject> gameObjectsList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entityId);
            // Nothing happens if no vehicle of that entity is placed.
            if (gameObjectsList.Count == 0)
            {
                return;
            }
            else
            {
                double restStartTime = 0.0;
                restStartTime = SCCateringOrderManager.Instance.GetRestStartTimeForTruckId(mTruckId);
                if (restStartTime > 0)
                {
                    // Unlike Update, this keeps fractional seconds. The cost stays 0 when the rest
                    // has already run out.
                    double timeDiff = duration - (currentTime - restStartTime);
                    uint speedUpCost = 0;
                    if (timeDiff > 0)
                    {
                        speedUpCost = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)timeDiff, SCTimeLinearType.eSCPurposeTerrainConstruction);
                    }

                    bool doubleTap = PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer();
                    if (doubleTap && (SCUserDetailsManager.Instance.GetCashCount() >= speedUpCost))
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
                            AnimationManager.Instance().LoadGuideAnimationForElement(mSpeedupButton.gameObject, "guide/button_resize_anim");
                        }
                    }
                    else
                    {
                        SpeedUpBreak();
                    }
                }

            }
        }

        /// <summary>
        /// Spends the speed-up cost and ends the rest. It repeats the vehicle and cost checks from
        /// OnSpeedUpBreak, so it behaves the same when the confirmation step is skipped.
        /// </summary>
        public void SpeedUpBreak()
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            int duration = SCGameVariablesConfigManager.Instance().GetCateringVanCoolDownDuration();
            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
            int entityId = 10107;
            if (mTruckId == 1)
            {
                entityId = 10113;
            }
            else if (mTruckId == 2)
            {
                entityId = 10114;
            }

            List<SCGameObject> gameObjectsList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entityId);
            if (gameObjectsList.Count == 0)
            {
                return;
            }
            else
            {
                double restStartTime = 0.0;
                restStartTime = SCCateringOrderManager.Instance.GetRestStartTimeForTruckId(mTruckId);
                if (restStartTime > 0)
                {
                    double timeDiff = duration - (currentTime - restStartTime);
                    uint speedUpCost = 0;
                    if (timeDiff > 0)
                    {
                        speedUpCost = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)timeDiff, SCTimeLinearType.eSCPurposeTerrainConstruction);
                    }

                    uint cash = 0;
                    // Cash is cast to uint so it can be compared with the uint cost.
                    cash = (uint)SCUserDetailsManager.Instance.GetCashCount();

                    if (cash >= speedUpCost)
                    {
                        SCUserDetailsManager.Instance.SpendCash((int)speedUpCost);
                        // Passes one second less than the remaining time. For example, 120.5
                        // seconds left passes 119.5.
                        SCCateringOrderManager.Instance.ReduceRestStartTimeForTruckId(mTruckId, timeDiff - 1);
                        base.CloseDialog();
                    }
                    else
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        // When cash is short, this opens the in-app store on cash and the dialog
                        // stays open.
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
                    }
                }

            }
        }

        #endregion
    }
}
