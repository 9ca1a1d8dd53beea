/*
 * Singleton that runs in-app purchases: it asks IAPInterface to fetch product prices, starts
 * purchases and restores, and when a transaction reports back it grants the bought cash, coins or
 * goodies, sends analytics events, syncs purchase details and saves user state. Config holds short
 * pack ids, which are prefixed with the bundle identifier and a period before every IAPInterface
 * call and stripped again when a finished transaction returns its id. BuyProductWithId records the
 * pack type in mIAPPackType; BuyPack and TransactionDidFinishUpdate switch on it, and it is reset
 * to 0 after each handled success or failure. Active scene delegates and an optional refresh
 * selector are told about fetch and transaction outcomes. BuyPack also leaves a collection type
 * and amounts that ShowCollectionAnimation plays once and then clears.
 */
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
    /// <summary>
    /// All state lives in this one object, so a second purchase started before the first reports
    /// back overwrites mIAPPackType and the collection fields.
    /// </summary>
    public class SCInappPurchaseManager
    {
        /// <summary>
        /// True from BuyProductWithId until the transaction succeeds or its first failure is
        /// handled.
        /// </summary>
        private bool mIsPurchasing;

        /// <summary>
        /// Set when a full product fetch starts and cleared by ProductsFetchDidComplete.
        /// </summary>
        private bool mIsProductInfoFetching;

        /// <summary>
        /// Set by ProductsFetchDidComplete; cleared when a new full fetch starts or a fetch fails.
        /// </summary>
        private bool mIsProductInfoFetched;

        /// <summary>
        /// Shop pack type of the purchase in progress, compared with SCConsts.ShopInappPackType
        /// values. 0 means no type is recorded, and TransactionDidFinishUpdate then reads the
        /// persisted type from SCUserDetailsManager.
        /// </summary>
        private int mIAPPackType;

        /// <summary>
        /// Must be non-null, together with mRefreshSelector, for the selector to be invoked; the
        /// target itself is not passed to the selector.
        /// </summary>
        private object mRefreshTarget;

        private Neuron.CSelector mRefreshSelector;

        /// <summary>
        /// Guards TransactionDidFailed so its alert and cleanup run once per purchase attempt;
        /// BuyProductWithId resets it to false.
        /// </summary>
        private bool mShownAlert;

        /// <summary>
        /// What ShowCollectionAnimation plays: 0 nothing, 1 cash, 2 coins, 3 goodies, 4 every
        /// positive amount. Written by BuyPack and reset to 0 after the animation.
        /// </summary>
        private int mCollectionType;

        /// <summary>
        /// Amounts for the collection animation, written by BuyPack together with mCollectionType
        /// and zeroed by ShowCollectionAnimation.
        /// </summary>
        private int mCollectCashCount;

        private int mCollectCoinCount;

        private int mCollectGoodyCount;

        /// <summary>
        /// Registered delegates mapped to an active flag. Removing a delegate only sets its flag to
        /// false, so the entry stays and the notification loops skip it; registering it again sets
        /// the flag back to true.
        /// </summary>
        private Dictionary<SCInappPurchaseManagerDelegate, bool> mDelegateList;

        /// <summary>
        /// Created once when the class is first used; the private constructor keeps other code from
        /// making more instances.
        /// </summary>
        private static readonly SCInappPurchaseManager instance = new SCInappPurchaseManager();

        /// <summary>
        /// mIAPPackType is not assigned here and keeps its default of 0, meaning no pack type is
        /// recorded.
        /// </summary>
        private SCInappPurchaseManager()
        {
            mIsPurchasing = false;

            mShownAlert = false;

            mIsProductInfoFetching = false;

            mIsProductInfoFetched = false;

            mRefreshTarget = null;

            mRefreshSelector = null;

            mCollectionType = 0;

            mCollectCashCount = 0;

            mCollectCoinCount = 0;

            mCollectGoodyCount = 0;

            mDelegateList= new Dictionary<SCInappPurchaseManagerDelegate, bool>();

        }

        public static SCInappPurchaseManager Instance
        {
            get { return instance; }
        }

        public bool IsPurchasing()
        {
            return mIsPurchasing;
        }

        public bool IsProductInfoFetching()
        {
            return mIsProductInfoFetching;
        }

        public bool IsProductInfoFetched()
        {
            return mIsProductInfoFetched;
        }

        private void ProductsFetchStarted()
        {
        }

        private void ProductsFetchCompleted()
        {
        }

        private void ProductsFetchFailed()
        {
        }

        private void TransactionSuccessful()
        {
        }

        private void TransactionFailed()
        {
        }

        private void TransactionRemoved()
        {
        }

        ~SCInappPurchaseManager()
        {
            mRefreshTarget = null;

            mRefreshSelector = null;

            mDelegateList.Clear();
        }

        /// <summary>
        /// Null is ignored. A new delegate is added as active; one already present, active or not,
        /// is set active again, so registering twice never duplicates it.
        /// </summary>
        public void SetSceneDelegate(SCInappPurchaseManagerDelegate inDelegate)
        {
            if (inDelegate != null)
            {
                if (mDelegateList.ContainsKey(inDelegate) == false)
                {
                    mDelegateList.Add(inDelegate, true);
                }
                else
                {
                    mDelegateList[inDelegate] = true;
                }
            }
        }

        /// <summary>
        /// Marks the delegate inactive instead of removing it; a delegate that was never registered
        /// is ignored.
        /// </summary>
        public void RemoveSceneDelegate(SCInappPurchaseManagerDelegate inDelegate)
        {
            if (mDelegateList.ContainsKey(inDelegate) == true)
            {
                mDelegateList[inDelegate] = false;
            }
        }

        private void RemoveInvalidDelegate()
        {
        }

        /// <summary>
        /// Replaces any earlier pair, so only one refresh callback exists at a time. Passing null
        /// for either argument turns the refresh off, because both are checked before the selector
        /// is invoked.
        /// </summary>
        public void SetRefreshTargetWithSelector(object inTarget, Neuron.CSelector inSele)
        {
            mRefreshTarget = inTarget;
            mRefreshSelector = inSele;
        }

        /// <summary>
        /// Asks IAPInterface for every product, then marks a fetch as running and any earlier
        /// result as stale. Success is reported back through ProductsFetchDidComplete.
        /// </summary>
        public void FetchAllInappPurchaseProducts()
        {
            IAPInterface.SharedInstance().FetchAllInappPurchaseProducts();

            mIsProductInfoFetching = true;

            mIsProductInfoFetched = false;
        }

		/// <summary>
		/// Fetches one extra product by short or complete id, with the same prefix rule as
		/// GetCompletePackId: with bundle identifier 'app.id', 'gold_1' becomes 'app.id.gold_1',
		/// and an id already containing the bundle identifier is passed on unchanged.
		/// </summary>
		public void FetchInappPurchaseProduct(string inPackId)
		{
			string productId = inPackId;
			
			if (productId.Contains(SCUtilities.GetBundleIdentifier()) == false)
			{
				productId = SCUtilities.GetBundleIdentifier() + "." + inPackId;
			}
            

            // The callback reports through ProductsFetchDidComplete with null data, so a
            // single-product fetch also marks products as fetched and notifies delegates and the
            // refresh selector, even though the fetching flags were not set before it.
            IAPInterface.SharedInstance().FetchAdditionalIAPProduct(productId, () => {
                ProductsFetchDidComplete(null);
            });		
		}

        /// <summary>
        /// Each restored transaction comes back to TransactionDidFinishUpdate like a new purchase;
        /// no BuyProductWithId ran, so mIAPPackType may be 0 and the persisted pack type is used
        /// instead.
        /// </summary>
        public void RestoreAllInappPurchasedProducts()
        {
            IAPInterface.SharedInstance().RestorePurchasedProducts(TransactionDidFinishUpdate);
        }

        /// <summary>
        /// Prefixes the bundle identifier and a period unless the id already contains the bundle
        /// identifier anywhere, so applying it twice gives the same result. Example: bundle
        /// 'app.id' and 'coin_2' give 'app.id.coin_2'.
        /// </summary>
        public string GetCompletePackId(string inPackId)
        {
            string result=inPackId;

            if (inPackId.Contains(SCUtilities.GetBundleIdentifier())==false)
            {
                result=SCUtilities.GetBundleIdentifier()+"."+inPackId;
            }

            return result;
        }

        /// <summary>
        /// Reverse of GetCompletePackId. When the bundle identifier occurs in the id, the first
        /// bundleId.Length + 1 characters are dropped, which is the bundle identifier and its
        /// period when the id starts with them: 'app.id.coin_2' gives 'coin_2'. An id without the
        /// bundle identifier gives an empty string.
        /// </summary>
        private string GetPackId(string inCompletePackId)
        {
            string result = string.Empty;
            string bundleId = SCUtilities.GetBundleIdentifier();

            if (inCompletePackId.IndexOf(bundleId) != -1) 
            {
                result = inCompletePackId.Substring(bundleId.Length + 1); //One more time for the period
            }

            return result;
        }


        /// <summary>
        /// Builds the complete product ids to request: cash store, coin store and in-app offer
        /// packs in that order, then the current booster pack id and its extension id, then the
        /// personal offer store id. Each id is completed and added only if not already present, so
        /// an id shared by several sources appears once, at its first position.
        /// </summary>
        public List<string> GetAllProductIds()
        {
            List<string> availablePackIds=new List<string>();

            string packId;
            List<string> cashStoreIds = SCCashStoreConfigManager.Instance.GetAvailablePackIds();
            List<string> coinStoreIds = SCCoinStoreConfigManager.Instance.GetAvailablePackIds();
            List<string> inAppOfferIds = SCInAppOfferConfigManager.Instance.GetAvailablePackIds();
            
            for (int a=0; a<cashStoreIds.Count; a++)
            {
                packId=GetCompletePackId(cashStoreIds[a]);

                // List.Contains scans the whole list, so each check costs time in proportion to
                // the ids already collected.
                if (availablePackIds.Contains(packId)==false)
                {
                    availablePackIds.Add(packId);
                }
            }

            for (int a=0; a<coinStoreIds.Count; a++)
            {
                packId=GetCompletePackId(coinStoreIds[a]);
                
                if (availablePackIds.Contains(packId)==false)
                {
                    availablePackIds.Add(packId);
                }
            }

            for (int a=0; a<inAppOfferIds.Count; a++)
            {
                packId=GetCompletePackId(inAppOfferIds[a]);
                
                if (availablePackIds.Contains(packId)==false)
                {
                    availablePackIds.Add(packId);
                }
            }

            packId=SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo().GetPackId();
            // An empty booster id means there is no booster pack to request; the same holds for
            // the extension id below.
            if (packId.Length>0)
            {
                packId=GetCompletePackId(packId);

                if (availablePackIds.Contains(packId)==false)
                {
                    availablePackIds.Add(packId);
                }
            }

            packId=SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo().GetPackIdExt();
            if (packId.Length>0)
            {
                packId=GetCompletePackId(packId);
                
                if (availablePackIds.Contains(packId)==false)
                {
                    availablePackIds.Add(packId);
                }
            }

            //Personal Offer pack
            packId=SCUserDetailsManager.Instance.GetPersonalOfferPack().GetOfferStoreID();
            // A null or empty personal offer id is skipped.
            if (packId != null && packId.Length>0)
            {
                packId=GetCompletePackId(packId);
                
                if (availablePackIds.Contains(packId)==false)
                {
                    availablePackIds.Add(packId);
                }
            }

            return availablePackIds;
        }

        /// <summary>
        /// Answers from IAPInterface's own price list state, independent of mIsProductInfoFetched.
        /// </summary>
        public bool IsAllProductIdFetched()
        {
            return IAPInterface.SharedInstance().isProductPriceListFetched();
        }

        /// <summary>
        /// Accepts a short or complete id; it is completed before the lookup.
        /// </summary>
        public bool IsProductFetchedWithId(string inProductId)
        {
            return IAPInterface.SharedInstance().IsProductFetchedWithId(GetCompletePackId(inProductId));
        }

        /// <summary>
        /// Returns the store's localized price string; BuyPack parses it with
        /// SCUtilities.GetDoubleValueFromCurrency when it converts prices.
        /// </summary>
        public string GetProductCostString(string inProductId)
        {
            string result = IAPInterface.SharedInstance().GetPriceForProductInProductList(GetCompletePackId(inProductId));

            return result;
        }

        /// <summary>
        /// Completes the id and returns the store price string through GetProductCostString.
        /// </summary>
        public string GetProductOriginalCostString(string inProductId, double inDiscount)
        {
            string result = Instance.GetProductCostString(GetCompletePackId(inProductId));

            return result;
        }

        /// <summary>
        /// Completes the id first, so short config ids work; BuyPack uses this name as the offer
        /// name in purchase events.
        /// </summary>
        public string GetProductPackName(string inProductId)
        {
            string result = IAPInterface.SharedInstance().GetProductPackName(GetCompletePackId(inProductId));

            return result;
        }

        /// <summary>
        /// BuyPack passes this code to SCInAppConfigManager.GetExchangeRate as the currency to
        /// convert from.
        /// </summary>
        public string GetProductCurrencyCode(string inProductId)
        {
            string result = IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(GetCompletePackId(inProductId));

            return result;
        }

        /// <summary>
        /// Starts a purchase. mIAPPackType decides how BuyPack grants the pack when the transaction
        /// reports back; the type is also stored in SCUserDetailsManager so
        /// TransactionDidFinishUpdate can recover it when the field is 0. Resetting mShownAlert
        /// lets a failure of this attempt show its alert.
        /// </summary>
        public void BuyProductWithId(string inProductId, int inIAPPackType)
        {
            mIsPurchasing = true;

            mShownAlert = false;

            mIAPPackType = inIAPPackType;

            SCUtilities.mDelayedBackSwitch = true;

            SCUserDetailsManager.Instance.SetCurrIAPPackType(inIAPPackType);

            // Quantity is 1 and the outcome is delivered to TransactionDidFinishUpdate.
            IAPInterface.SharedInstance().PurchaseProduct(GetCompletePackId(inProductId), 1, TransactionDidFinishUpdate);
        }

        /// <summary>
        /// Grants a successfully bought pack. inData is the complete product id from the
        /// transaction, cast to string and stripped to the short id the config managers use.
        /// mIAPPackType chooses the branch: offers popup, combo offers, in-app offers, starter
        /// offers, booster offers, or otherwise a shop pack found in the cash, coin or offer store.
        /// Each branch grants contents, sends events, shows the collect dialog, syncs purchase
        /// details and saves.
        /// </summary>
        private void BuyPack(object inData)
        {
            string packId = (string)inData;
			packId = GetPackId (packId);

			// The first-purchase event and isFirstPurchase must both be taken before
			// SetHasMadeInApp(true); after that call HasMadeInApp returns true.
			if (SCUserDetailsManager.Instance.HasMadeInApp() == false) 
			{
				SCEventManager.Instance.SendFirstPurchaseEvent();
			}

            bool isFirstPurchase = !(SCUserDetailsManager.Instance.HasMadeInApp());
            SCUserDetailsManager.Instance.SetHasMadeInApp(true);


            // Offers popup: contents come from the personal offer pack, and when it is null
            // nothing is granted, synced or saved.
            if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_OFFERS_POPUP)
            {
                //Personal Offer pack
                SCUserOfferStore offerStore = SCUserDetailsManager.Instance.GetPersonalOfferPack();

                if (offerStore != null)
                {
                    // The level is the number after the last underscore: 'offer_3' gives 3. With
                    // no underscore LastIndexOf returns -1 and the whole id is parsed;
                    // Convert.ToInt32 throws FormatException when that text is not a number.
                    string suffix = packId.Substring(packId.LastIndexOf("_") + 1);
                    int level = System.Convert.ToInt32(suffix);
                    SCEventManager.Instance.SendIndividualInAppEvents(SCConsts.InAppLocationType.INAPP_LOCATION_TYPE_OFFERS_POP_UP, level, SCUserDetailsManager.Instance.GetCashCount(), 0);
                    
                    uint coins = offerStore.GetOfferCoinsCount();

                    uint cash = offerStore.GetOfferCashCount();
                    uint goodies = offerStore.GetOfferGoodiesCount();

                    string messageToUser = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE", string.Empty);
                    
                    // Either all three amounts are positive and all are granted, or only the first
                    // positive kind in the order cash, coins, goodies is handled. Example: cash
                    // 50, coins 20, goodies 0 takes the cash branch and the 20 coins are not
                    // added. The final else also runs when goodies is 0.
                    if ((cash > 0) && (coins > 0) && (goodies > 0))
                    {
                        // An amount is added only when the stored in-app purchased amount is 0; a
                        // nonzero stored amount is left as it is and the new amount is not added.
                        if (SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
                        {
                            SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);
                        }

                        if (SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
                        {
                            SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coins);
                        }

                        if (SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)
                        {
                            SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodies);
                        }

                        messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Coins, %d Cash, %d Goodies", coins, cash, goodies));
                        
                        SCEventManager.Instance.SendCashSourcesByLevel((int)SCConsts.EarnCash.EARN_CASH_BUY_PACK, (int)cash);
                        SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCConsts.EarnCoins.EARN_COINS_INAPP_COINS, (int)coins);
                    }
                    else if (cash > 0)
                    {
						if (SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);
						}

                        messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Cash", cash));

                        SCEventManager.Instance.SendCashSourcesByLevel((int)SCConsts.EarnCash.EARN_CASH_BUY_PACK, (int)cash);
                    }
                    else if (coins > 0)
                    {
						if (SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coins);
						}

                        messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Coins", coins));

                        SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCConsts.EarnCoins.EARN_COINS_INAPP_COINS, (int)coins);
                    }
                    else
                    {
						if (SCUserDetailsManager.Instance.GetInAppPurchasedGoodies()==0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodies);
						}

                        messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Goodies", goodies));
                    }

                    SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                    gameScene.ShowInAppCollectDialog();

					// roundedCost starts as the configured offer cost. When event price conversion
					// is on and the rate is positive, it becomes the parsed store price times the
					// rate: 4.99 at rate 0.5 gives 2.495. A rate of 0 or below keeps the
					// configured cost.
					double roundedCost = 0.0;
					roundedCost = offerStore.GetOfferCost();
					string currencyCode = GetProductCurrencyCode(packId);
					
					string costString = Instance.GetProductCostString (packId);
					double cost = SCUtilities.GetDoubleValueFromCurrency (costString);
					
					if (SCGameVariablesConfigManager.Instance ().IsEventIAPPriceConversionEnabled ()) 
					{
						double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate (currencyCode, SCGameVariablesConfigManager.Instance ().GetEventIAPCurrencyCode ());
						if (exchangeRate > 0.0) 
						{
							roundedCost = cost * exchangeRate;
						}
					} 
					
					// Synced with the converted or configured cost and a false final flag, where
					// the in-app offer and booster branches pass true.
					SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(offerStore.GetOfferStoreID(), (double)roundedCost, false);
					
					// Purchase time and the purchasing flag are set on the offer before the save
					// below, so they are written with the user state.
					offerStore.SetPurchasedTime(SCGameTimeManager.Instance().GetCurrentTime());
                    offerStore.SetPurchasing(false);

                    SCUserStateManager.Instance.SaveUserStateForPlayer(false);
                }
            }
            else if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_COMBO_OFFERS)
            {
                // Combo offers: every positive amount is granted, without the stored-zero check
                // used by the other branches.
                SCUserOfferStore offerStore = SCUserDetailsManager.Instance.GetComboOfferPack();

                string offerId = offerStore.GetOfferStoreID();

                uint coins = offerStore.GetOfferCoinsCount();
                uint cash = offerStore.GetOfferCashCount();
                uint goodies = offerStore.GetOfferGoodiesCount();
                
                string messageToUser = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE", string.Empty);

                // Counts how many reward kinds are positive; with 2 or 3 the analytics dimension
                // is marked as a combo pack.
                int numContents = ((cash > 0) ? 1 : 0) + ((coins > 0) ? 1 : 0) + ((goodies > 0) ? 1 : 0);
                if (numContents > 1)
                {
                    SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Combo_Packs");
                }

                if (cash > 0)
                {
                    SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);

                    messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Cash", cash));

                    SCEventManager.Instance.SendCashSourcesByLevel((int)SCConsts.EarnCash.EARN_CASH_BUY_PACK, (int)cash);

                    // Each positive kind overwrites mCollectionType in turn, so the last one wins:
                    // with cash and coins both positive it ends at 2 and ShowCollectionAnimation
                    // plays only the coins, although mCollectCashCount is also set.
                    mCollectionType = 1;
                    mCollectCashCount = (int)cash;
                }

                if (coins > 0)
                {
                    SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coins);

                    messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Coins", coins));

                    SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCConsts.EarnCoins.EARN_COINS_INAPP_COINS, (int)coins);

                    mCollectionType = 2;
                    mCollectCoinCount = (int)coins;
                }

                if (goodies > 0)
                {
                    SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodies);

                    messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Goodies", goodies));

                    mCollectionType = 3;
                    mCollectGoodyCount = (int)goodies;
                }

                offerStore.SetPurchasedTime(SCGameTimeManager.Instance().GetCurrentTime());
                offerStore.SetPurchasing(false);

                SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

                double roundedCost = 0.0;

				roundedCost = offerStore.GetOfferCost();

                // Name, currency and price string all come from IAPInterface; the getters complete
                // the short id themselves.
                string offerName = GetProductPackName(packId);
				string currencyCode = GetProductCurrencyCode(packId);
				
				string costString = Instance.GetProductCostString (packId);
				double cost = SCUtilities.GetDoubleValueFromCurrency (costString);

				if (SCGameVariablesConfigManager.Instance ().IsEventIAPPriceConversionEnabled ()) 
				{
					double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate (currencyCode, SCGameVariablesConfigManager.Instance ().GetEventIAPCurrencyCode ());
					if (exchangeRate > 0.0) 
					{
						roundedCost = cost * exchangeRate;
					}
				} 

                // Arguments include the store pack name, the offer box name, the offer's cash
                // count, the reported cost, the parsed store price, its currency, the complete
                // store id and whether this is the user's first purchase.
                SCEventManager.Instance.SendInAppEvents(offerName, offerStore.GetOfferBoxName(), 1, offerStore.GetOfferCashCount(), roundedCost, cost, currencyCode, true, 
                    GetCompletePackId(offerStore.GetOfferStoreID()) ,2, isFirstPurchase);

                SCEventManager.Instance.SendOfferPackPurchasedEvent(offerName);

                // A pseudo-event conversion is reported only when the set-target events switch is
                // on, the offer came from a pseudo event and its source id is positive.
                if (SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() == true && offerStore.GetOfferSource() == SCConsts.OFFER_SOURCE_PSUEDO_EVENT)
                {
                    int pseudoEventId = offerStore.GetOfferSourceId();
                    if (pseudoEventId > 0)
                    {
                         SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SegtarConverted(pseudoEventId);
                    }
                }

				SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(offerStore.GetOfferStoreID(), (double)roundedCost, false);

                gameScene.ShowInAppCollectDialog();

                // Posts the offer with the in-app buy mode to the server before the final save.
                SCInAppOfferConfigManager.Instance.PostOfferInfoToServerOfId(offerId, SCConsts.BUY_MODE_IAP);

                SCUserStateManager.Instance.SaveUserStateForPlayer(false);
            }
            else if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_INAPP_OFFERS)
            {
                // The config lookup by short id comes first; when the pack is not in the offer
                // config, the offer info stored on the user is used instead.
                SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);
                if (offerStore == null)
                {
                    offerStore = SCUserDetailsManager.Instance.GetInAppOfferInfo();
                }

                string offerId = offerStore.GetOfferStoreID();

                double roundedCost = offerStore.GetOfferCost();
				double cost = 0.0;
                string offerName = GetProductPackName(packId);

				roundedCost = offerStore.GetOfferCost();
				string currencyCode = GetProductCurrencyCode(packId);
				
				string costString = Instance.GetProductCostString (packId);
				cost = SCUtilities.GetDoubleValueFromCurrency (costString);
				
				if (SCGameVariablesConfigManager.Instance ().IsEventIAPPriceConversionEnabled ()) 
				{
					double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate (currencyCode, SCGameVariablesConfigManager.Instance ().GetEventIAPCurrencyCode ());
					if (exchangeRate > 0.0) 
					{
						roundedCost = cost * exchangeRate;
					}
				} 

                SCEventManager.Instance.SendInAppEvents(offerName, offerStore.GetOfferBoxName(), 1, offerStore.GetOfferCashCount(), roundedCost, cost, currencyCode, true,
                    GetCompletePackId(offerStore.GetOfferStoreID()), 2, isFirstPurchase);
                
                SCEventManager.Instance.SendOfferPackPurchasedEvent(offerName);

                if (SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() == true && offerStore.GetOfferSource() == SCConsts.OFFER_SOURCE_PSUEDO_EVENT)
                {
                    int pseudoEventId = offerStore.GetOfferSourceId();
                    if (pseudoEventId > 0)
                    {
                         SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SegtarConverted(pseudoEventId);
                    }
                }

                uint cash = offerStore.GetOfferCashCount();
                uint coins = offerStore.GetOfferCoinsCount();
                uint goodies = offerStore.GetOfferGoodiesCount();

                string messageToUser = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE", string.Empty);

                // Analytics dimension: more than one positive kind gives combo, otherwise the
                // single positive kind names it. With all amounts 0 no dimension is set.
                int numContents = ((cash > 0) ? 1 : 0) + ((coins > 0) ? 1 : 0) + ((goodies > 0) ? 1 : 0); 
                if (numContents > 1)
                {
                    SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Combo_Packs"); 
                }
                else if (cash > 0)
                {
                    SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Cash_Packs"); 
                }
                else if (coins > 0)
                {
                    SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Coin_Packs"); 
                }
                else if (goodies > 0)
                {
                    SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Goodies_Packs"); 
                }
                
                // Each positive amount is handled on its own, so cash, coins and goodies can all
                // be granted here, while mCollectionType still ends at the last positive kind.
                if (cash > 0)
                {
                    if (SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
                    {
                        SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);
                    }

                    messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Cash", cash));

                    SCEventManager.Instance.SendCashSourcesByLevel((int)SCConsts.EarnCash.EARN_CASH_BUY_PACK, (int)cash);

                    mCollectionType = 1;
                    mCollectCashCount = (int)cash;
                }

                if (coins > 0)
                {
                    if (SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
                    {
                        SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coins);
                    }

                    messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Coins", coins));

                    SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCConsts.EarnCoins.EARN_COINS_INAPP_COINS, (int)coins);

                    mCollectionType = 2;
                    mCollectCoinCount = (int)coins;
                }

                if (goodies > 0)
                {
                    if (SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)
                    {
                        SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodies);
                    }

                    messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Goodies", goodies));

                    mCollectionType = 3;
                    mCollectGoodyCount = (int)goodies;
                }

                // Completion is recorded only after every value has been read from offerStore;
                // RemoveInAppOfferInfo clears the stored info that GetInAppOfferInfo returned as
                // the fallback above.
                SCUserDetailsManager.Instance.AddCompletedOfferPackWithId(offerId);
                SCUserDetailsManager.Instance.RemoveOfferPackStartTimeWithId(offerId);
                SCUserDetailsManager.Instance.RemoveInAppOfferInfo();

                SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                gameScene.ShowInAppCollectDialog();

                SCInAppOfferConfigManager.Instance.PostOfferInfoToServerOfId(offerId, SCConsts.BUY_MODE_IAP);

                SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideOfferPackControl();

                // Synced with the final flag true, as in the booster branch.
                SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(offerStore.GetOfferStoreID(), (double)roundedCost, true);

                SCUserStateManager.Instance.SaveUserStateForPlayer(false);
            }
            else if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_STARTER_OFFERS)
            {
                // Starter offers: same config-then-stored lookup as in-app offers, reported as a
                // starter pack.
                SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);
                if (offerStore == null)
                {
                    offerStore = SCUserDetailsManager.Instance.GetInAppOfferInfo();
                }
                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                double startTime = SCUserDetailsManager.Instance.GetOfferStartTimeWithId(packId);
                // The time taken is computed from the stored start time before
                // RemoveOfferPackStartTimeWithId below deletes it; moving it after that call would
                // lose the start time. Example: start 1000, now 1600 gives 600.
                double timeTakevn=currentTime-startTime; 

                double roundedCost = offerStore.GetOfferCost();
                SCEventManager.Instance.SetIAPPackCustomDimension("Starter_Packs");
				double cost = 0.0;

                string offerName = GetProductPackName(packId);

                roundedCost = offerStore.GetOfferCost();
                string currencyCode = GetProductCurrencyCode(packId);
				
                string costString = Instance.GetProductCostString (packId);
				cost = SCUtilities.GetDoubleValueFromCurrency (costString);
				
				if (SCGameVariablesConfigManager.Instance ().IsEventIAPPriceConversionEnabled ()) 
				{
					double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate (currencyCode, SCGameVariablesConfigManager.Instance ().GetEventIAPCurrencyCode ());
					if (exchangeRate > 0.0) 
					{
						roundedCost = cost * exchangeRate;
					}
				} 

                SCEventManager.Instance.SendInAppEvents(offerName, offerStore.GetOfferBoxName(), 1, offerStore.GetOfferCashCount(), roundedCost, cost, currencyCode, true,
                    GetCompletePackId(offerStore.GetOfferStoreID()), SCConsts.OFFER_BUYING_LOCATION_STARTER_OFFER, isFirstPurchase);
              
                SCEventManager.Instance.SendStarterPackPurchaseEvents(packId,timeTakevn,true);

                if (SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() == true && offerStore.GetOfferSource() == SCConsts.OFFER_SOURCE_PSUEDO_EVENT)
                {
                    int pseudoEventId = offerStore.GetOfferSourceId();
                    if (pseudoEventId > 0)
                    {
                         SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SegtarConverted(pseudoEventId);
                    }
                }

                uint cash = offerStore.GetOfferCashCount();
                uint coins = offerStore.GetOfferCoinsCount();
                uint goodies = offerStore.GetOfferGoodiesCount();

                // Add content user purchased to user's profile
                if (SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
                {
                    SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);
                }

                if (SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
                {
                    SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coins);
                }

                if (SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)
                {
                    SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodies);
                }
                // Type 4 makes ShowCollectionAnimation play every positive amount, so all three
                // counts are kept; the grant calls above run even for amounts of 0, but those are
                // not animated.
                mCollectionType = 4;
                mCollectCashCount = (int)cash;
                mCollectCoinCount = (int)coins;
                mCollectGoodyCount = (int)goodies;

                // Send events
                if (cash > 0)
                {
                    SCEventManager.Instance.SendCashSourcesByLevel((int)SCConsts.EarnCash.EARN_CASH_BUY_PACK, (int)cash);
                }

                if (coins > 0)
                {
                    SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCConsts.EarnCoins.EARN_COINS_INAPP_COINS, (int)coins);
                }

                // Keyed by the short pack id, where the in-app offers branch uses the offer's own
                // store id.
                SCUserDetailsManager.Instance.AddCompletedOfferPackWithId(packId);
                SCUserDetailsManager.Instance.RemoveOfferPackStartTimeWithId(packId);
                SCUserDetailsManager.Instance.RemoveInAppOfferInfo();

                string messageToUser = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE", string.Empty);
                messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Coins, %d Cash, %d Goodies", coins, cash, goodies));

                SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                gameScene.ShowInAppCollectDialog();

                SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideOfferPackControl();

                SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(offerStore.GetOfferStoreID(), (double)roundedCost, false);

                SCUserStateManager.Instance.SaveUserStateForPlayer(false);
            }
            else if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_BOOSTER_OFFERS)
            {
                // Booster: the extension cost, name and id are used when the pack can be extended
                // and has already been bought; otherwise the base values. extension is 1 in that
                // case and 0 otherwise, and is sent in the count slot of the event.
                SCUserBoosterPackInfo packInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                double cost = packInfo.GetPackCost();
                if(packInfo.CanExtend() && packInfo.HasPurchased())
                {
                    cost = packInfo.GetPackCostExt();
                }
				SCEventManager.Instance.SetIAPPackCustomDimension("Booster_Packs");

                string packName = string.Empty;
                string currencyCode = string.Empty;
                packName = GetProductPackName(packId);

                double costInDouble = 0.0;
                currencyCode = GetProductCurrencyCode(packId);
				
				string costString = Instance.GetProductCostString (packId);
				costInDouble = SCUtilities.GetDoubleValueFromCurrency (costString);
				
				if (SCGameVariablesConfigManager.Instance ().IsEventIAPPriceConversionEnabled ()) 
				{
					double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate (currencyCode, SCGameVariablesConfigManager.Instance ().GetEventIAPCurrencyCode ());
					if (exchangeRate > 0.0) 
					{
						// Conversion replaces the configured cost as in the other branches, while
						// costInDouble keeps the parsed store price.
						cost = costInDouble * exchangeRate;
					}
				} 

                string name = packInfo.GetName();
                if (packInfo.CanExtend() && packInfo.HasPurchased())
                {
                    name = packInfo.GetPackNameExt();
                }

                string id = packInfo.GetPackId();
                uint extension = 0;
                if (packInfo.CanExtend() && packInfo.HasPurchased())
                {
                    id = packInfo.GetPackIdExt();
                    extension = 1;
                }

                SCEventManager.Instance.SendInAppEvents(packName, name, 1, extension, cost, costInDouble, currencyCode, true, GetCompletePackId(id), SCConsts.OFFER_BUYING_LOCATION_SHOP, isFirstPurchase); 

                if (SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() == true && packInfo.GetOfferSource() == SCConsts.OFFER_SOURCE_PSUEDO_EVENT)
                {
                    int pseudoEventId = packInfo.GetOfferSourceId();
                    if (pseudoEventId > 0)
                    {
                        SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SegtarConverted(pseudoEventId);
                    }
                }

                // Called only after every value used above has been read from packInfo.
                SCOfferManager.Instance.BoosterPackPurchaseDidComplete();

                SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                gameScene.ShowInAppCollectDialog();

                // Synced under the base or extension id chosen above, with the converted or
                // configured cost.
                SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(id, (double)cost, true);

                SCUserStateManager.Instance.SaveUserStateForPlayer(false);
            }
            else
            {
                // Shop packs: the short id is looked up in the cash, coin and offer stores, and
                // the first store that knows it decides; an id found in none of them gets no
                // grant, event or save.
                SCCashStore cashStore = SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID(packId);
                SCCoinStore coinStore = SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID(packId);
                SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);

                if (cashStore != null)
                {
                    string suffix = packId.Substring(packId.LastIndexOf("_") + 1);
                    int level = System.Convert.ToInt32(suffix);
                    SCEventManager.Instance.SendIndividualInAppEvents(SCConsts.InAppLocationType.INAPP_LOCATION_TYPE_IN_CASH_STORE, level, SCUserDetailsManager.Instance.GetCashCount(), 0);

                    uint discount = (uint)cashStore.GetCashPackDiscount();

                    uint currUserLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

                    // The bonus is a percentage, truncated by the cast: 100 cash at the user's
                    // level with 25 gives 100 × 1.25 = 125. Dividing by 100.0 keeps the division
                    // in floating point; integer division would make 25/100 equal 0.
                    uint cash = (uint)(cashStore.GetCashCount(currUserLevel) * (1 + discount / 100.0));

                    if (SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
                    {
                        SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);
                    }

                    // The state is saved right after the grant, before any event is sent.
                    SCUserStateManager.Instance.SaveUserStateForPlayer(false);

                    mCollectionType = 1;
                    mCollectCashCount = (int)cash;

                    string messageToUser = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE", string.Empty);
                    messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Cash", cash));

                    SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                    gameScene.ShowInAppCollectDialog();

                    string offerName = string.Empty;
                    string currencyCode = string.Empty;

                    double cost = 0.0;
                    double roundedCost = 0.0;

                    offerName = GetProductPackName(packId);

                    roundedCost = cashStore.GetCashCost();
                    currencyCode = GetProductCurrencyCode(packId);
					
					string costString = Instance.GetProductCostString (packId);
					cost = SCUtilities.GetDoubleValueFromCurrency (costString);
					
					if (SCGameVariablesConfigManager.Instance ().IsEventIAPPriceConversionEnabled ()) 
					{
						double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate (currencyCode, SCGameVariablesConfigManager.Instance ().GetEventIAPCurrencyCode ());
						if (exchangeRate > 0.0) 
						{
							roundedCost = cost * exchangeRate;
						}
					} 

                    SCEventManager.Instance.SendInAppEvents(offerName, cashStore.GetCashBoxName(), 1, cash, roundedCost, cost, currencyCode, true, GetCompletePackId(cashStore.GetCashStoreID()),
                        SCConsts.OFFER_BUYING_LOCATION_SHOP, isFirstPurchase);

					// Store purchase event for the cash product type with the reported cost.
					SCEventManager.Instance.SendInAppStorePackPurchasedEvent((int)SCConsts.InAppProductType.INAPP_PRODUCT_CASH, offerName, roundedCost, true);

					SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(cashStore.GetCashStoreID(), (double)roundedCost, false);
                    
                    SCEventManager.Instance.SendCashSourcesByLevel((int)SCConsts.EarnCash.EARN_CASH_BUY_PACK, (int)cash);
                    SCEventManager.Instance.SetIAPPackCustomDimension("Cash_Packs");
                }
                else if (coinStore != null)
                {
                    string suffix = packId.Substring(packId.LastIndexOf("_") + 1);
                    int level = System.Convert.ToInt32(suffix);
                    SCEventManager.Instance.SendIndividualInAppEvents(SCConsts.InAppLocationType.INAPP_LOCATION_TYPE_IN_COIN_STORE, level, SCUserDetailsManager.Instance.GetCoinsCount(), 0);

                    uint percent = coinStore.GetDiscountPercent();

                    uint currUserLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

                    // Same formula for coins: 1000 at 10 percent gives 1100.
                    uint coins = (uint)(coinStore.GetCoinCount(currUserLevel) * (1 + percent / 100.0));

                    if (SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
                    {
                        SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coins);
                    }

                    SCUserStateManager.Instance.SaveUserStateForPlayer(false);

                    mCollectionType = 2;
                    mCollectCoinCount = (int)coins;

                    // The coin source event is sent only for a positive amount.
                    if (coins > 0)
                    {
                        SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCConsts.EarnCoins.EARN_COINS_INAPP_COINS, (int)coins);
                    }

                    string messageToUser = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE", string.Empty);
                    messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Coins", coins));

                    SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                    gameScene.ShowInAppCollectDialog();

                    string offerName = string.Empty;
                    string currencyCode = string.Empty;

                    double cost = 0.0;
                    double roundedCost = 0.0;

                    roundedCost = coinStore.GetCoinCost();
                    offerName = GetProductPackName(packId);
                    currencyCode = GetProductCurrencyCode(packId);
					
					string costString = Instance.GetProductCostString (packId);
					cost = SCUtilities.GetDoubleValueFromCurrency (costString);
					
					if (SCGameVariablesConfigManager.Instance ().IsEventIAPPriceConversionEnabled ()) 
					{
						double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate (currencyCode, SCGameVariablesConfigManager.Instance ().GetEventIAPCurrencyCode ());
						if (exchangeRate > 0.0) 
						{
							roundedCost = cost * exchangeRate;
						}
					} 

                    SCEventManager.Instance.SendInAppEvents(offerName, coinStore.GetCoinBoxName(), 2, coins, roundedCost, cost, currencyCode, true, GetCompletePackId(coinStore.GetCoinStoreID()),
                        SCConsts.OFFER_BUYING_LOCATION_SHOP, isFirstPurchase);

					SCEventManager.Instance.SendInAppStorePackPurchasedEvent((int)SCConsts.InAppProductType.INAPP_PRODUCT_COIN, offerName, roundedCost, true);

					SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(coinStore.GetCoinStoreID(), (double)roundedCost, false);

                    SCEventManager.Instance.SetIAPPackCustomDimension("Coin_Packs");
                }
                else if (offerStore != null)
                {
                    // Same reward rule as the offers popup: all three amounts when all are
                    // positive, otherwise only the first positive kind.
                    string suffix = packId.Substring(packId.LastIndexOf("_") + 1);
                    int level = System.Convert.ToInt32(suffix);
                    SCEventManager.Instance.SendIndividualInAppEvents(SCConsts.InAppLocationType.INAPP_LOCATION_TYPE_IN_PACK_SHOP, level, SCUserDetailsManager.Instance.GetCashCount(), 0);

                    uint coins = offerStore.GetOfferCoinsCount();

                    uint cash = offerStore.GetOfferCashCount();
                    uint goodies = offerStore.GetOfferGoodiesCount();
                    
                    string messageToUser = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE", string.Empty);
                    
                    if ((cash > 0) && (coins > 0) && (goodies > 0))
                    {
						if (SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);
						}

						if (SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coins);
						}

						if (SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodies);
						}

                        messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Coins, %d Cash, %d Goodies", coins, cash, goodies));
                        
                        SCEventManager.Instance.SendCashSourcesByLevel((int)SCConsts.EarnCash.EARN_CASH_BUY_PACK, (int)cash);
                        SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCConsts.EarnCoins.EARN_COINS_INAPP_COINS, (int)coins);
                    }
                    else if (cash > 0)
                    {
						if (SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);
						}

                        messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Cash", cash));

                        SCEventManager.Instance.SendCashSourcesByLevel((int)SCConsts.EarnCash.EARN_CASH_BUY_PACK, (int)cash);
                    }
                    else if (coins > 0)
                    {
						if (SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coins);
						}

                        messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Coins", coins));

                        SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCConsts.EarnCoins.EARN_COINS_INAPP_COINS, (int)coins);
                    }
                    else
                    {
						if (SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodies);
						}

                        messageToUser = Neuron.CUtilities.CStringWithFormat(messageToUser, Neuron.CUtilities.CStringWithFormat("%d Goodies", goodies));
                    }

                    SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                    gameScene.ShowInAppCollectDialog();

					double roundedCost = 0.0;
					roundedCost = offerStore.GetOfferCost();
					string currencyCode = GetProductCurrencyCode(packId);
					
					string costString = Instance.GetProductCostString (packId);
					double cost = SCUtilities.GetDoubleValueFromCurrency (costString);
					
					if (SCGameVariablesConfigManager.Instance ().IsEventIAPPriceConversionEnabled ()) 
					{
						double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate (currencyCode, SCGameVariablesConfigManager.Instance ().GetEventIAPCurrencyCode ());
						if (exchangeRate > 0.0) 
						{
							roundedCost = cost * exchangeRate;
						}
					} 

					SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(offerStore.GetOfferStoreID(), (double)roundedCost, false);

                    SCUserStateManager.Instance.SaveUserStateForPlayer(false);
                }
            }
        }

        /// <summary>
        /// Plays the animation prepared by the last BuyPack, then clears it, so a second call shows
        /// nothing. Cash and coin animations start at Vector3.zero. Type 0 or an unknown type plays
        /// nothing but still resets.
        /// </summary>
        public void ShowCollectionAnimation()
        {
            SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

            switch (mCollectionType)
            {
            case 1:
                {
                    // A count of 0 is skipped, here and in every case below.
                    if (mCollectCashCount > 0)
                    {
                        gameScene.ShowCashCollectingAnimation(Vector3.zero, mCollectCashCount);
                    }
                    break;
                }
            case 2:
                {
                    if (mCollectCoinCount > 0)
                    {
                        gameScene.ShowCoinsCollectingAnimation(Vector3.zero, mCollectCoinCount);
                    }
                    break;
                }
            case 3:
                {
                    if (mCollectGoodyCount > 0)
                    {
                        gameScene.ShowGoodiesCollectionAnimation(mCollectGoodyCount);
                    }
                    break;
                }
            case 4:
                {
                    if (mCollectCashCount > 0)
                    {
                        gameScene.ShowCashCollectingAnimation(Vector3.zero, mCollectCashCount);
                    }
                    if (mCollectCoinCount > 0)
                    {
                        gameScene.ShowCoinsCollectingAnimation(Vector3.zero, mCollectCoinCount);
                    }
                    if (mCollectGoodyCount > 0)
                    {
                        gameScene.ShowGoodiesCollectionAnimation(mCollectGoodyCount);
                    }
                    break;
                }
            }

            // Reset so the same reward is never animated twice.
            mCollectionType = 0;
            mCollectCashCount = 0;
            mCollectCoinCount = 0;
            mCollectGoodyCount = 0;
        }

        /// <summary>
        /// Marks a fetch as running, shows the no-internet alert when offline, then notifies each
        /// active delegate.
        /// </summary>
        private void ProductsFetchDidStart(object data)
        {
            mIsProductInfoFetching = true;

            if (SCNetworkInterface.Instance().IsConnectedToNetwork() == false)
            {
                SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
            }

            RemoveInvalidDelegate();

            // Inactive entries stay in the dictionary and are skipped here.
            foreach (KeyValuePair<SCInappPurchaseManagerDelegate, bool> item in mDelegateList)
            {
                SCInappPurchaseManagerDelegate inDelegate = item.Key;
                if (item.Value == true)
                {
                    inDelegate.ProductsFetchStarted();
                }
            }
        }

        /// <summary>
        /// Marks the fetch finished and successful, calls the refresh selector when both target and
        /// selector are set, then notifies active delegates. The flags are updated first, so
        /// callbacks already see the fetched state.
        /// </summary>
        public void ProductsFetchDidComplete(object data)
        {
            mIsProductInfoFetching = false;

            mIsProductInfoFetched = true;

            if ((mRefreshTarget != null) && (mRefreshSelector != null))
            {
                mRefreshSelector.Invoke();
            }

            RemoveInvalidDelegate();

            foreach (KeyValuePair<SCInappPurchaseManagerDelegate, bool> item in mDelegateList)
            {
                SCInappPurchaseManagerDelegate inDelegate = item.Key;
                if (item.Value == true)
                {
                    inDelegate.ProductsFetchCompleted();
                }
            }
        }

        /// <summary>
        /// Delegates are notified before mIsProductInfoFetched is cleared, so during their
        /// callbacks it still holds its previous value.
        /// </summary>
        private void ProductsFetchDidFail(object data)
        {
            if (SCNetworkInterface.Instance().IsConnectedToNetwork() == false)
            {
                SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
            }

            RemoveInvalidDelegate();

            foreach (KeyValuePair<SCInappPurchaseManagerDelegate, bool> item in mDelegateList)
            {
                SCInappPurchaseManagerDelegate inDelegate = item.Key;
                if (item.Value == true)
                {
                    inDelegate.ProductsFetchFailed();
                }
            }

            mIsProductInfoFetched = false;
        }

        /// <summary>
        /// Entry point for each purchase or restore result. inStatus true means success, and data
        /// is the complete product id passed to BuyPack. When the field is 0, as after a restore,
        /// the persisted pack type is used.
        /// </summary>
        public void TransactionDidFinishUpdate(bool inStatus, string data)
        {
            if (mIAPPackType == 0)
            {
                mIAPPackType = SCUserDetailsManager.Instance.GetCurrIAPPackType();
            }


            if (inStatus)
            {
                // BuyPack must run while mIAPPackType still holds this purchase's type; the field
                // is reset to 0 only at the end.
                BuyPack(data);

                mIsPurchasing = false;

                // Saves immediately after granting instead of waiting for a later save.
                SCUserStateManager.Instance.DoImmediateSave();

                // Clears the purchasing flag on the popup or combo offer; the other types are left
                // alone here.
                switch (mIAPPackType)
                {
                case SCConsts.ShopInappPackType.INAPP_PURCHASE_OFFERS_POPUP:
                    {
                        SCUserOfferStore offerStore = SCUserDetailsManager.Instance.GetPersonalOfferPack();
                        if (offerStore != null)
                        {
                            offerStore.SetPurchasing(false);
                        }
                        break;
                    }
                case SCConsts.ShopInappPackType.INAPP_PURCHASE_COMBO_OFFERS:
                    {
                        SCUserOfferStore offerStore = SCUserDetailsManager.Instance.GetComboOfferPack();
                        if (offerStore != null)
                        {
                            offerStore.SetPurchasing(false);
                        }
                        break;
                    }
                }


                // The refresh selector runs only after the pack has been granted and saved.
                if ((mRefreshTarget != null) && (mRefreshSelector != null))
                {
                    mRefreshSelector.Invoke();
                }

                RemoveInvalidDelegate();

                foreach (KeyValuePair<SCInappPurchaseManagerDelegate, bool> item in mDelegateList)
                {
                    SCInappPurchaseManagerDelegate inDelegate = item.Key;

                    if (item.Value == true)
                    {
                        inDelegate.TransactionSuccessful();
                    }
                }

                // Reset last because BuyPack and the switch above read it.
                mIAPPackType = 0;
                SCUserInterfaceScene gameScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                gameScene.CheckAndShowGPGSorFacebookReminderDialogAfterInAppPurchase();
            }
            else
            {
                TransactionDidFailed(null);
            }
        }

        /// <summary>
        /// The body runs once per purchase attempt: mShownAlert stays true until BuyProductWithId
        /// resets it, so later failures of the same attempt show no alert and skip all of this
        /// cleanup, including the mIAPPackType reset.
        /// </summary>
        private void TransactionDidFailed(object data)
        {
            if (mShownAlert == false)
            {
                mShownAlert = true;

                mIsPurchasing = false;

                // An offline failure gets the no-internet alert; any other failure gets the
                // generic in-app failure alert.
                if (SCNetworkInterface.Instance().IsConnectedToNetwork() == false)
                {
                    SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
                }
                else
                {
                    SCUtilities.ShowAlertDialogForKey("IN_APP_FAIL_TITLE_ANDROID", "IN_APP_FAIL_MESSAGE_ANDROID");
                }

                switch (mIAPPackType)
                {
                    case SCConsts.ShopInappPackType.INAPP_PURCHASE_OFFERS_POPUP:
                    {
                        SCUserOfferStore offerStore = SCUserDetailsManager.Instance.GetPersonalOfferPack();
                        if (offerStore != null)
                        {
                            offerStore.SetPurchasing(false);
                        }
                            break;
                    }
                    case SCConsts.ShopInappPackType.INAPP_PURCHASE_COMBO_OFFERS:
                    {
                        SCUserOfferStore offerStore = SCUserDetailsManager.Instance.GetComboOfferPack();
                        if (offerStore != null)
                        {
                            offerStore.SetPurchasing(false);
                        }
                            break;
                    }
                }

                // Refresh and delegates are told of the failure after the offer flags are cleared.
                if ((mRefreshTarget != null) && (mRefreshSelector != null))
                {
                    mRefreshSelector.Invoke();
                }

                RemoveInvalidDelegate();

                foreach (KeyValuePair<SCInappPurchaseManagerDelegate, bool> item in mDelegateList)
                {
                    SCInappPurchaseManagerDelegate inDelegate = item.Key;

                    if (item.Value == true)
                    {
                        inDelegate.TransactionFailed();
                    }
                }

                mIAPPackType = 0;
            }
        }

        private void TransactionDidRemoved(object data)
        {
        }
		
		/// <summary>
		/// Shows the verification overlay when a scene exists and saves state at once;
		/// VerificationEnd hides it.
		/// </summary>
		public void VerificationStart(object data)
		{
			SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			if (userInterface != null)
			{
				userInterface.ShowOverlayMessage("IAP_OVERLAY_MSG");
			}

			SCUserStateManager.Instance.DoImmediateSave ();
		}

		/// <summary>
		/// Hides the overlay when a scene exists and saves state again.
		/// </summary>
		public void VerificationEnd(object data,bool isValid)
		{
			SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if (userInterface != null)
			{
				userInterface.HideOverlayMessage();
			}

			SCUserStateManager.Instance.DoImmediateSave ();
		}

        /// <summary>
        /// Returns the configured cost for the current pack type, without store price or
        /// conversion. A non-empty id is stripped to its short form. Popup, combo and booster use
        /// the user's stored packs and ignore the id; in-app and starter offers need a non-empty id
        /// and fall back to stored offer info; otherwise the cash, coin and offer stores are tried
        /// in order. The result is 0.0 when nothing matches or the id is empty.
        /// </summary>
        public double getCostOfPurchasedProduct(string packId)
        {
            double cost = 0.0;

            if (!string.IsNullOrEmpty(packId))
            {
                packId = GetPackId(packId);
            }

            // Instance is this same object, so Instance.mIAPPackType is the same field as
            // mIAPPackType.
            if (Instance.mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_OFFERS_POPUP)
            {
                //Personal Offer pack
                SCUserOfferStore offerStore = SCUserDetailsManager.Instance.GetPersonalOfferPack();

                if (offerStore != null)
                {
                    cost = offerStore.GetOfferCost();
                }   
            }
            else if (Instance.mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_COMBO_OFFERS)
            {
                SCUserOfferStore offerStore = SCUserDetailsManager.Instance.GetComboOfferPack();

                if (offerStore != null)
                {
                    cost = offerStore.GetOfferCost();
                }
            }
			else if ((!string.IsNullOrEmpty(packId)) && (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_INAPP_OFFERS))
            {
                SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);
                if (offerStore == null)
                {
                    offerStore = SCUserDetailsManager.Instance.GetInAppOfferInfo();
                }
                cost = offerStore.GetOfferCost();
            }
			else if ((!string.IsNullOrEmpty(packId)) && (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_STARTER_OFFERS))
            {
                SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);
                if (offerStore == null)
                {
                    offerStore = SCUserDetailsManager.Instance.GetInAppOfferInfo();
                }
                cost = offerStore.GetOfferCost();
            }
            else if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_BOOSTER_OFFERS)
            {
                SCUserBoosterPackInfo packInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                if (packInfo != null)
                {
                    cost = packInfo.GetPackCost();
                    // Extension cost when the pack can be extended and has been bought, as in
                    // BuyPack.
                    if(packInfo.CanExtend() && packInfo.HasPurchased())
                    {
                        cost = packInfo.GetPackCostExt();
                    }
                }
            }
            else if (!string.IsNullOrEmpty(packId))
            {
                SCCashStore cashStore = SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID(packId);
                SCCoinStore coinStore = SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID(packId);
                SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);

                if (cashStore != null)
                {
                    cost = cashStore.GetCashCost();
                }
                else if (coinStore != null)
                {
                    cost = coinStore.GetCoinCost();
                }
                else if (offerStore != null)
                {
                    cost = offerStore.GetOfferCost();
                }

            }

            return cost;
        }

        /// <summary>
        /// True for in-app offers, booster and combo purchases; offers popup, starter and shop
        /// packs give false. It reads mIAPPackType, so the answer matters only between
        /// BuyProductWithId and the reset at the end of a transaction.
        /// </summary>
        public bool isOfferPack()
        {
            bool result=false;

            if ((mIAPPackType==SCConsts.ShopInappPackType.INAPP_PURCHASE_INAPP_OFFERS) || (mIAPPackType==SCConsts.ShopInappPackType.INAPP_PURCHASE_BOOSTER_OFFERS) || (mIAPPackType==SCConsts.ShopInappPackType.INAPP_PURCHASE_COMBO_OFFERS))
            {
                result=true;
            }

            return result;
        }

        /// <summary>
        /// Returns the analytics dimension name for the current pack type, using the strings
        /// BuyPack sets. The id is always stripped, so one without the bundle identifier becomes
        /// empty before the lookups.
        /// </summary>
        public string getCustomDimensionForPurchase(string packId)
        {
            string customDimension = string.Empty;

            packId = GetPackId(packId);

            if (Instance.mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_OFFERS_POPUP)
            {
                //Personal Offer pack
                customDimension = string.Empty;
            }
            else if (Instance.mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_COMBO_OFFERS)
            {
                customDimension = "Offer_Combo_Packs";
            }
            else if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_INAPP_OFFERS)
            {
                SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);
                if (offerStore == null)
                {
                    offerStore = SCUserDetailsManager.Instance.GetInAppOfferInfo();
                }

                uint cashCount = offerStore.GetOfferCashCount();
                uint coinCount = offerStore.GetOfferCoinsCount();

                // Cash wins over coins; an offer with only goodies or nothing gives an empty
                // string.
                if (cashCount > 0)
                {
                    customDimension = "Offer_Cash_Packs";
                }
                else if (coinCount > 0)
                {
                    customDimension = "Offer_Coin_Packs";
                }
            }
            else if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_STARTER_OFFERS)
            {
                customDimension = "Starter_Packs";
            }
            else if (mIAPPackType == SCConsts.ShopInappPackType.INAPP_PURCHASE_BOOSTER_OFFERS)
            {
                customDimension = "Booster_Packs";
            }
            else
            {
                // Shop packs: cash store first, then coin store; an offer-store pack or an unknown
                // id gives an empty string.
                SCCashStore cashStore = SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID(packId);
                SCCoinStore coinStore = SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID(packId);
                SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);

                if (cashStore != null)
                {
                    customDimension = "Cash_Packs";
                }
                else if (coinStore != null)
                {
                    customDimension = "Coin_Packs";
                }
                else if (offerStore != null)
                {
                    customDimension="";
                }
            }

            return customDimension;
        }

    }
}
