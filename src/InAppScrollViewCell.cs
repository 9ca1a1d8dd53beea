/*
 * Fills one row of an in-app store scroll list from a store offer object, with the layout
 * depending on the tab: cash, coins, goodies trade or chef hats. SetInAppDetail casts the offer to
 * that tab's store type and reads its price, image, discount and per-level count. It writes the
 * labels and images, then switches on the buttons, icons and backgrounds that tab shows. On the
 * trade tab's first cell it shows a max-limit panel through RefreshGoodiesCount, which reads the
 * next goodies limit from game config; UpdateGoodiesMaxCount reruns only that refresh. Start
 * applies text configs per device, and OnDestroy clears the image materials.
 */
using GameDataEditor;using Neuron;using Facebook;using System.Collections;using Com.P31.ClearSky;using Mixpanel;using FullInspector;using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;using UnityEngine;using UnityEngine.UI;

namespace StarChef
{
	public class InAppScrollViewCell : ScrollViewCell
	{
		/// <summary>
		/// Background shown only on the first trade-tab cell, where the goodies max-limit panel
		/// appears; RefreshGoodiesCount disables its Button once no further limit exists.
		/// </summary>
		public GameObject		mGoodyTabIncBgGO;
		/// <summary>
		/// Background turned on only for the chef hats tab.
		/// </summary>
		public GameObject		mChefHatTabBgGO;
		/// <summary>
		/// Hidden by RefreshGoodiesCount when the limit is reached; SetInAppDetail turns it back on
		/// each time it fills the cell.
		/// </summary>
		public GameObject		mPurchaseButtonGO;
		public Text 			mBuyButtonPriceText;
		public Text 			mBuyButtonCashReqText;
		public Image			mBuyButtonCashIconGO;
		public Text				mSpeedUpCashText;
		public Text				mPackCountText;
		public Text 			mMaxLimitText;
		public Image			mItemIcon;
		public GameObject		mChefHatIcon;

		void OnEnable()
		{
		
		}

		public override void Start()
		{
			base.Start();
			// The price and cash labels use separate text config keys for iPad and for other
			// devices, while the pack count and max-limit labels use one key on all devices.
			if(SCUtilities.IsDeviceIPad())
			{
				SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mBuyButtonPriceText, "inapp_scene_pack_price", true, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mBuyButtonCashReqText, "inapp_scene_pack_cash", true, false, false);
			}
			else
			{
				SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mBuyButtonPriceText, "inapp_scene_pack_price_ipn", true, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mBuyButtonCashReqText, "inapp_scene_pack_cash_ipn", true, false, false);
			}
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mPackCountText, "inapp_scene_pack_reward", true, false, false);

			SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mMaxLimitText, "inapp_scene_ask_friend", true, false, false);


			// Keeps icons of varying sizes from being stretched to the image rect.
			this.mItemIcon.preserveAspect = true;
			this.mChefHatIcon.GetComponent<Image>().preserveAspect = true;
		}

		public void OnDestroy()
		{
			// Removes the materials from both images when the cell is destroyed.
			mCellImage.material = null;
			mBuyButtonCashIconGO.material = null;
		}

		public override void OnCellSelected( bool highlightCell )
		{
			// Always passes false, so the base selection logic never highlights this cell,
			// whatever the caller asks.
			base.OnCellSelected( false );

		}

		/// <summary>
		/// Reruns the max-limit refresh without rebinding the offer, updating the same labels and
		/// buttons the first trade cell uses.
		/// </summary>
		public void UpdateGoodiesMaxCount()
		{
			RefreshGoodiesCount();
		}

		/// <summary>
		/// inOfferdetail must be the store type that matches tabName, or the cast throws; a null
		/// offer leaves every value empty. On the trade tab, cellIndex 0 is the default goodies
		/// pack. inShouldTakeTap only sets button interactivity for tabs other than trade and chef
		/// hats.
		/// </summary>
		public void SetInAppDetail (object inOfferdetail, SCInAppTabNames tabName, int cellIndex, bool inShouldTakeTap )
		{
			mCellObject = inOfferdetail;

			string imagepath	= string.Empty;
			string cashvalue	= string.Empty;
			string rewardvalue	= string.Empty; 
			UInt32 discount;
			string pricevalue	= string.Empty;
			string packName = string.Empty;
			int itemID = 0;

			SCInappPurchaseManager purchaseManager = SCInappPurchaseManager.Instance;

			// Starts from a baseline; the branches after the switch turn on only what each tab
			// shows.
			mSelectionGO.SetActive(false);
			mGoodyTabIncBgGO.SetActive(false);
			mChefHatTabBgGO.SetActive(false);
			mPurchaseButtonGO.SetActive(true);

			switch(tabName)
			{
			case SCInAppTabNames.eSCInAppTabCash:
				SCCashStore cashStore = null;
				if(inOfferdetail != null)
				{
					cashStore = (SCCashStore)inOfferdetail;
				}
				if(cashStore != null)
				{
					string cashStoreID = cashStore.GetCashStoreID();
					
					// When the purchase manager returns an empty string, the price falls back to
					// the configured cost with a dollar sign in front.
					pricevalue = purchaseManager.GetProductCostString(cashStoreID);
					if(pricevalue.Length == 0)
					{
						pricevalue = "$" + cashStore.GetCashCost().ToString().Trim();
					}
					packName = purchaseManager.GetProductPackName(cashStoreID);
					
					imagepath=cashStore.GetCashPackImage();
					discount = (UInt32)cashStore.GetCashPackDiscount();
					
					UInt32 level = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// The reward count is raised by the discount percent and formatted with group
					// separators and no decimals: 1000 cash at discount 20 gives 1000 × 1.2 =
					// 1200, shown as "1,200" under a culture that groups with commas.
					rewardvalue = string.Format("{0:n0}",((double)(cashStore.GetCashCount(level)) * (1 + ((double)discount/100)))); // Calculating with discount
					
					cashvalue = string.Format("% {0:n2}", cashStore.GetCashCost());
					
					UIUtilities.FillImage(mItemIcon, "assets/images/ui_graphics/gameplay_scene/cash_icon.png", null, "gen_texture/");
					mNameText.text=rewardvalue;
					mBuyButtonPriceText.text=pricevalue;
					UIUtilities.FillImage(mCellImage, imagepath, null, "gen_texture/");
				}
				break;
			case SCInAppTabNames.eSCInAppTabCoins:
				
				SCCoinStore coinStore = null;
				if(inOfferdetail != null)
				{
					coinStore = (SCCoinStore)inOfferdetail;
				}
				if(coinStore != null)
				{
					string coinStoreId = coinStore.GetCoinStoreID();
					pricevalue = purchaseManager.GetProductCostString(coinStoreId);
					if(pricevalue.Length == 0)
					{
						pricevalue = "$" + coinStore.GetCoinCost().ToString().Trim();
					}
					packName = purchaseManager.GetProductPackName(coinStoreId);
					
					imagepath=coinStore.GetCoinPackImage();
					discount = coinStore.GetDiscountPercent();
					
					UInt32 coinLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					rewardvalue = string.Format("{0:n0}",((double)(coinStore.GetCoinCount(coinLevel)) * (1 + ((double)discount/100)))); // Calculating with discount
					
					cashvalue = string.Format("$ {0:02}", coinStore.GetCoinCost());
					
					mNameText.text=rewardvalue;
					mBuyButtonPriceText.text=pricevalue;
					
					UIUtilities.FillImage(mItemIcon, "assets/images/ui_graphics/gameplay_scene/coin_icon.png", null, "gen_texture/");
					UIUtilities.FillImage(mCellImage, imagepath, null, "gen_texture/");
				}
				break;
			case SCInAppTabNames.eSCInAppTabTrade:
				SCGoodieStore goodieStore = null;
				if(inOfferdetail != null)
				{
					goodieStore = (SCGoodieStore)inOfferdetail;
				}
				if(goodieStore != null)
				{
					if (cellIndex == 0)
					{
						packName = CLocalizationManager.Instance().GetLocalizedStringForKey(goodieStore.GetGoodieBoxName(), string.Empty);
					}
					else
					{
						packName = CLocalizationManager.Instance().GetLocalizedStringForKey(goodieStore.GetGoodieBoxName(), string.Empty);
					}

					imagepath = goodieStore.GetGoodiePackImage();
					discount = (UInt32)goodieStore.GetGoodieDiscount();
					// Stays the literal "Ask friends" when the level's count is 0.
					rewardvalue = "Ask friends";
					UInt32 goodieLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					UInt32 count = goodieStore.GetGoodieCount(goodieLevel);
					if(count > 0)
					{
						rewardvalue = string.Format("{0:n0}",((double)(count) * (1 + ((double)discount/100)))); // Calculating with discount
					}
					
					float valCashCost = goodieStore.GetGoodieCost();
					// The default pack (cellIndex 0) shows "Ask"; other packs show the cost
					// truncated to a whole number, so 12.7 becomes "12".
					pricevalue = "Ask"; 
					if(cellIndex != 0) //Not the Default goodies
					{
						cashvalue =  string.Format("{0}", (UInt32)valCashCost);
						pricevalue = cashvalue;
					}
					

					
					mNameText.text=rewardvalue;
					mSpeedUpCashText.text = pricevalue;
					
					UIUtilities.FillImage(mItemIcon, "assets/images/ui_graphics/gameplay_scene/goodies_icon.png", null, "gen_texture/");
					UIUtilities.FillImage(mCellImage, imagepath, null, "gen_texture/");
				}
				break;
			case SCInAppTabNames.eSCInAppTabChefHats:
				SCChefHatsStore chefHatStore = null;
				if(inOfferdetail != null)
				{
					chefHatStore = (SCChefHatsStore)inOfferdetail;
				}
				if(chefHatStore != null)
				{
					packName = CLocalizationManager.Instance().GetLocalizedStringForKey(chefHatStore.GetChefHatsBoxName(), string.Empty);
					imagepath = chefHatStore.GetChefHatsPackImage();
					discount = chefHatStore.GetChefHatsDiscount();
					// Unlike the other stores, the chef hat count does not depend on the player's
					// level; rewardvalue stays empty when the count is 0.
					UInt32 chefHatCount = chefHatStore.GetChefHatsCount();
					if(chefHatCount > 0)
					{
						rewardvalue = string.Format("{0:n0}",((double)(chefHatCount) * (1 + ((double)discount/100)))); // Calculating with discount
					}
					
					float chefHatCost = chefHatStore.GetChefHatsCost();
					cashvalue =  string.Format("{0}", (UInt32)chefHatCost);
					pricevalue = cashvalue;
					itemID = chefHatStore.GetChefHatsID();
					mNameText.text=rewardvalue;
					mSpeedUpCashText.text = pricevalue;
					UIUtilities.FillImage(mCellImage, imagepath, null, "gen_texture/");
				}
				break;
			default:
				break;
			}
			
			// Replaces whatever the switch wrote into mNameText, so the name label ends up with
			// the pack name and the reward text goes to mPackCountText.
			mNameText.text=packName;
			mPackCountText.text=rewardvalue;

			// The trade and chef hat tabs show the cost in the cash-requirement label next to the
			// cash icon; the other tabs show the store price label instead.
			if(tabName == SCInAppTabNames.eSCInAppTabTrade) 
			{
				mSelectionGO.SetActive(true);
				this.mBuyButtonCashReqText.gameObject.SetActive(true);
				this.mBuyButtonCashReqText.text=pricevalue;
				this.mBuyButtonPriceText.gameObject.SetActive(false);
				if (cellIndex != 0)  //Max Limit for Larger goody packs
				{
					mSelectionGO.SetActive(true);
					mSelectionGO.GetComponent<Button>().interactable = true;
					this.mBuyButtonCashIconGO.gameObject.SetActive(true);

					this.mMaxLimitText.gameObject.SetActive(false);
					this.mPackCountText.gameObject.SetActive(true);
					mGoodyTabIncBgGO.SetActive(false);
					mChefHatTabBgGO.SetActive(false);
					this.mItemIcon.gameObject.SetActive(true);
					mChefHatIcon.gameObject.SetActive(false);
				}
				else
				{
					// The default goodies cell becomes the max-limit panel: pack count and item
					// icon hidden, selection off, and RefreshGoodiesCount overwrites the cash
					// label with the cost of raising the limit.
					mGoodyTabIncBgGO.SetActive(true);
					this.mBuyButtonCashIconGO.gameObject.SetActive(true);
					this.mBuyButtonCashReqText.gameObject.SetActive(true);
					this.mPackCountText.gameObject.SetActive(false);
					this.mItemIcon.gameObject.SetActive(false);
					mChefHatIcon.gameObject.SetActive(false);
					mSelectionGO.SetActive(false);
					mGoodyTabIncBgGO.SetActive(true);
					mChefHatTabBgGO.SetActive(false);
					this.RefreshGoodiesCount();
				}
			}
			else if(tabName == SCInAppTabNames.eSCInAppTabChefHats)
			{
				mChefHatTabBgGO.SetActive(true);
				mChefHatTabBgGO.SetActive(true);
				this.mBuyButtonCashReqText.gameObject.SetActive(true);
				this.mBuyButtonCashReqText.text=pricevalue;
				this.mBuyButtonPriceText.gameObject.SetActive(false);
				this.mBuyButtonCashIconGO.gameObject.SetActive(true);
				this.mMaxLimitText.gameObject.SetActive(false);			
				this.mPackCountText.gameObject.SetActive(true);
				this.mItemIcon.gameObject.SetActive(false);
				mChefHatIcon.gameObject.SetActive(true);
			}
			else //Speed Ups
			{
				mSelectionGO.SetActive(true);
				// Only these tabs let the caller decide whether a tap registers.
				mSelectionGO.GetComponent<Button>().interactable = inShouldTakeTap;
				this.mBuyButtonPriceText.gameObject.SetActive(true);
				this.mBuyButtonPriceText.text=pricevalue;
				this.mBuyButtonCashReqText.gameObject.SetActive(false);
				this.mBuyButtonCashIconGO.gameObject.SetActive(false);
				this.mMaxLimitText.gameObject.SetActive(false);
				this.mPackCountText.gameObject.SetActive(true);
				this.mItemIcon.gameObject.SetActive(true);
				mChefHatIcon.gameObject.SetActive(false);
			}
	    }

		/// <summary>
		/// Leaves mMaxLimitText active in both branches. A next limit above 0 shows its raise cost
		/// and a localized template filled with the limit and GetNextGoodiesMaxLimitLevel. A limit
		/// of 0 hides the cash controls, selection and purchase button, and shows the limit-reached
		/// text.
		/// </summary>
		void RefreshGoodiesCount()
		{
			UInt32 nextMaxLimit = SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimit();
			string limiText = string.Empty;
			this.mMaxLimitText.gameObject.SetActive(true);
			if(nextMaxLimit > 0)
			{
				UInt32 cashValue =  SCGameVariablesConfigManager.Instance().GetCashValueToIncreaseMaxLimit();
				// Whole number with group separators, for example 2500 shown as "2,500".
				this.mBuyButtonCashReqText.text = string.Format("{0:n0}", cashValue);
				
				string maxLimitText = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_MAX_LIMIT", string.Empty);
				maxLimitText = Neuron.CUtilities.CStringWithFormat(maxLimitText,SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimit(), SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimitLevel());
				limiText = maxLimitText;
			}
			else
			{
				this.mBuyButtonCashIconGO.gameObject.SetActive(false);
				this.mBuyButtonCashReqText.gameObject.SetActive(false);
				mSelectionGO.SetActive(false);
				limiText = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_MAX_LIMIT_REACHED", string.Empty);

				mGoodyTabIncBgGO.GetComponent<Button>().interactable = false;
				mPurchaseButtonGO.SetActive(false);


			}
			this.mMaxLimitText.text = limiText;
		}
	}
}
