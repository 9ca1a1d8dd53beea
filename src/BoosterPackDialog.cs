/*
 * Offers a booster pack for sale, or an extension of a pack the user already owns, and runs the
 * purchase. SetupScene registers the dialog as the in-app purchase delegate, fills the layout for
 * either a new offer or an extension, and starts a store price fetch for real-money packs. The buy
 * button either charges in-game cash directly or starts a store purchase, whose result comes back
 * through the delegate callbacks. mCanHandleTap blocks CloseDialog while a store purchase is
 * pending, and mCanShowAd decides whether an interstitial ad is shown when the dialog closes.
 * Update keeps the expiry countdown current and closes the dialog once the offer can no longer be
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
	public class BoosterPackDialog : DialogScene, SCInappPurchaseManagerDelegate
	{
		// Properties
		public Image mBoosterOfferIcon = null;
		public Image mBoostIcon = null;
		public Image mTimeIcon = null;
		public Image mUnlimitedBoostIcon = null;

		public Text mBuyText = null;
		public Text mExpireText = null;

		public Text mExpireTimeText = null;
		public Text mBoostPercentText = null;
		public Text mDescriptionText = null;
		public Text mActiveTimeText = null;
		public Text mActiveText = null;

		public Text mUnlimitedBoostText = null;
		public Text mHeaderText = null;

        // Buttons
		public Button mBuyButton = null;
		public Button mCloseButton = null;
        public Text mBuyNowText;

        
        // New Extend Btn for Booster Pack
        public Text mExtendBoosterText;

        //Animations
        public List<GameObject> mSparkleAnimList;

		// Members
		private SCUserBoosterPackInfo mBoosterPackInfo = null;

		/// <summary>
		/// Set to true by Initialize and to false while a store purchase is pending; CloseDialog
		/// does nothing while it is false.
		/// </summary>
		private bool mCanHandleTap = false;

		/// <summary>
		/// Cleared after any successful purchase so the interstitial ad is not shown on close.
		/// </summary>
		private bool mCanShowAd = true;

		public BoosterPackDialog()
		{
		}

		#region UnityScene
		protected void Start()
		{
			mBuyButton.onClick.AddListener(OnTappedBuyButton);
			mCloseButton.onClick.AddListener(OnTappedCloseButton);
		}

        public override void Awake()
        {
			base.Awake();

			// On devices other than iPad, hides the top menu and the main buttons while the dialog
			// is open; OnDestroy shows them again under the same condition.
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null && SCUtilities.IsDeviceIPad() == false)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true, false);
			}

			if (mBuyButton != null) mBuyButton.interactable = true;
			if (mCloseButton != null) mCloseButton.interactable = true;
        }

		public override void OnDestroy()
		{
			// Remove As Delegate
			SCInappPurchaseManager.Instance.RemoveSceneDelegate(this);
			
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null && SCUtilities.IsDeviceIPad() == false)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true, false);
			}

			base.OnDestroy();
		}
		#endregion
		
		protected void Update()
		{
			if (mBoosterPackInfo != null)
			{
				// Check for Off Offer Time
                if (mBoosterPackInfo.HasPurchased() == false && mBoosterPackInfo.CanDisplay() == true)
                {
					// For an unpurchased offer, the countdown runs to the end of the display
					// window, e.g. start 1000, duration 7200, now 5000 gives 3200.
					double displayTime = mBoosterPackInfo.GetDisplayStartTime() + mBoosterPackInfo.GetDisplayDuration() - SCGameTimeManager.Instance().GetCurrentTime();
					
					// Localization test
					string shortStringTime = SCUtilities.GetShortStringForTime(displayTime);
					string formatStr = CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_EXPR_NEW");

					if (mExpireTimeText.text != shortStringTime)
					{
						// Removes the %s placeholder from the localized text, because the time
						// itself is shown in the separate mExpireTimeText label.
						mExpireText.text = formatStr.Replace("%s", string.Empty);
						mExpireTimeText.text = shortStringTime;
					}
				}
				else if (mBoosterPackInfo.IsActive() == true && mBoosterPackInfo.CanExtend() == true)
				{
					// For an owned pack that can be extended, the countdown runs to the end of its
					// active period instead.
					double displayTime = mBoosterPackInfo.GetPurchasedTime() + mBoosterPackInfo.GetActiveDuration() - SCGameTimeManager.Instance().GetCurrentTime();

					// Localization test
					string shortStringTime = SCUtilities.GetShortStringForTime(displayTime);
					string formatStr = CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_EXPR_NEW");

					if (mExpireTimeText.text != shortStringTime)
					{
						mExpireText.text = formatStr.Replace("%s", string.Empty);
						mExpireTimeText.text = shortStringTime;
					}
				}
				else
				{
					// Close Dialog
					CloseDialog();
				}
			}
		}

		#region Initialize
		public void SetBoosterPackInfo(SCUserBoosterPackInfo inPackInfo)
		{
			mBoosterPackInfo = inPackInfo;
		}

		void Initialize()
		{
			mBoosterPackInfo = null;

			// Until Initialize runs, mCanHandleTap is false, so CloseDialog does nothing before
			// SetupScene.
			mCanHandleTap = true;
		}
		#endregion

		public void SetupScene(SCUserBoosterPackInfo inPackInfo)
		{
			// Registers for in-app purchase callbacks before any fetch is started below; OnDestroy
			// removes the registration.
			base.SetupScene();

			// Set As Delegate
			SCInappPurchaseManager.Instance.SetSceneDelegate(this);

			Initialize();
			SetBoosterPackInfo(inPackInfo);

            // Hides every sparkle object on setup; nothing in this class turns them back on.
            for (int sparkleIndex = 0; sparkleIndex < mSparkleAnimList.Count; sparkleIndex++)
            {
                mSparkleAnimList[sparkleIndex].SetActive(false);
            }

			if (mBoosterPackInfo != null)
			{
				// Set Booster Offer Image
				UIUtilities.FillImage(mBoosterOfferIcon, mBoosterPackInfo.GetIconPath(), null, "gen_texture/", true);

                // Required to update localized image
                mBoosterOfferIcon.gameObject.SetLocalizedImagePath(mBoosterPackInfo.GetIconPath());

				// Set Active Icon
				mBoostIcon.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeFixed) || mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeProgression) || mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeAccelerate) || mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeSpecialOffer) || mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeLevelPlus2));

				// XP/Progression
				mBoostPercentText.text = string.Empty;
				// Applies the configured text settings first and then overwrites the content; the
				// same pattern is used for the other labels.
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBoostPercentText, "boost_prcnt", false, false, false);
				mBoostPercentText.text = mBoosterPackInfo.GetMultiplierDescription();
				mBoostPercentText.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeFixed) || mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeProgression) || mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeAccelerate) || mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeSpecialOffer) || mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeLevelPlus2));

				mUnlimitedBoostIcon.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeUnlimited));
				mUnlimitedBoostText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mUnlimitedBoostText, "boost_unlmtd", false, false, false);
				mUnlimitedBoostText.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeUnlimited));

				// Buy Text
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyText, "boost_buy", false, false, false);
				
				// Description
				mDescriptionText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "boost_desc", false, false, false);
				
				// Active Time Text
				mActiveTimeText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mActiveTimeText, "boost_act_tme", false, false, false);

				// Active Text
				mActiveText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mActiveText, "boost_active", false, false, false);

				// Expiration Text
				mExpireText.text = string.Empty;
				
				// New Temp Header
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "boost_dlg_hdr", false, false, false);

                // Check if we should show booster pack extend, swap text, swap image, swap product id
                if (mBoosterPackInfo.HasPurchased() == true)
                {
					// An already purchased pack is presented as an extension offer, using the
					// extension description, duration, price and product id.
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mExtendBoosterText, "boost_extnd_txt", false, false, false);

					// New Temp Header
					mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SPL_OFR_HDR");
					
					// Expire Text
					mExpireText.gameObject.SetActive(false);

					List<string> extendedPackDesc = mBoosterPackInfo.GetBoosterPackExtendDescription();

					// Description
					mDescriptionText.text = extendedPackDesc[0];
					mExtendBoosterText.gameObject.SetActive(true);
					mExtendBoosterText.text = extendedPackDesc[1];
					
					// Shows the extra time the extension adds, prefixed with a plus sign.
					mActiveTimeText.text = "+" + SCUtilities.GetShortStringForTime(mBoosterPackInfo.GetActiveDurationExt());
					
					// Set Cost
					mBuyText.SetText(string.Format("${0:N}", mBoosterPackInfo.GetPackCostExt()));

					// Records on the pack that the extension dialog has been shown.
					mBoosterPackInfo.SetShownExtentendDialog(true);
                }
                else
                {
                    // Expire Text
                    SCTextConfigManager.Instance().ApplyTextToTextComponent(mExpireText, "boost_expr_tme", false, false, false);
                    
                    // Active Time
                    mActiveTimeText.text = SCUtilities.GetShortStringForTime(mBoosterPackInfo.GetActiveDuration());
												
					// Time left on the offer, inserted into the localized BOOST_EXPR format
					// through CStringWithFormat.
					string offerTimeLeft = SCUtilities.GetShortStringForTime(mBoosterPackInfo.GetDisplayStartTime() + mBoosterPackInfo.GetDisplayDuration() - SCGameTimeManager.Instance().GetCurrentTime());
					string formatString = CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_EXPR");
					string expireString = Neuron.CUtilities.CStringWithFormat(formatString, new object[] {offerTimeLeft});
					mExpireText.text = expireString;

					// Description
					mDescriptionText.text = mBoosterPackInfo.GetDescription();

					// Set Cost
					mBuyText.SetText(string.Format("${0:N}", mBoosterPackInfo.GetCurrencyAmount()));
				}

				// Do an Initial Check and Fetch
				if (mBoosterPackInfo.GetCurrencyType() == SCCurrencyType.eSCCurrencyMoney)
				{
					// For real-money packs, starts fetching the store product now so that its
					// price can replace the placeholder price before the user taps buy.
					FetchPack();
				}
			}
			
			// Request an Ad
			SCAdManager.Instance.LoadInterstiaialAd(SCInterstitialAdConfigId.eSCInterstitialAdConfigIdIAP);
		}
		
		public void OnTappedBuyButton()
		{
			if (mBoosterPackInfo != null)
			{
				// Check the Purchase Type
				if (mBoosterPackInfo.GetCurrencyType() == SCCurrencyType.eSCCurrencyMoney)					
				{
					// The same id choice is used in UpdateAmountText and FetchPack: the extension
					// product for a purchased pack, otherwise the base product.
					string packId = (mBoosterPackInfo.HasPurchased() == true) ? mBoosterPackInfo.GetPackIdExt() : mBoosterPackInfo.GetPackId();
					// Get Pack from Here
					if (SCInappPurchaseManager.Instance.IsProductFetchedWithId(packId) == true)
					{						
						// Buy Booster Pack
						SCInappPurchaseManager.Instance.BuyProductWithId(packId, SCConsts.ShopInappPackType.INAPP_PURCHASE_BOOSTER_OFFERS);

						// Set Tap As Handled
						mCanHandleTap = false;
						
						// The buy button stays disabled until TransactionFailed or
						// TransactionRemoved re-enables it, or until TransactionSuccessful closes
						// the dialog.
						if (mBuyButton != null) mBuyButton.interactable = mCanHandleTap;
					}
					else
					{
						// If the product has not been fetched yet, this tap only starts the fetch,
						// and the user must tap again after the price arrives.
						FetchPack();
					}
				}
				else if (mBoosterPackInfo.GetCurrencyType() == SCCurrencyType.eSCCurrencyCash)
				{
					// Do Cash Purchase
					if (SCUserDetailsManager.Instance.GetCashCount() >= mBoosterPackInfo.GetCurrencyAmount())
					{
						SCUserDetailsManager.Instance.SpendCash(mBoosterPackInfo.GetCurrencyAmount());
						SCOfferManager.Instance.BoosterPackPurchaseDidComplete();

						SCUtilities.ShowAlertDialogForString("PURCHASE_SUCCESSFUL", mBoosterPackInfo.GetPurchasedDescription());
						
						// Do not show the ad
						mCanShowAd = false;
						
						CloseDialog();
					}
					else
					{
						// When the user does not have enough cash, opens the cash in-app store and
						// leaves this dialog open.
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
					}
				}
			}
		}
		
		public void OnTappedCloseButton()
		{
			CloseDialog();
		}
		
		public override void CloseDialog()
		{
            // Ignores every close request, including the automatic one from Update, while a store
            // purchase is pending.
            if (mCanHandleTap == true)
            {
				// Disables both buttons first so that no further taps arrive while the dialog is
				// closing.
				if (mBuyButton != null) mBuyButton.interactable = false;

				if (mCloseButton != null) mCloseButton.interactable = false;

                // Refreshes the booster pack panel so that it shows any purchase made in this
                // dialog.
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateBoosterPackPanel();
			
			    if (mCanShowAd == true)
			    {
				    // Try to Show Ad
				    SCAdManager.Instance.ShowInterstiaialAd(SCInterstitialAdConfigId.eSCInterstitialAdConfigIdIAP);
			    }

                base.CloseDialog();
            }
		}

		#region Fetch
		public void UpdateAmountText()
		{
			string packId = (mBoosterPackInfo.HasPurchased() == true) ? mBoosterPackInfo.GetPackIdExt() : mBoosterPackInfo.GetPackId();
			string offerString = SCInappPurchaseManager.Instance.GetProductCostString(packId);
			// Keeps the price set in SetupScene when the store has no price string for the
			// product.
			if (string.IsNullOrEmpty(offerString) == false)
			{
				mBuyText.text = offerString;
			}
		}

		public void FetchPack()
		{
			// Product Buy Text
			// Get Purchase Text
			string packId = (mBoosterPackInfo.HasPurchased() == true) ? mBoosterPackInfo.GetPackIdExt() : mBoosterPackInfo.GetPackId();
			// An empty product id means no store fetch is made.
			if (packId.Length > 0)
			{
				// Check for Product
				if (SCInappPurchaseManager.Instance.IsProductFetchedWithId(packId) == false)
				{
					// Do Request and Wait
					SCInappPurchaseManager.Instance.FetchInappPurchaseProduct(packId);
				}
				else
				{
					// When the product was already fetched, the price is shown at once; otherwise
					// ProductsFetchCompleted updates it when the fetch finishes.
					UpdateAmountText();
				}
			}
		}
		#endregion
		
		#region SCInappPurchaseManagerDelegate
		public void ProductsFetchStarted()
		{
			// Shows the no-internet alert only when the device is offline; a fetch that starts
			// while online shows nothing.
			if (SCNetworkInterface.Instance().IsConnectedToNetwork() == false)
			{
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
		}
		
		public void ProductsFetchCompleted()
		{
			UpdateAmountText();
		}
		
		public void ProductsFetchFailed()
		{
			if (SCNetworkInterface.Instance().IsConnectedToNetwork() == false)
			{
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
		}
		
		public void TransactionSuccessful()
		{			
			// Do not show the ad
			mCanShowAd = false;
			// Handle Tap
			mCanHandleTap = true;

			CloseDialog();
		}
				
		public void TransactionFailed()
		{
			// A failed or removed transaction re-enables the buy button so the user can try again,
			// and allows the dialog to close.
			mCanHandleTap = true;
			
			if (mBuyButton != null) mBuyButton.interactable = mCanHandleTap;
		}

		public void TransactionRemoved()
		{
			mCanHandleTap = true;
			
			if (mBuyButton != null) mBuyButton.interactable = mCanHandleTap;
		}
		#endregion
	}
}
