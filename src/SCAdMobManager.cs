/*
 * Wraps the Google Mobile Ads plugin behind one shared instance that tracks interstitials and
 * banners by ad unit id, so each id has at most one of each. Initialize starts the SDK and
 * attaches the rewarded-video handlers. Callers then load an ad by id, check whether it has
 * loaded, and show it. A closed or failed interstitial is destroyed and untracked so its id can be
 * loaded again. Banners stay tracked until they are hidden. Rewarded-video events call into
 * SCVideoAdManager, SCEventManager and the UI, and set SCUtilities.mDelayedBackSwitch while a
 * video is on screen.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using AudienceNetwork;
using Prime31;
using GoogleMobileAds.Api;

namespace StarChef
{
    public class SCAdMobManager
    {
        /// <summary>
        /// Holds one interstitial per ad unit id from LoadInterstitialAd until it closes, fails to
        /// load or the finalizer runs. While an id is present, further loads for that id are
        /// ignored.
        /// </summary>
        private Dictionary<string, InterstitialAd> mInterstitialAds;
        /// <summary>
        /// Banners by ad unit id. HideBannerAd and HideAllBannerAds are the only methods that
        /// remove entries, and the load callbacks use an entry's presence to decide between
        /// reporting an impression and tearing the banner down.
        /// </summary>
        private Dictionary<string, BannerView> mBannerViews;
        
        /// <summary>
        /// Built by the static initializer on first use of the type; the constructor is private, so
        /// every caller goes through Instance.
        /// </summary>
        private static readonly SCAdMobManager instance = new SCAdMobManager();

        SCAdMobManager()
        {
            mInterstitialAds = new Dictionary<string, InterstitialAd>();
            mBannerViews = new Dictionary<string, BannerView>();
        }

        /// <summary>
        /// Releases every tracked ad if the instance is ever collected. Banners are hidden before
        /// they are destroyed, matching HideBannerAd.
        /// </summary>
        ~SCAdMobManager()
        {
            foreach (KeyValuePair<string, InterstitialAd> aPair in mInterstitialAds)
            {
                aPair.Value.Destroy();
            }
            mInterstitialAds.Clear();

            foreach (KeyValuePair<string, BannerView> aPair in mBannerViews)
            {
                aPair.Value.Hide();
                aPair.Value.Destroy();
            }
            mBannerViews.Clear();
        }

        public static SCAdMobManager Instance
        {
			get 
			{
				return instance;
			}
        }

        /// <summary>
        /// Each call runs InitializeRewardedVideoAd again, which adds another set of handlers to
        /// the shared rewarded video object.
        /// </summary>
        public void Initialize()
        {
            string androidAppID = "YOUR_ADMOB_APP_ID";
            
            MobileAds.Initialize(androidAppID);
            
            InitializeRewardedVideoAd();
        }
        
        /// <summary>
        /// Null or empty ids and ids already tracked are ignored, so a repeat call while an ad is
        /// loading or loaded does nothing. The handlers capture inAdUnitId and look the ad up by
        /// that id.
        /// </summary>
        public void LoadInterstitialAd(string inAdUnitId)
        {   
            if(!string.IsNullOrEmpty(inAdUnitId) && !mInterstitialAds.ContainsKey(inAdUnitId))
            {
                InterstitialAd aInterstitialAd = new InterstitialAd(inAdUnitId);

                // Called when an ad request failed to load.
                aInterstitialAd.OnAdFailedToLoad += delegate(object sender, AdFailedToLoadEventArgs e) {
                    // Dropping the failed entry unblocks the id, so a later LoadInterstitialAd can
                    // send a fresh request.
                    if(mInterstitialAds.ContainsKey(inAdUnitId))
                    {
                        mInterstitialAds[inAdUnitId].Destroy();
                        mInterstitialAds.Remove(inAdUnitId);
                    }
                };
                // Called when the ad is displayed.
                aInterstitialAd.OnAdOpening += delegate(object sender, EventArgs e) {
                    // Reports the generic interaction event on every display. The named impression
                    // event is sent only when a config maps this ad unit id.
                    SCEventManager.Instance.SendAdInteractionsEvent((int)SCAdConfigType.SCAdConfigTypeInterstitial, (int)SCAdNetworkType.SCAdNetworkAdMob);

                    SCAdConfig aAdConfig = SCAdConfigManager.Instance.GetInterstitialAdConfigWithAdMobAdUnitId(inAdUnitId);
                    if(aAdConfig != null)
                    {
                        SCEventManager.Instance.SendAdMobInterstitialImpression_ApsalarEvent(aAdConfig.GetName());
                    }
                };

                // Called when the interstitial ad is closed.
                aInterstitialAd.OnAdClosed += delegate(object sender, EventArgs e) {
                    // An interstitial is shown once. Destroying and untracking it on close lets
                    // the next LoadInterstitialAd for this id build a new one.
                    if(mInterstitialAds.ContainsKey(inAdUnitId))
                    {
                        mInterstitialAds[inAdUnitId].Destroy();
                        mInterstitialAds.Remove(inAdUnitId);
                    }
                };

                // The ad is tracked before its request starts, so the close and failure handlers
                // of this load find the entry they remove.
                mInterstitialAds.Add(inAdUnitId, aInterstitialAd);
                AdRequest aRequest = new AdRequest.Builder().Build();
                aInterstitialAd.LoadAd(aRequest);

            }
        }

        /// <summary>
        /// Returns false, rather than throwing, for an empty or untracked id.
        /// </summary>
        public bool IsInterstitialAdLoaded(string inAdUnitId)
        {
            bool aIsLoaded = false;
            if(!string.IsNullOrEmpty(inAdUnitId) && mInterstitialAds.ContainsKey(inAdUnitId))
            {
                aIsLoaded = mInterstitialAds[inAdUnitId].IsLoaded();
            }

            return aIsLoaded;
        }

        /// <summary>
        /// Does nothing unless the ad is tracked and has loaded. IsInterstitialAdLoaded lets a
        /// caller tell in advance whether this call will show anything.
        /// </summary>
        public void ShowInterstitialAd(string inAdUnitId)
        {
            if(!string.IsNullOrEmpty(inAdUnitId) && mInterstitialAds.ContainsKey(inAdUnitId) && mInterstitialAds[inAdUnitId].IsLoaded())
            {
                mInterstitialAds[inAdUnitId].Show();
            }
        }

        /// <summary>
        /// A null size falls back to AdSize.Banner, and the position is always the bottom. An empty
        /// or already tracked id does nothing.
        /// </summary>
        public void LoadBannerAd(string inAdUnitId, AdSize inAdSize)
        {
            if(!string.IsNullOrEmpty(inAdUnitId) && !mBannerViews.ContainsKey(inAdUnitId))
            {
                BannerView aBannerView = new BannerView(inAdUnitId, (inAdSize != null)? inAdSize : AdSize.Banner, AdPosition.Bottom);
                
                // Called when an ad request has successfully loaded.
                aBannerView.OnAdLoaded += delegate(object sender, EventArgs e) {
                    // If the id has been untracked by HideBannerAd or HideAllBannerAds while the
                    // request was pending, the late banner is hidden and destroyed instead of
                    // being counted as an impression.
                    if(mBannerViews.ContainsKey(inAdUnitId))
                    {
                        SCEventManager.Instance.SendAdInteractionsEvent((int)SCAdConfigType.SCAdConfigTypeBanner, (int)SCAdNetworkType.SCAdNetworkAdMob);

                        SCAdConfig aAdConfig = SCAdConfigManager.Instance.GetBannerAdConfigWithAdMobAdUnitId(inAdUnitId);
                        if(aAdConfig != null)
                        {
                            SCEventManager.Instance.SendAdMobBannerImpression_ApsalarEvent(aAdConfig.GetName());
                        }
                    }
                    else
                    {
                        aBannerView.Hide();
                        aBannerView.Destroy();
                    }
                };
                // Called when an ad request failed to load.
                aBannerView.OnAdFailedToLoad += delegate(object sender, AdFailedToLoadEventArgs e) {
                    // A banner that fails while still tracked stays in the map, so later
                    // LoadBannerAd calls for that id are ignored until it is hidden. It is only
                    // torn down here if it is already untracked.
                    if(!mBannerViews.ContainsKey(inAdUnitId))
                    {
                        aBannerView.Hide();
                        aBannerView.Destroy();
                    }
                };
                
                AdRequest aRequest = new AdRequest.Builder().Build();
                aBannerView.LoadAd(aRequest);
                
                if(!mBannerViews.ContainsKey(inAdUnitId))
                {
                    mBannerViews.Add(inAdUnitId, aBannerView); 
                }
            }
        }

        /// <summary>
        /// Does nothing for an empty or untracked id.
        /// </summary>
        public void ShowBannerAd(string inAdUnit)
        {
            if(!string.IsNullOrEmpty(inAdUnit) && mBannerViews.ContainsKey(inAdUnit))
            {
                mBannerViews[inAdUnit].Show();
            }
        }

        /// <summary>
        /// Hiding is final: the banner is destroyed and untracked, so showing it again needs a new
        /// LoadBannerAd.
        /// </summary>
        public void HideBannerAd(string inAdUnit)
        {
            if(!string.IsNullOrEmpty(inAdUnit) && mBannerViews.ContainsKey(inAdUnit))
            {
                mBannerViews[inAdUnit].Hide();
                mBannerViews[inAdUnit].Destroy();
                mBannerViews.Remove(inAdUnit);
            }
        }

        /// <summary>
        /// Clearing after the loop, rather than removing entries inside it, keeps the dictionary
        /// unchanged while it is enumerated.
        /// </summary>
        public void HideAllBannerAds()
        {
            foreach (KeyValuePair<string, BannerView> aPair in mBannerViews)
            {
                if (aPair.Value != null)
                {
                    aPair.Value.Hide();
                    aPair.Value.Destroy();
                }
            }
            mBannerViews.Clear();
        }

        public void InitializeRewardedVideoAd()
        {
            // Called when an ad request has successfully loaded.
            RewardBasedVideoAd.Instance.OnAdLoaded += delegate(object sender, EventArgs e) {
                // A newly loaded video can make the terrain TV appear.
                SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain();
            };
            // Called when the ad starts to play.           
            RewardBasedVideoAd.Instance.OnAdStarted += delegate(object sender, EventArgs e) {
                // The flag is set while a video plays and is cleared by close or reward.
                SCUtilities.mDelayedBackSwitch = true;
            };
            // Called when the ad is closed.
            RewardBasedVideoAd.Instance.OnAdClosed += delegate(object sender, EventArgs e) {
                SCUtilities.mDelayedBackSwitch = false;
                // Re-runs the TV check after the video closes. That check may request the next
                // video and removes the TV if nothing can be shown.
                SCVideoAdManager.Instance.CheckAndShowVideoAdTVInTerrain();
            };
            // Called when the user should be rewarded for watching a video.
            RewardBasedVideoAd.Instance.OnAdRewarded += delegate(object sender, Reward e) {
                // Counts the conversion, then opens the end dialog tagged as an AdMob reward.
                SCEventManager.Instance.SendAdMobVideoConversionEvent();
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdEndDialog((int)SCVideoAdType.SCVideoAdTypeAdMobRewardedVideo, true);
                SCUtilities.mDelayedBackSwitch = false;
            };
        }

        /// <summary>
        /// The guard skips the request if the unit id is empty.
        /// </summary>
        public void LoadRewardedVideo()
        {
            string aAdUnitId = string.Empty;
            aAdUnitId = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";

            if(!string.IsNullOrEmpty(aAdUnitId))
            {
                AdRequest aRequest = new AdRequest.Builder().Build();

                RewardBasedVideoAd.Instance.LoadAd(aRequest, aAdUnitId);
            }
        }

        public bool IsRewardedVideoLoaded()
        {
            return RewardBasedVideoAd.Instance.IsLoaded();
        }

        /// <summary>
        /// Does nothing when no video has loaded. Callers such as SCVideoAdManager.ShowVideoAd
        /// check CanShowAdMobVideoAd first.
        /// </summary>
        public void ShowRewardedVideo()
        {
            if(RewardBasedVideoAd.Instance.IsLoaded())
            {
                RewardBasedVideoAd.Instance.Show();
            }
        }
    }
}
