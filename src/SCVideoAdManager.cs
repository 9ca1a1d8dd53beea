/*
 * Decides whether a rewarded video can be offered and from which network. SuperSonic is tried
 * first, then AdMob, each held to a daily cap that is higher or lower for payers. Every
 * eligibility check first runs CheckAndResetVideoAdsInfos, which zeroes all per-day counters once
 * the day changes. Audience Network rewarded videos are handled separately, by placement id, and
 * are unloaded and reloaded around errors and closes. CheckAndShowVideoAdTVInTerrain ties this
 * together: it requests videos, then spawns or removes the in-world TV object depending on whether
 * a video can be shown.
 */
using UnityEngine;
using System.Collections.Generic;
using AudienceNetwork;
using Prime31;

namespace StarChef
{
    public class SCVideoAdManager
    {
        /// <summary>
        /// Audience Network rewarded videos by placement id. An entry lives from
        /// LoadFBRewardedVideoAd until an error or close unloads it, and while it exists the
        /// placement cannot be loaded again.
        /// </summary>
        private Dictionary<string, RewardedVideoAd> mFBRewardedVideoAds;
        
        /// <summary>
        /// Built by the static initializer; the constructor is private, so every caller goes
        /// through Instance.
        /// </summary>
        private static readonly SCVideoAdManager instance = new SCVideoAdManager();

        SCVideoAdManager()
        {
            mFBRewardedVideoAds = new Dictionary<string, RewardedVideoAd>();
        }

        ~SCVideoAdManager()
        {
            mFBRewardedVideoAds.Clear();
        }

        public static SCVideoAdManager Instance
        {
			get 
			{
				return instance;
			}
        }

        /// <summary>
        /// Users who have made any in-app purchase get the payer cap; everyone else gets the
        /// non-payer cap. The same rule applies to the next two methods.
        /// </summary>
        public int GetSuperSonicAdCountPerday()
        {
            if(SCUserDetailsManager.Instance.HasMadeInApp())
            {
                return SCGameVariablesConfigManager.Instance().GetSuperSonicAdCountPerDayForPayers();
            }

            return SCGameVariablesConfigManager.Instance().GetSuperSonicAdCountPerDayForNonPayers();
        }

        public int GetFBRewardedVideoAdCountPerDay()
        {
            if(SCUserDetailsManager.Instance.HasMadeInApp())
            {
                return SCGameVariablesConfigManager.Instance().GetFBRewardedVideoAdCountPerDayForPayers();
            }
            
            return SCGameVariablesConfigManager.Instance().GetFBRewardedVideoAdCountPerDayForNonPayers();
        }

        public int GetAdMobRewardedVideoAdCountPerDay()
        {
            if(SCUserDetailsManager.Instance.HasMadeInApp())
            {
                return SCGameVariablesConfigManager.Instance().GetAdMobRewardedVideoAdCountPerDayForPayers();
            }
            
            return SCGameVariablesConfigManager.Instance().GetAdMobRewardedVideoAdCountPerDayForNonPayers();
        }
        
        /// <summary>
        /// The stored SuperSonic time is the only timestamp compared, so it acts as the day marker
        /// for every network. When the day changes, it and the Tapjoy time are moved to now and
        /// every counter is zeroed.
        /// </summary>
        public void CheckAndResetVideoAdsInfos()
        {
            double aSuperSonicAdTime = SCUserDetailsManager.Instance.GetSuperSonicAdTime();
            double aCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();

            int aDayDifference = SCUtilities.GetDayDifference(aSuperSonicAdTime, aCurrentTime);
            // Any non-zero difference resets the counters, including a negative one from a clock
            // that moved backwards.
            if(aDayDifference != 0)
            {
                // Reset SuperSonic infos
                SCUserDetailsManager.Instance.SetSuperSonicAdTime(aCurrentTime);
                SCUserDetailsManager.Instance.SetSuperSonicAdCountPerDay(0);
                SCUserDetailsManager.Instance.SetSuperSonicStoreAdCountPerDay(0);

                // Reset FBRewardedVideoAd infos
                SCUserDetailsManager.Instance.SetFBRewardedVideoAdCountPerDay(0);
                
                // Reset AdMobRewardedVideo infos
                SCUserDetailsManager.Instance.SetAdMobRewardedVideoAdCountPerDay(0);
                
                // Reset TapJoy infos
                SCUserDetailsManager.Instance.SetTapjoyAddTime(aCurrentTime);
                SCUserDetailsManager.Instance.SetTapjoyUserViewedAdCountPerDay(0);

                // Reset ItemRewards infos
                SCVideoAdItemRewardInfo aVideoAdItemRewardInfo = SCUserDetailsManager.Instance.GetVideoAdItemRewardInfo();
                // The reward info may be missing; in that case only the counters above are reset.
                if(aVideoAdItemRewardInfo != null)
                {
                    aVideoAdItemRewardInfo.ResetVideoAdRewardInfo();
                }
            }
        }
        
        /// <summary>
        /// AdMob is only checked when SuperSonic cannot show. This is the same order that
        /// ShowVideoAdBeginDialog and ShowVideoAd use.
        /// </summary>
        public bool CanShowVideoAds()
        {
            bool aCanShowVideoAds = false;
            
            // Check SuperSonic Video
            if(CanShowSuperSonicVideoAd())
            {
                aCanShowVideoAds = true;
            }
            
            // Check AdMob  Video
            if(!aCanShowVideoAds && CanShowAdMobVideoAd())
            {
                aCanShowVideoAds = true;
            }

            return aCanShowVideoAds;
        }


        public void LoadVideoAds()
        {
            // AdMob Video
            if(CanLoadAdMobVideoAds() && !SCAdMobManager.Instance.IsRewardedVideoLoaded())
            {
                SCAdMobManager.Instance.LoadRewardedVideo();
            }
        }

        /// <summary>
        /// Same priority as ShowVideoAd, SuperSonic before AdMob, each within its daily cap.
        /// </summary>
        public void ShowVideoAdBeginDialog()
        {
            // When neither network can show, the user gets the unavailable alert instead of a
            // dialog.
            if (CanShowSuperSonicVideoAd())
            {
                // SuperSonic Video
                SCEventManager.Instance.SendSuperSonicVideoAdTVClickEvent();
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdBeginDialog();
            }
            else if (CanShowAdMobVideoAd())
            {
                // AdMob Video
                SCEventManager.Instance.SendAdMobVideoAdTVClickEvent();
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdBeginDialog();
            }
            else
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdUnAvailableAlert();
            }
        }

        public void ShowVideoAd()
        {
            // Does nothing when neither network can show. The view event is sent before playback
            // starts.
            if(CanShowSuperSonicVideoAd())
            {
                // SuperSonic Video
                SCEventManager.Instance.SendSuperSonicVideoAdViewsEvent();
                
                SCUserDetailsManager.Instance.SetVideoAdPlacement((int)SCVideoAdType.SCVideoAdTypeSuperSonic);
                ShowSuperSonicVideoAdsInTerrainTV();
            }
            else if(CanShowAdMobVideoAd())
            {
                // AdMob Video
                SCEventManager.Instance.SendAdMobVideoAdViewsEvent();
                    
                SCUserDetailsManager.Instance.SetVideoAdPlacement((int)SCVideoAdType.SCVideoAdTypeSuperSonic);
                SCAdMobManager.Instance.ShowRewardedVideo();
            }
        }
        
        /// <summary>
        /// Terrain and store views share one cap. For example, 2 terrain views plus 1 store view
        /// against a cap of 3 gives 3 &lt; 3, which is false, so no more SuperSonic videos are
        /// allowed today. The plugin's availability flag must also be true.
        /// </summary>
        public bool CanShowSuperSonicVideoAd()
        {
            bool aCanShowVideoAd = false;
            if( SCUserDetailsManager.Instance.CanShowVideoAds() &&
                SCGameVariablesConfigManager.Instance().ShouldShowSuperSonicVideoAds())
            {
                // Runs first, so counts from a previous day cannot block today's videos.
                CheckAndResetVideoAdsInfos();
                
                int aCurrentAdCountPerDay = SCUserDetailsManager.Instance.GetSuperSonicAdCountPerDay() + SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay();
                int aMaxAdCount = GetSuperSonicAdCountPerday();
                if(CSuperSonicManager.Instance().isSuperSonicVideoAvaialbityChanged() && aCurrentAdCountPerDay < aMaxAdCount)
                {
                    aCanShowVideoAd = true;
                }
            }

            return aCanShowVideoAd;
        }

        public void ShowSuperSonicVideoAdsInTerrainTV()
        {
            // Recorded after the show call, tagging the reward as coming from the terrain
            // placement.
            CSuperSonicManager.Instance().showSuperSonicVideoAd("DefaultRewardedVideo");
            SCUserDetailsManager.Instance.SetVideoAdPlacement((int)SCVideoAdType.SCVideoAdTypeSuperSonic);
        }

        public void ShowSuperSonicVideoAdsInStoreUI()
        {
            // The store placement is tagged separately, so its views count toward the store
            // counter.
            CSuperSonicManager.Instance().showSuperSonicVideoAd("Store_UI_Goodies");
            SCUserDetailsManager.Instance.SetVideoAdPlacement((int)SCVideoAdType.SCVideoAdTypeSuperSonicStore);
        }
        
        /// <summary>
        /// Checks only settings and the daily cap, not whether a video is loaded.
        /// CanShowFBRewardedVideoAd adds that check.
        /// </summary>
        public bool CanLoadFBRewardedVideoAds()
        {
            bool aCanLoadVideoAd = false;
            if(SCGameVariablesConfigManager.Instance().CanShowFBRewardedVideoAds() &&
               SCUserDetailsManager.Instance.CanShowVideoAds())
            {
                CheckAndResetVideoAdsInfos();
                
                int aCurrentAdCountPerDay = SCUserDetailsManager.Instance.GetFBRewardedVideoAdCountPerDay();
                int aMaxAdCount = GetFBRewardedVideoAdCountPerDay();
                if(aCurrentAdCountPerDay < aMaxAdCount)
                {
                    aCanLoadVideoAd = true;
                }
            }
            return aCanLoadVideoAd;
        }
        
        public bool CanShowFBRewardedVideoAd(string inPlacementId)
        {
            if(CanLoadFBRewardedVideoAds() && IsFBRewardedVideoAdLoaded(inPlacementId))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Only one ad per placement is allowed. Its callbacks capture the placement id and route
        /// to the FB handler methods below.
        /// </summary>
        public void LoadFBRewardedVideoAd(string inPlacementId)
        {
            if(!string.IsNullOrEmpty(inPlacementId) && !mFBRewardedVideoAds.ContainsKey(inPlacementId))
            {
                RewardedVideoAd aRewardedVideoAd = new RewardedVideoAd(inPlacementId);
                
                // Registration needs a current scene carrying SCMainScene. Without one, the ad
                // still loads without being registered.
                if (!ReferenceEquals(Neuron.CSceneManager.Instance().CurrentScene(), null))
                {
                    SCMainScene aMainScene = Neuron.CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>();
                    if (!ReferenceEquals(aMainScene, null))
                    {
                        aRewardedVideoAd.Register(aMainScene.gameObject);
                    }
                }

                aRewardedVideoAd.RewardedVideoAdDidFailWithError = (string error) => {
                    FBRewardedVideoAdDidFailWithError(inPlacementId);
                };

                aRewardedVideoAd.RewardedVideoAdDidClose = () => {
                    FBRewardedVideoAdDidClose(inPlacementId);
                };

                aRewardedVideoAd.RewardedVideoAdComplete = () => {
                    FBRewardedVideoAdComplete(inPlacementId);
                };

                aRewardedVideoAd.LoadAd();
                mFBRewardedVideoAds.Add(inPlacementId, aRewardedVideoAd);
            }
        }

        /// <summary>
        /// Disposing and untracking the ad lets LoadFBRewardedVideoAd create a new one for this
        /// placement.
        /// </summary>
        public void UnloadFBRewardedVideoAd(string inPlacementId)
        {
            if (!string.IsNullOrEmpty(inPlacementId) && mFBRewardedVideoAds.ContainsKey(inPlacementId))
            {
                mFBRewardedVideoAds[inPlacementId].Dispose();
                mFBRewardedVideoAds.Remove(inPlacementId);
            }
        }
        
        /// <summary>
        /// IsValid serves as the loaded test. Unknown or empty placements return false.
        /// </summary>
        public bool IsFBRewardedVideoAdLoaded(string inPlacementId)
        {
            if(!string.IsNullOrEmpty(inPlacementId) && mFBRewardedVideoAds.ContainsKey(inPlacementId))
            {
                return mFBRewardedVideoAds[inPlacementId].IsValid();
            }

            return false;
        }
        
        /// <summary>
        /// The back-switch flag is set only when an ad was actually shown. Close and complete clear
        /// it again.
        /// </summary>
        public void ShowFBRewardedVideo(string inPlacementId)
        {
            if(IsFBRewardedVideoAdLoaded(inPlacementId))
            {
                mFBRewardedVideoAds[inPlacementId].Show();

                SCUtilities.mDelayedBackSwitch = true;
            }
        }
        
        public void FBRewardedVideoAdDidLoad(string inPlacementId)
        {
        }
        
        public void FBRewardedVideoAdWillLogImpression(string inPlacementId)
        {
        }
        
        /// <summary>
        /// Dropping the failed ad lets a later LoadFBRewardedVideoAd retry this placement.
        /// </summary>
        public void FBRewardedVideoAdDidFailWithError(string inPlacementId)
        {
            UnloadFBRewardedVideoAd(inPlacementId);
        }
        
        public void FBRewardedVideoAdDidClick(string inPlacementId)
        {
        }
        
        public void FBRewardedVideoAdWillClose(string inPlacementId)
        {
        }
        
        /// <summary>
        /// Unloads before reloading, because LoadFBRewardedVideoAd ignores a placement that is
        /// still tracked. The reload happens only while the daily cap allows it.
        /// </summary>
        public void FBRewardedVideoAdDidClose(string inPlacementId)
        {
            UnloadFBRewardedVideoAd(inPlacementId);
            SCUtilities.mDelayedBackSwitch = false;
            
            if (CanLoadFBRewardedVideoAds())
            {
                LoadFBRewardedVideoAd(inPlacementId);
            }
        }
        
        /// <summary>
        /// Counts the conversion and opens the end dialog tagged as a Facebook reward. Unloading is
        /// left to the close handler.
        /// </summary>
        public void FBRewardedVideoAdComplete(string inPlacementId)
        {
            SCEventManager.Instance.SendFBVideoConversionEvent();
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdEndDialog((int)SCVideoAdType.SCVideoAdTypeFacebookRewardedVideo, true);
            SCUtilities.mDelayedBackSwitch = false;
        }
        
        public void FBRewardedVideoAdDidSucceed(string inPlacementId)
        {
        }
        
        public void FBRewardedVideoAdDidFail(string inPlacementId)
        {
        }

        /// <summary>
        /// Same shape as CanLoadFBRewardedVideoAds, but the user check comes first and the AdMob
        /// settings and cap are used.
        /// </summary>
        public bool CanLoadAdMobVideoAds()
        {
            bool aCanLoadVideoAd = false;
            if(SCUserDetailsManager.Instance.CanShowVideoAds() &&
               SCGameVariablesConfigManager.Instance().CanShowAdMobRewardedVideoAds())
            {
                CheckAndResetVideoAdsInfos();
                
                int  aCurrentAdCountPerDay = SCUserDetailsManager.Instance.GetAdMobRewardedVideoAdCountPerDay();
                int aMaxAdCount = GetAdMobRewardedVideoAdCountPerDay();
                if(aCurrentAdCountPerDay < aMaxAdCount)
                {
                    aCanLoadVideoAd = true;
                }
            }

            return aCanLoadVideoAd;
        }

        /// <summary>
        /// Requires both cap room and a video already loaded in SCAdMobManager.
        /// </summary>
        public bool CanShowAdMobVideoAd()
        {
            return (CanLoadAdMobVideoAds() && SCAdMobManager.Instance.IsRewardedVideoLoaded());
        }

        /// <summary>
        /// Called from the AdMob load and close callbacks, among others. It returns early until
        /// both managers exist and the game has finished loading, so earlier calls have no effect.
        /// </summary>
        public void CheckAndShowVideoAdTVInTerrain()
        {
            if(SCUserDetailsManager.Instance == null || SCGameObjectManager.Instance == null)
            {
                return;
            }

            if(SCUserInterfaceManager.Instance().GetGameScene() != null)
            {
                if(SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted())
                {
                    // The videos load once the game has loaded, and again after each one is shown.
                    LoadVideoAds();
                    if(CanShowVideoAds())
                    {
                        // At most one TV is spawned: a new one is created only when none exists.
                        List<SCGameObject> aVideoAdTVGameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdVideoAdTV);
                        if(aVideoAdTVGameObjectList.Count == 0)
                        {
                            // The TV is placed at the fixed default position. It is only created
                            // if the entity definition resolves to a utility item.
                            Neuron.CPoint aVideoAdTVPosition = SCDefaults.SC_VIDEO_AD_OBJECT_POSITION;
                            SCUtilityItem aVideoAdTVUtility = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity((uint)SCGameEntityId.eSCGameEntityIdVideoAdTV);
                            if(aVideoAdTVUtility != null)
                            {
                                SCGameObject aVideoAdTVGameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(aVideoAdTVPosition, aVideoAdTVUtility.GetEntityType(), aVideoAdTVUtility.GetEntityID(), 0u, SCGameObjectStates.eSCGameObjectStateZero, false);
                                if(aVideoAdTVGameObject != null)
                                {
                                    aVideoAdTVGameObject.Release();

                                    // The tutorial is shown only when the player's level equals
                                    // the configured video-ad level and the UI scene exists.
                                    if(((int)SCUserDetailsManager.Instance.GetCurrentLevelNumber()) == SCGameVariablesConfigManager.Instance().GetVideoAdShowLevel() &&
                                        SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
                                    {
                                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdTutorial();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        List<SCGameObject> aVideoAdTVGameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdVideoAdTV);
                        // When no video can be shown, only the first TV found is terminated.
                        if(aVideoAdTVGameObjectList.Count > 0)
                        {
                            SCGameObject aVideoAdTVGameObject = aVideoAdTVGameObjectList[0];
                            SCGameObjectManager.Instance.TerminateGameObject(aVideoAdTVGameObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first TV regardless of ad state; nothing happens if no TV exists.
        /// </summary>
        public void HideVideoAdTVInTerrain()
        {
            List<SCGameObject> aVideoAdTVGameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdVideoAdTV);
            if(aVideoAdTVGameObjectList.Count > 0)
            {
                SCGameObject aVideoAdTVGameObject = aVideoAdTVGameObjectList[0];
                SCGameObjectManager.Instance.TerminateGameObject(aVideoAdTVGameObject);
            }
        }

        /// <summary>
        /// The network a video reward came from, as the end dialog is given it (the values of
        /// SCVideoAdType).
        /// </summary>
        public enum VideoAdType
        {
            eVideoAdType_SuperSonic = (int)SCVideoAdType.SCVideoAdTypeSuperSonic,
            eVideoAdType_AdMob = (int)SCVideoAdType.SCVideoAdTypeAdMobRewardedVideo,
            eVideoAdType_Facebook = (int)SCVideoAdType.SCVideoAdTypeFacebookRewardedVideo
        }
    }
}
