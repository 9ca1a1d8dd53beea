/*
 * Shows the dialog that follows a rewarded video ad, picks the reward to preview, and grants that
 * reward when the dialog closes. SetupScene chooses the reward from the ad placement and the
 * per-day view counters, calling GetRandomReward, which relies on GetRewardType and
 * GetIngredientOrCoinReward, and stores the choice in the mRandomRwd fields. OnOkButtonTapped and
 * CloseDialog both run CreditRewardForWatchingVideoAd. That method raises the counters and hands
 * the stored choice to GiftRandomReward or grants a fixed cash reward. GiftRandomReward records
 * each grant, so later GetRewardType calls favour the categories used least.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using StarChef;
using UnityEngine.Events;

namespace StarChef {
    public class VideoAdEndDialog: DialogScene {
        public Text mVidAdBeginHeader;
        public Text mVidAdBeginDesc;
        public Text mVidAdPlayText;
        public Text mVidAdBeginCash;
        public Image mGiftIcon;
        public GameObject mGlowAnimation;
        public GameObject mMysteryGift;
        public GameObject mCloseButton;
        public Button mOkButton;
        /// <summary>
        /// Ad network of the view, compared with SCVideoAdManager.VideoAdType values when
        /// crediting; it is 0 after Awake and must be set through SetVideoAdType before closing.
        /// </summary>
        int mVideoAdType;
        /// <summary>
        /// Chosen reward as a SCUserDetailsManager.VideoAdReward value; -1 means none was chosen,
        /// which SetupScene draws as the cash icon.
        /// </summary>
        int mRandomRwdType;
        /// <summary>
        /// Amount of the chosen reward, shown as "+count" and passed to the collect dialog and the
        /// events.
        /// </summary>
        int mRandomRwdCount;
        /// <summary>
        /// Entity or chef hat id for rewards tied to one item; GiftRandomReward treats any value
        /// above 0 as an item to grant when the type is not coins, goodies or chef hats.
        /// </summary>
        int mRandomRwdItemId;

        public override void Awake ()
        {
            base.Awake ();
            mVideoAdType = 0;
            // This -1 is what lets SetupScene's cash branch fall through to the cash icon.
            mRandomRwdType = -1;
            mRandomRwdCount = 0;
            mRandomRwdItemId = 0;
        }
        void Start () {
            // Tapping OK grants the reward and closes the dialog through OnOkButtonTapped.
            mOkButton.onClick.AddListener (()=>OnOkButtonTapped ());
        }

        /// <summary>
        /// With a type other than SuperSonic, AdMob or Facebook, CreditRewardForWatchingVideoAd
        /// grants nothing and moves no counter.
        /// </summary>
        public void SetVideoAdType (int inType) {
            mVideoAdType = inType;
        }

        int GetVideoAdType () {
            return mVideoAdType;
        }

        public override void SetupScene () {
            base.SetupScene ();
            string iconPath = string.Empty;
            SCTextConfigManager.Instance ().ApplyTextToTextComponent (mVidAdBeginDesc, "vid_ad_end_dec");
            SCTextConfigManager.Instance ().ApplyTextToTextComponent (mVidAdPlayText, "vid_ad_end_ply");
            SCTextConfigManager.Instance ().ApplyTextToTextComponent (mVidAdBeginCash, "vid_ad_end_csh", true);
            int rewardCount = 0;
            mMysteryGift.SetActive (false);
            mGiftIcon.gameObject.SetActive(true);
            mGiftIcon.gameObject.RemoveAllChilds();
            // A store placement always previews goodies with the count configured for the current
            // level and skips the random pick.
            if (SCUserDetailsManager.Instance.GetVideoAdPlacement() == (int)VideoAdPlacement.eVideoAd_Store)
            {
                mRandomRwdType = (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Goodie;
                // The count goes into both the local and the field, so the later store grant uses
                // the amount shown.
                rewardCount = mRandomRwdCount = SCVideoRewardConfigManager.Instance().GetStoreGoodyRwdCntForLvl((int)SCUserDetailsManager.Instance.GetCurrentLevelNumber());
            }
            else if(SCUserDetailsManager.Instance.GetSuperSonicAdCountPerDay () + SCUserDetailsManager.Instance.GetAdMobRewardedVideoAdCountPerDay() == 0)
            {
                iconPath = "assets/images/ui_graphics/gameplay_scene/cash_pack_0003.png";
                rewardCount = ((int)SCFestiveRewardConfigManager.Instance.GetVideoRewardCashCount()); 
            }
            else
            {
                // Otherwise a random reward is chosen now, so the later credit grants exactly what
                // the dialog shows.
                GetRandomReward();
                rewardCount = mRandomRwdCount;
            }
            
            // The icon follows the chosen type; chef hat and recipe-type rewards look up their
            // item through mRandomRwdItemId.
            if (mRandomRwdType == -1) {
                UIUtilities.FillImage (mGiftIcon, iconPath, null, "gen_texture/");
            } else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Coins) {
                iconPath = "assets/images/ui_graphics/gameplay_scene/coin_pack_0003.png";
                UIUtilities.FillImage (mGiftIcon, iconPath, null, "gen_texture/");
            } else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Goodie) {
                iconPath = "assets/images/ui_graphics/gameplay_scene/goodies_pack_0003.png";
                UIUtilities.FillImage (mGiftIcon, iconPath, null, "gen_texture/");
            }
            else if(mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Chefhats){
                // A null chef hat info still calls FillImage, with iconPath unchanged.
                SCChefHatsInfo inInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId( mRandomRwdItemId);
                if (inInfo != null) {
                    iconPath = inInfo.GetIconPath ();
                }
                UIUtilities.FillImage (mGiftIcon, iconPath, null, "gen_texture/");
            } else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_IngredntRp) {
                // Recipes, farm items and ingredients each fill the icon for their entity type; a
                // missing entity or any other type leaves the cleared icon empty.
                SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)mRandomRwdItemId);
                if(entity != null){
                    if (entity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
                        SCGameObjectManager.Instance.FillItemForElement (mGiftIcon, SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)entity.GetEntityID (), true,null, "gen_texture/");
                    }else if (entity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeFarmItems || entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients ) {
                        SCGameObjectManager.Instance.FillItemForElement (mGiftIcon, entity.GetEntityType (), (int)entity.GetEntityID (), true,null, "gen_texture/");
                    }
                }
            }

            // The manager's count is compared with the stored per-day counters. When the stored
            // sum is exactly one less, for example 2 against 3, the second end description
            // replaces the configured one.
            int totalWatchedVideoAds = SCVideoAdManager.Instance.GetSuperSonicAdCountPerday() + SCVideoAdManager.Instance.GetAdMobRewardedVideoAdCountPerDay();
            if (SCUserDetailsManager.Instance.GetSuperSonicAdCountPerDay() + SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay() + SCUserDetailsManager.Instance.GetAdMobRewardedVideoAdCountPerDay() == (totalWatchedVideoAds-1)) {
                mVidAdBeginDesc.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("VID_AD_END_DESC_2", string.Empty);
            }

            // A count of 50, for example, shows "+50".
            mVidAdBeginCash.text = "+" + rewardCount.ToString();

            // The close button is hidden here, which leaves the OK button for closing.
            mCloseButton.SetActive(false);
        }

        /// <summary>
        /// Calls base.CloseDialog rather than this class's override, so the reward is credited once
        /// per tap and not twice.
        /// </summary>
        public void OnOkButtonTapped () {
            CreditRewardForWatchingVideoAd ();
            SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain ();
            base.CloseDialog();
        }
        /// <summary>
        /// Every close through this override credits the reward, so closing without OK still grants
        /// it.
        /// </summary>
        public override void CloseDialog()
        {
            CreditRewardForWatchingVideoAd ();
            SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain ();
            base.CloseDialog ();
        }

        /// <summary>
        /// The config call runs first and the localized string assigned after it is the header text
        /// that stays; success picks the end header and failure the fail header.
        /// </summary>
        public void SetTextForVideoAdHeader (bool success) {
            if (success) {
                SCTextConfigManager.Instance ().ApplyTextToTextComponent (mVidAdBeginHeader, "vid_ad_end_hdr");
                mVidAdBeginHeader.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("VID_AD_END_HDR", string.Empty);
            } else {
                SCTextConfigManager.Instance ().ApplyTextToTextComponent (mVidAdBeginHeader, "vid_ad_fail_hdr");
                mVidAdBeginHeader.text = CLocalizationManager.Instance ().GetLocalizedStringForKey ("VID_AD_FAIL_HDR", string.Empty);
            }
        }

        /// <summary>
        /// Raises the per-day counter before reading it. The first non-store view of the day
        /// (SuperSonic or AdMob) therefore reads 1 and gets the fixed cash collectible instead of
        /// the random reward.
        /// </summary>
        public void CreditRewardForWatchingVideoAd () {
            if (mVideoAdType == (int)SCVideoAdManager.VideoAdType.eVideoAdType_SuperSonic || mVideoAdType == (int)SCVideoAdManager.VideoAdType.eVideoAdType_AdMob) {
                
                // SuperSonic views count separately for store and non-store placements; only the
                // non-store counter feeds the first-view test below.
                if(mVideoAdType == (int)SCVideoAdManager.VideoAdType.eVideoAdType_SuperSonic){
                    if(SCUserDetailsManager.Instance.GetVideoAdPlacement() == (int)VideoAdPlacement.eVideoAd_Store){
                        SCUserDetailsManager.Instance.SetSuperSonicStoreAdCountPerDay(SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay() + 1);
                    }else{
                        SCUserDetailsManager.Instance.SetSuperSonicAdCountPerDay(SCUserDetailsManager.Instance.GetSuperSonicAdCountPerDay () + 1);
                    }
                }
                // AdMob views have their own counter, which also feeds the first-view test.
                if(mVideoAdType == (int)SCVideoAdManager.VideoAdType.eVideoAdType_AdMob){
                    SCUserDetailsManager.Instance.SetAdMobRewardedVideoAdCountPerDay(SCUserDetailsManager.Instance.GetAdMobRewardedVideoAdCountPerDay() + 1);
                }

                // Store views always grant the reward chosen in SetupScene, which for the store is
                // goodies for the level.
                if (SCUserDetailsManager.Instance.GetVideoAdPlacement()==(int)VideoAdPlacement.eVideoAd_Store){
                    SCEventManager.Instance.SendVideoViewCountEvent((int)SCEventConstants.VIDEO_TYPE.SEG_SUPERSONIC_STORE_TYPE,SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay());
                    GiftRandomReward();
                    SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().CheckAndShowIngredientSceneVideoAd ();
                }else{
                    if(SCUserDetailsManager.Instance.GetSuperSonicAdCountPerDay() + SCUserDetailsManager.Instance.GetAdMobRewardedVideoAdCountPerDay()==1){
                        int cashCount = (int)SCFestiveRewardConfigManager.Instance.GetVideoRewardCashCount();
                        SCUserInterfaceScene sceneScript = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
                        // The cash dialog appears only if a video-ad collectible exists, and it
                        // uses the first one; the cash event is sent either way.
                        List<SCGameEntity> gameEntityList =SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (int)SCCollectibleEntityManager.CollectibleCategories.eCC_VideoAd);
                        if(gameEntityList.Count > 0){
                            SCGameEntity gameEntity = gameEntityList[0];
                            if(gameEntity != null){
                                sceneScript.ShowVideoAdRewardCollectDialog(gameEntity.GetEntityID(), cashCount);
                            }
                        }
                        SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent((int)SCEventConstants.VIDEO_AD_TYPE.SEG_CASH_TYPE,cashCount);
                    }else{
                        // Later views grant the random reward picked in SetupScene.
                        GiftRandomReward();
                    }
                    // The view-count event carries the SuperSonic non-store counter for both
                    // SuperSonic and AdMob views.
                    SCEventManager.Instance.SendVideoViewCountEvent((int)SCEventConstants.VIDEO_TYPE.SEG_SUPERSONIC_TYPE,SCUserDetailsManager.Instance.GetSuperSonicAdCountPerDay());
                }
                
            } else if (mVideoAdType == (int)SCVideoAdManager.VideoAdType.eVideoAdType_Facebook) {
                GiftRandomReward();
                SCUserDetailsManager.Instance.SetFBRewardedVideoAdCountPerDay(SCUserDetailsManager.Instance.GetFBRewardedVideoAdCountPerDay() + 1);
                SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().CheckAndShowIngredientSceneVideoAd ();
            }
        }

        /// <summary>
        /// Fills the mRandomRwd fields with a type, a count and, where needed, an item id; later
        /// branches may replace the type with ingredients or coins when the first choice cannot be
        /// given.
        /// </summary>
        public void GetRandomReward () {
            // The level config is read here but used only by the chef hat branch.
            SCVideoAdInfo inVidInfo = SCFestiveRewardConfigManager.Instance.GetVideoAdInfoForLevel ((int)SCUserDetailsManager.Instance.GetCurrentLevelNumber());
            mRandomRwdType = GetRewardType();
            // A -1 from GetRewardType is replaced by a uniform draw: Range(0, 4) yields 0 to 3, so
            // the type becomes 2 to 5.
            if (mRandomRwdType == -1) {
                mRandomRwdType = UnityEngine.Random.Range(0, 4) + 2;
            }
            
            // The coin and goodie counts come straight from the festive reward config.
            if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Coins) {
                mRandomRwdCount = (int)SCFestiveRewardConfigManager.Instance.GetVideoRewardCoinsCount ();
            } else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Goodie) {
                mRandomRwdCount = (int)SCFestiveRewardConfigManager.Instance.GetVideoRewardGoodiesCount ();
            } else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Chefhats) {
                // When the probability info yields no chef hat item, the reward falls back to the
                // configured coin count.
                SCRewardProbabilityInfo probInfo = SCChefHatsConfigManager.Instance.GetChefHatsRewardProbabilityInfoWithId( inVidInfo.mChefHatsRewardProbabilityId);
                SCRewardItemInfo rwdItem = SCUserDetailsManager.Instance.GetChefHatsRewardItemInfo (probInfo); 
                if (rwdItem != null) {
                    mRandomRwdItemId = rwdItem.GetId();
                    mRandomRwdCount = rwdItem.GetAmount ();
                } else {
                    mRandomRwdType = (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Coins;
                    mRandomRwdCount = (int)SCFestiveRewardConfigManager.Instance.GetVideoRewardCoinsCount ();
                }
            } else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_IngredntRp) {

                // The item is drawn uniformly from the login bonus reward list; with an empty list
                // mRandomRwdItemId keeps its previous value, 0 after Awake.
                List<int> collectedBonusRewardList = SCLoginBonusManager.Instance.GetBonusRewardList();
                int numBonusRewardsCollected = collectedBonusRewardList.Count;
                if(numBonusRewardsCollected > 0){
                    int i =  UnityEngine.Random.Range(0, numBonusRewardsCollected);
                    mRandomRwdItemId = collectedBonusRewardList[i];
                }

                // With no positive id, the type stays recipe-related and the count keeps its
                // earlier value.
                if(mRandomRwdItemId > 0){
                    // rewardFits is true when one more still fits. With 9 held and a cap of
                    // 10, 10 <= 10, so the recipe or farm item is kept. Otherwise, and for any
                    // other entity type, the reward becomes ingredients or coins.
                    bool rewardFits = false; 
                    // The drawn entity's type decides which capacity limit is checked.
                    SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)mRandomRwdItemId);
                    SCGameEntityTypes type = entity.GetEntityType();
                    if (type == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
                        int availCount = SCGameStateManager.Instance.GetAvailableRecipeCount();
                        int maxAvailCount = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();
                        mRandomRwdCount = 1;
                        int totalCount = availCount+mRandomRwdCount;
                        rewardFits = totalCount <= maxAvailCount;
                    }else if (type == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
                        int availCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
                        int maxAvailCount = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
                        mRandomRwdCount = 1;
                        int totalCount = availCount+mRandomRwdCount;
                        rewardFits = totalCount <= maxAvailCount;
                    }
                    if(!rewardFits){
                        GetIngredientOrCoinReward();
                    }
                }
            } else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Ingredients) {
                // The ingredient type and any other value, such as the 0 that GetRewardType
                // returns when nothing qualifies, go through the ingredient-or-coin fallback.
                GetIngredientOrCoinReward();
            } else {
                GetIngredientOrCoinReward();
            }
        }

        /// <summary>
        /// Gives refrigerator ingredients when they fit, otherwise coins. Here rewardFits means
        /// the reward fits: 95 held plus 3 rewarded against a cap of 100 gives 98 &lt;= 100, so
        /// ingredients are given.
        /// </summary>
        void GetIngredientOrCoinReward () {

            // Starts false, so the block below always runs.
            bool rewardFits = false; 
            
            if (!rewardFits) {
                int availCount = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredientsCount();
                int maxAvailCount = SCGameStateManager.Instance.GetMaxRefrigeratorIngredientsCount();
                mRandomRwdCount = GetIngredientRewardCount ();
                int totalCount = availCount+mRandomRwdCount;
                rewardFits = totalCount <= maxAvailCount;
                if (rewardFits) {
                    int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                    List<SCGameEntity> availableIngrList = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel (SCGameEntityTypes.eSCGameEntityTypeIngredients, userLevel);
                    if (availableIngrList.Count > 0) {
                        // Any ingredient unlocked at or below the player's level is equally
                        // likely.
                        int rndm = UnityEngine.Random.Range (0, availableIngrList.Count);
                        mRandomRwdItemId = (int)availableIngrList [rndm].GetEntityID ();
                    } else {
                        // Fallback id used when no ingredient is unlocked for the level.
                        mRandomRwdItemId = 5014;
                    }
                }
            }
                
            
            // The type is set to ingredients first and overwritten with coins only when they do
            // not fit; with coins, mRandomRwdItemId is left as it was.
            mRandomRwdType = (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Ingredients;

            if (!rewardFits) {
                mRandomRwdType = (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Coins;
                mRandomRwdCount = (int)SCFestiveRewardConfigManager.Instance.GetVideoRewardCoinsCount ();
            }
        }

        /// <summary>
        /// Picks a reward category by how much of each category's daily segment limit the player
        /// has used, favouring the least-used ones; returns 0 when nothing qualifies.
        /// </summary>
        int GetRewardType(){
            int type = 0;
            List<int> tempList = new List<int>();
            int segmentGroupId =    SCGameConfigManager.Instance ().GetInAppSegGroupId();

            SCVideoAdItemRewardInfo videoAdItemRewardInfo = SCUserDetailsManager.Instance.GetVideoAdItemRewardInfo();
            // Thresholds of 25, 50, 75 and 100 percent are tried in order, and the loop stops at
            // the first one that any category is under. For example, coins at 10 of 100 (10%) and
            // goodies at 40 of 100 (40%) give only coins at 25; with coins at 30%, both would
            // first qualify at 50.
            for (int i = 25; i <= 100;i+= 25) {
                 // Coins 
                int  totalVideoCoins  = videoAdItemRewardInfo.GetCoins();
                int maxCoinsForDay =  SCVideoRewardConfigManager.Instance().GetCoinsMaxLimitForSegment(segmentGroupId);
                int usedPercentage = 0;
                if(maxCoinsForDay > 0){
                    // Computed in double and truncated, so 33 of 200 gives 16.5, stored as 16. A
                    // limit of 0 or less keeps the category out entirely.
                    usedPercentage = (int)((totalVideoCoins*100.0d)/maxCoinsForDay);
                    if(usedPercentage < i){
                        tempList.Add((int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Coins);
                    }
                }
                //Goodies
                int totalVideoGoodies = videoAdItemRewardInfo.GetGoodies();
                int maxGoodies = SCVideoRewardConfigManager.Instance().GetGoodiesMaxLimitForSegment(segmentGroupId);
                if(maxGoodies > 0){
                    usedPercentage = (int)((totalVideoGoodies*100.0d)/maxGoodies);
                    if(usedPercentage < i){
                        tempList.Add((int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Goodie);
                    }
                }
                //Chefhat
                int totalVideoChefhats = videoAdItemRewardInfo.GetChefhats();
                int maxChefHats = SCVideoRewardConfigManager.Instance().GetChefHatMaxLimitForSegment(segmentGroupId);
                if(maxChefHats > 0){
                    usedPercentage = (int)((totalVideoChefhats*100.0d)/maxChefHats);
                    int chefHatLvl = SCGameVariablesConfigManager.Instance ().GetChefHatsLevel ();
                    int playerLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                    // Chef hats also need the player at or above the chef hat level, and more time
                    // since the last chef hat credit than the segment frequency.
                    if(usedPercentage < i && playerLevel >= chefHatLvl){
                        double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                        double chefCTime = videoAdItemRewardInfo.GetChefhatCredTime();
                        int chefHatFreq =  SCVideoRewardConfigManager.Instance().GetChefHatFreqForSegment(segmentGroupId);
                        if ((currentTime - chefCTime) > chefHatFreq) { 
                            tempList.Add((int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Chefhats);
                        } 
                    }
                }
                //Recipe
                int totalVideoRecipeTime = videoAdItemRewardInfo.GetRecipeTime();
                int maxRecipeTime = SCVideoRewardConfigManager.Instance().GetRecipeMaxLimitForSegment(segmentGroupId);
                if(maxRecipeTime > 0){
                    usedPercentage = (int)((totalVideoRecipeTime*100.0d)/maxRecipeTime);
                    if(usedPercentage < i){
                        tempList.Add((int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_IngredntRp);
                    }
                }
                //Ingredients
                int totalVideoIngredients = videoAdItemRewardInfo.GetIngredientsCount();
                int maxIngredientCnt = SCVideoRewardConfigManager.Instance().GetIngredientMaxLimitForSegment(segmentGroupId);
                if(maxIngredientCnt > 0){
                    usedPercentage = (int)((totalVideoIngredients*100.0d)/maxIngredientCnt);
                    if(usedPercentage < i){
                        tempList.Add((int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Ingredients);
                    }
                }

                // Each category is added at most once per pass, so the list holds only the
                // categories under the first threshold that any of them met.
                if(tempList.Count > 0){
                    break;
                }
            }


            // Every listed category is equally likely; if all are at 100% or more, the list is
            // empty and 0 is returned.
            if(tempList.Count > 0){
                type = tempList[UnityEngine.Random.Range(0, tempList.Count)];
            }

            // The chef hat credit time is stamped when chef hats are chosen, before they are
            // granted, which starts the frequency wait for the next pick.
            if(type == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Chefhats){
                videoAdItemRewardInfo.SetChefhatCredTime(SCGameTimeManager.Instance().GetCurrentTime());
            }

            return type;
        }

        /// <summary>
        /// Grants the reward stored in the mRandomRwd fields, shows the collect dialog, and records
        /// the amount in the video-ad reward totals that GetRewardType reads back.
        /// </summary>
        public void GiftRandomReward () {
            SCUserInterfaceScene sceneScript = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
            SCVideoAdItemRewardInfo videoAdItemRewardInfo = SCUserDetailsManager.Instance.GetVideoAdItemRewardInfo();

            if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Coins) {
                SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent((int)SCEventConstants.VIDEO_AD_TYPE.SEG_COINS_TYPE,mRandomRwdCount);

                // The coin dialog uses the first collectible in the video-ad coins category and is
                // skipped if there is none; the coins are recorded in either case.
                List<SCGameEntity> gameEntityList =SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (int)SCCollectibleEntityManager.CollectibleCategories.eCC_VideoAdCoins);
                if(gameEntityList.Count > 0){
                    SCGameEntity gameEntity = gameEntityList[0];
                    if(gameEntity != null){
                        sceneScript.ShowVideoAdRewardCollectDialog(gameEntity.GetEntityID(), mRandomRwdCount);
                    }
                }

                videoAdItemRewardInfo.AddCoins(mRandomRwdCount);
            } else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Goodie) {

                // Goodies follow the same pattern with their own collectible category and total.
                List<SCGameEntity> gameEntityList =SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (int)SCCollectibleEntityManager.CollectibleCategories.eCC_VideoAdGoodies);
                if(gameEntityList.Count > 0){
                    SCGameEntity gameEntity = gameEntityList[0];
                    if(gameEntity != null){
                        sceneScript.ShowVideoAdRewardCollectDialog(gameEntity.GetEntityID(), mRandomRwdCount);
                    }
                }
            
                SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent((int)SCEventConstants.VIDEO_AD_TYPE.SEG_GOODIES_TYPE,mRandomRwdCount);
                videoAdItemRewardInfo.AddGoodies(mRandomRwdCount);
            }else if (mRandomRwdType == (int)SCUserDetailsManager.VideoAdReward.eVideoAdRwd_Chefhats) {
                // The dialog and events need both the chef hat info and its collectible entity;
                // the chef hat amount is recorded even when either is missing.
                SCChefHatsInfo inInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId (mRandomRwdItemId);
                if (inInfo != null) {
                    SCGameEntity chefHatColtEntity = SCGameEntityManager.Instance.GetGameEntity ((uint)inInfo.GetCollectibleEntityId ());
                    if (chefHatColtEntity != null) {
                        sceneScript.ShowVideoAdRewardCollectDialog(chefHatColtEntity.GetEntityID (),mRandomRwdCount);
                        SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent((int)SCEventConstants.VIDEO_AD_TYPE.SEG_CHEFHAT_TYPE,mRandomRwdCount);
                        SCEventManager.Instance.SendChefHatSourceEvent((int)SCEventConstants.CHEF_HAT_SOURCE.VIDEO_AD,mRandomRwdCount,(int)SCEventConstants.CURRENCY.COINS);  
                    }
                }
                videoAdItemRewardInfo.AddChefhats (mRandomRwdCount);
            }else if (mRandomRwdItemId > 0) {

                SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)mRandomRwdItemId);
                SCGameEntityTypes type = entity.GetEntityType();

                if(type == SCGameEntityTypes.eSCGameEntityTypeRecipe){
                    SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent((int)SCEventConstants.VIDEO_AD_TYPE.SEG_RECIPE_TYPE,mRandomRwdCount);
                    // Recipes add their total build time to the recipe-time total, and farm items
                    // add their own build time to the same total, so both count against the recipe
                    // limit in GetRewardType.
                    int buildTime = SCGameEntityManager.Instance.GetTotalBuildTime(mRandomRwdItemId);
                    videoAdItemRewardInfo.AddRecipeTime(buildTime);
                }else if(type == SCGameEntityTypes.eSCGameEntityTypeFarmItems){
                    SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent((int)SCEventConstants.VIDEO_AD_TYPE.SEG_FARM_ITEMS_TYPE,mRandomRwdCount);
                    videoAdItemRewardInfo.AddRecipeTime(entity.GetBuildTime()); 
                }else if(type == SCGameEntityTypes.eSCGameEntityTypeIngredients){
                    SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent((int)SCEventConstants.VIDEO_AD_TYPE.SEG_INGREDIENT_TYPE,mRandomRwdCount);
                    // Ingredients add their count to the ingredient total, which GetRewardType
                    // compares against its segment limit.
                    videoAdItemRewardInfo.AddIngredientsCount(mRandomRwdCount); 
                }

                // The collect dialog and the view event are sent for every entity here, and the
                // event always uses the recipe type whatever the entity type is.
                sceneScript.ShowVideoAdRewardCollectDialog(entity.GetEntityID(), mRandomRwdCount);
                SCEventManager.Instance.SendVideoAdsViewEvent((int)SCEventConstants.VIDEO_AD_TYPE.SEG_RECIPE_TYPE,mRandomRwdCount,SCUserDetailsManager.Instance.GetSuperSonicAdCountPerDay () + SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay());
                
            }
        }

        /// <summary>
        /// Returns how many ingredients to give: 1, unless the social gift config supplies a
        /// community chest range.
        /// </summary>
        int GetIngredientRewardCount () {
            int retVal = 1;
            int userLvl = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();

            List<SCSocialGiftInfo> randomGiftInfos = SCSocialConfigManager.Instance.GetRandomGiftInfos();
            SCSocialGiftInfo inGiftInfo = null;
            for (int i = 0; i < randomGiftInfos.Count; i++) {
                // Takes the first gift info whose max level covers the player, or the last one
                // when none does; an empty list keeps the default of 1.
                if(userLvl <= randomGiftInfos[i].GetMaxLevel() || i== randomGiftInfos.Count-1) {
                    inGiftInfo = randomGiftInfos[i];
                    break;
                }
            }
            if (inGiftInfo != null) {
                List<SCSocialGiftItemInfo> giftItems = inGiftInfo.GetGiftItems ();
                foreach (SCSocialGiftItemInfo sgItemInfo in giftItems) {
                    if (sgItemInfo.GetGiftType () == (int)SCSocialConfigManager.GiftSourceConstants.eGift_CommunityChest) {
                        // Draws uniformly between the min and max amounts inclusive: with min 2
                        // and max 4, Range(0, 3) gives 0 to 2, and adding 2 gives 2 to 4.
                        retVal = sgItemInfo.GetMinAmount () + UnityEngine.Random.Range (0, (sgItemInfo.GetMaxAmount () - sgItemInfo.GetMinAmount () + 1));
                        break;
                    }
                }
            }
            return retVal;
        }
    }
}
