/*
 * Turns game happenings into analytics calls. Almost every public method passes a fixed event name
 * and alternating attribute names and values to TagEvent. TagEvent turns each value into
 * invariant-culture text and hands the map to Localytics, and many events also add the player's
 * current level through PlayerLevel. Custom dimensions go through SetCustomDimension, which skips
 * the call when Localytics already holds the same value. Two ad-impression methods call Apsalar
 * directly instead. The only state kept between calls is the pending cash-bypass item, set by
 * SetBypassGlobalVariables and read by SendBypassWithCashEvents.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Prime31;

namespace StarChef
{
	/// <summary>
	/// Reports the game's analytics: Localytics custom dimensions that describe the player, and named
	/// events with their attributes (Apsalar for the ad impressions it tracks).
	/// </summary>
	public partial class SCEventManager
	{
		/// <summary>
		/// Localytics custom dimension slots, one per player trait; slot 6, for community events,
		/// is declared further down.
		/// </summary>
		private const int kLevelDimension = 0;
		private const int kIAPDimension = 1;
		private const int kIAPPackDimension = 2;
		private const int kPlatformDimension = 3;
		private const int kGameConfigDimension = 4;
		private const int kRobinhoodConfigDimension = 5;
		/// <summary>
		/// PlayerPrefs key under which the last bought pack type survives restarts;
		/// CheckAndSetInitialIAPPackCustomDimension reads it back.
		/// </summary>
		private const string kIAPPackDimensionKey = "iap_pack_dimension";

		private static readonly SCEventManager instance = new SCEventManager();

		/// <summary>
		/// What the next cash bypass buys. It is empty and 0 until SetBypassGlobalVariables runs,
		/// and it stays the same for every later bypass event until it is set again.
		/// </summary>
		private string mBypassItemName = string.Empty;

		private int mBypassItemCount = 0;

		/// <summary>
		/// What a simple purchase event reports.
		/// </summary>
		public enum SCValueForSimplePurchaseEvent
		{
			/// <summary>
			/// Starts at 1, so a zero value names no member.
			/// </summary>
			eSCItemUse = 1,
		}

		/// <summary>
		/// Count defaults to 1 for a single item; Price is reported as given.
		/// </summary>
		public void SendVirtualItemPurchaseEvent(string inItemId, string inCurrency, int inPrice, int inCount = 1)
		{
			TagEvent("Virtual_Item_Purchase", "Item", inItemId, "Currency", inCurrency, "Price", inPrice, "Count", inCount, "Level", PlayerLevel());
		}

		public void SendSimplePurchaseEvent(int inItemType, string inItemId, int inValue)
		{
			TagEvent("Simple_Purchase", "Type", inItemType, "Item", inItemId, "Value", inValue);
		}

		/// <summary>
		/// inAction 2: the waiters serve inServings on skates.
		/// </summary>
		public void SendWaiterRealtedEvents(int inAction, int inServings)
		{
			TagEvent("Waiter", "Action", inAction, "Servings", inServings, "Level", PlayerLevel());
		}

		public void SendChefHatSinkEvent(int inReason, int inHatId, int inHats, int inCount, string inItem)
		{
			TagEvent("Chef_Hat_Sinks", "Reason", inReason, "Hat", inHatId, "Hats", inHats, "Count", inCount, "Item", inItem, "Level", PlayerLevel());
		}

		public void SendCoinSinksByLevelEvent(int inSink, int inAmount)
		{
			TagEvent("Coin_Sinks", "Sink", inSink, "Amount", inAmount, "Level", PlayerLevel());
		}

		public void SendInstantOptionUsedEvent(int inOption, string inPurpose, int inCash)
		{
			TagEvent("Instant_Option_Used", "Option", inOption, "Purpose", inPurpose, "Cash", inCash, "Level", PlayerLevel());
		}
		public void SendCurrencyGivenEvent(string inCurrency, int inAmount)
		{
			TagEvent("Currency_Given", "Currency", inCurrency, "Amount", inAmount, "Level", PlayerLevel());
		}

		public static SCEventManager Instance
		{
			get { return instance; }
		}

		#region Custom dimensions
		public void CheckAndSetInitialLevelCustomDimension()
		{
			SetCustomDimension(kLevelDimension, PlayerLevel().ToString());
		}

		public void CheckAndSetInitialIAPCustomDimension()
		{
			// Reduces purchase history to one of two labels, "Payer" or "Non_Payer".
			SetCustomDimension(kIAPDimension, SCUserDetailsManager.Instance.HasMadeInApp() ? "Payer" : "Non_Payer");
		}

		/// <summary>
		/// The kind of pack last bought, kept across launches; "None" before any purchase.
		/// </summary>
		public void CheckAndSetInitialIAPPackCustomDimension()
		{
			SetCustomDimension(kIAPPackDimension, PlayerPrefs.GetString(kIAPPackDimensionKey, "None"));
		}

		public void CheckAndSetPlatformCustomDimension()
		{
			// The dimension text is the enum member name of Application.platform, for example
			// "Android" or "IPhonePlayer".
			SetCustomDimension(kPlatformDimension, Application.platform.ToString());
		}

		public void SetIAPPackCustomDimension(string inPackType)
		{
			// Saved before sending, so on the next launch CheckAndSetInitialIAPPackCustomDimension
			// restores the same value.
			PlayerPrefs.SetString(kIAPPackDimensionKey, inPackType);
			SetCustomDimension(kIAPPackDimension, inPackType);
		}

		/// <summary>
		/// The id of the game config the player runs on.
		/// </summary>
		public void SetGameConfigCustomDimension(int inConfigId)
		{
			// Sent as the decimal text of the id; a different config id overwrites the slot.
			SetCustomDimension(kGameConfigDimension, inConfigId.ToString());
		}

		/// <summary>
		/// The SegTar segment config that overrides the game config, or "Default_Config".
		/// </summary>
		public void SetRobinhoodConfigOverrideCustomDimension(string inConfigName)
		{
			SetCustomDimension(kRobinhoodConfigDimension, inConfigName);
		}

		private void SetCustomDimension(int inDimension, string inValue)
		{
			// Comparing first leaves Localytics untouched when the slot already holds the value,
			// so the CheckAndSet methods can run on every launch without resending.
			if(Localytics.getCustomDimension(inDimension) != inValue)
			{
				Localytics.setCustomDimension(inDimension, inValue);
			}
		}
		#endregion

		#region Config
		public void SendConfigSelectionEvent(int inConfigId)
		{
			TagEvent("Config_Selection", "Config_Id", inConfigId, "Level", PlayerLevel());
		}

		/// <summary>
		/// A failure met while talking to the server or reading what it sent: the steps named in
		/// inAction, such as the failing method and the error.
		/// </summary>
		public void SendServerEvent(List<string> inAction)
		{
			// Steps are joined in order: ["LoadConfig", "Timeout"] gives "LoadConfig | Timeout",
			// and an empty list gives an empty Action.
			TagEvent("Server_Event", "Action", string.Join(" | ", inAction), "Level", PlayerLevel());
		}
		#endregion

		#region Purchases
		public void SendFirstPurchaseEvent()
		{
			TagEvent("First_Purchase", "Level", PlayerLevel());
		}

		public void SendIndividualInAppEvents(int inLocationType, int inPackLevel, int inBalance, int inBonus)
		{
			TagEvent("InApp_Individual", "Location", inLocationType, "Pack_Level", inPackLevel, "Balance", inBalance, "Bonus", inBonus, "Level", PlayerLevel());
		}

		public void SendInAppEvents(string inPackName, string inBoxName, int inCurrencyType, uint inAmount, double inCost, double inLocalCost, string inCurrencyCode, bool inIsSuccessful, string inProductId, int inBuyingLocation, bool inIsFirstPurchase)
		{
			// Cost and Local_Cost go out as invariant text with a dot decimal, so 0.99 stays
			// "0.99" on any device locale; bools become "True" or "False".
			TagEvent("InApp_Purchase", "Pack", inPackName, "Box", inBoxName, "Currency_Type", inCurrencyType, "Amount", inAmount, "Cost", inCost, "Local_Cost", inLocalCost,
				"Currency", inCurrencyCode, "Success", inIsSuccessful, "Product", inProductId, "Location", inBuyingLocation, "First_Purchase", inIsFirstPurchase, "Level", PlayerLevel());
		}

		public void SendInAppStorePackPurchasedEvent(int inProductType, string inPackName, double inCost, bool inIsSuccessful)
		{
			// Unlike InApp_Purchase, this event carries no level and no currency code.
			TagEvent("InApp_Store_Pack", "Product_Type", inProductType, "Pack", inPackName, "Cost", inCost, "Success", inIsSuccessful);
		}

		public void SendRecipeCookedEvent(string inStationName, string inRecipeName, bool inIsCooked, bool inIsSpedUp = false, int inCount = 0)
		{
			TagEvent("Recipe_Cooked", "Station", inStationName, "Recipe", inRecipeName, "Cooked", inIsCooked, "Sped_Up", inIsSpedUp, "Count", inCount, "Level", PlayerLevel());
		}

		/// <summary>
		/// Uses the same event name as the int overload above, but reports Type and Item instead of
		/// Option and Purpose, with the type given as its enum member name.
		/// </summary>
		public void SendInstantOptionUsedEvent(SCInstantType inType, string inItemName, int inCash)
		{
			TagEvent("Instant_Option_Used", "Type", inType, "Item", inItemName, "Cash", inCash, "Level", PlayerLevel());
		}

		public void SendApplianceSlotUpgradeEvent(string inStationName, int inSlotNumber)
		{
			TagEvent("Appliance_Slot_Upgrade", "Station", inStationName, "Slot", inSlotNumber, "Level", PlayerLevel());
		}

		public void SendIngrediantAddedToCartEvent(string inStationName, string inIngredientName, int inCount)
		{
			TagEvent("Ingredient_Added_To_Cart", "Station", inStationName, "Ingredient", inIngredientName, "Count", inCount);
		}

		public void SendFacebookOpenGraphShareEvent(int inType)
		{
			TagEvent("Facebook_Share", "Type", inType, "Level", PlayerLevel());
		}

		public void SendFacebookOpenGraphShareFAILEvent(int inType, int inErrorCode)
		{
			TagEvent("Facebook_Share_Fail", "Type", inType, "Error", inErrorCode);
		}

		public void SendOfferPackPurchasedEvent(string inOfferName)
		{
			TagEvent("Offer_Pack_Purchased", "Offer", inOfferName, "Level", PlayerLevel());
		}

		public void SendStarterPackPurchaseEvents(string inPackId, double inTimeTaken, bool inIsSuccessful)
		{
			// Math.Round rounds halves to even, so 12.5 seconds reports "12" and 13.5 reports
			// "14".
			TagEvent("Starter_Pack_Purchase", "Pack", inPackId, "Seconds_To_Buy", Math.Round(inTimeTaken), "Success", inIsSuccessful);
		}

		public void SendCashSourcesByLevel(int inSource, int inAmount)
		{
			TagEvent("Cash_Sources", "Source", inSource, "Amount", inAmount, "Level", PlayerLevel());
		}

		public void SendCashSinksByLevelEvent(int inSink, int inAmount)
		{
			TagEvent("Cash_Sinks", "Sink", inSink, "Amount", inAmount, "Level", PlayerLevel());
		}

		/// <summary>
		/// What the next cash bypass buys: the item's name and how many.
		/// </summary>
		public void SetBypassGlobalVariables(string inItemName, int inCount)
		{
			mBypassItemName = inItemName;
			mBypassItemCount = inCount;
		}

		public void SendBypassWithCashEvents(int inCash)
		{
			// Reads the item set by SetBypassGlobalVariables. If that is not called first, the
			// item and count of an earlier bypass are reported.
			TagEvent("Bypass_With_Cash", "Item", mBypassItemName, "Count", mBypassItemCount, "Cash", inCash, "Level", PlayerLevel());
		}

		public void SendOutofCurrencyEvent(SCOutOfCurrencyType inType, int inShortfall)
		{
			// Forwards the enum's numeric value, so both overloads tag identical events.
			SendOutofCurrencyEvent((int)inType, inShortfall);
		}

		public void SendOutofCurrencyEvent(int inSource, int inShortfall)
		{
			// Shortfall is passed through as given; no sign or range is checked here.
			TagEvent("Out_Of_Currency", "Source", inSource, "Shortfall", inShortfall, "Level", PlayerLevel());
		}

		public void SendCoinSourcesByLevelEvent(int inSource, int inAmount)
		{
			TagEvent("Coin_Sources", "Source", inSource, "Amount", inAmount, "Level", PlayerLevel());
		}
		#endregion

		#region Ads
		public void SendAdInteractionsEvent(int inAdConfigType, int inAdNetworkType)
		{
			// The casts make the attributes read as enum member names; an int with no matching
			// member shows as its number.
			TagEvent("Ad_Interactions", "Ad_Type", (SCAdConfigType)inAdConfigType, "Network", (SCAdNetworkType)inAdNetworkType);
		}

		public void SendAdMobInterstitialImpression_ApsalarEvent(string inAdName)
		{
			// The Apsalar events do not go through TagEvent and carry only the ad name.
			Apsalar.Event("AdMob_Interstitial_Impression", "Name", inAdName);
		}

		public void SendAdMobBannerImpression_ApsalarEvent(string inAdName)
		{
			Apsalar.Event("AdMob_Banner_Impression", "Name", inAdName);
		}

		public void SendAdMobVideoConversionEvent()
		{
			// The conversion, TV click and view events each use one event name for every network
			// and tell the networks apart by the Network attribute.
			TagEvent("Video_Ad_Conversion", "Network", "AdMob");
		}

		public void SendFBVideoConversionEvent()
		{
			TagEvent("Video_Ad_Conversion", "Network", "Facebook");
		}

		public void SendSuperSonicVideoAdTVClickEvent()
		{
			TagEvent("Video_Ad_TV_Click", "Network", "SuperSonic");
		}

		public void SendAdMobVideoAdTVClickEvent()
		{
			TagEvent("Video_Ad_TV_Click", "Network", "AdMob");
		}

		public void SendSuperSonicVideoAdViewsEvent()
		{
			// View events add the level; conversion and TV click events do not.
			TagEvent("Video_Ad_Views", "Network", "SuperSonic", "Level", PlayerLevel());
		}

		public void SendAdMobVideoAdViewsEvent()
		{
			TagEvent("Video_Ad_Views", "Network", "AdMob", "Level", PlayerLevel());
		}
		#endregion

		/// <summary>
		/// Read fresh on each call, so every event carries the level the player has when it is
		/// sent.
		/// </summary>
		private uint PlayerLevel()
		{
			return SCUserDetailsManager.Instance.GetCurrentLevelNumber();
		}

		/// <summary>
		/// Tags a Localytics event; inAttributes alternate attribute names and values.
		/// </summary>
		private void TagEvent(string inEventName, params object[] inAttributes)
		{
			Dictionary<string, string> aAttributes = new Dictionary<string, string>();
			// Walks the list in name/value pairs. The i + 1 bound drops an unpaired last element,
			// and a name that appears again later overwrites the earlier value.
			for(int i = 0; i + 1 < inAttributes.Length; i += 2)
			{
				// InvariantCulture keeps numbers independent of the device locale, so 1234.5 stays
				// "1234.5"; a null value becomes an empty string.
				aAttributes[inAttributes[i].ToString()] = Convert.ToString(inAttributes[i + 1], CultureInfo.InvariantCulture);
			}
			// An event with no attributes, such as Daily_Calendar_Not_Attempted, goes out with an
			// empty map.
			Localytics.tagEvent(inEventName, aAttributes);
		}

		/// <summary>
		/// The language the player picked, by its English name.
		/// </summary>
		public void SendLocalizationInfo(int inLevel, string inLanguage)
		{
			// Takes the level from the caller, not from PlayerLevel.
			TagEvent("Localization", "Language", inLanguage, "Level", inLevel);
		}

		/// <summary>
		/// Tags inEventName with the attributes of inPayload, a JSON object.
		/// </summary>
		public void SendEvent(string inEventName, string inPayload)
		{
			List<object> aAttributes = new List<object>();
			// A payload that fails to parse, or that is not a JSON object, yields null here.
			Dictionary<string, object> aPayload = MiniJSON.Json.Deserialize(inPayload) as Dictionary<string, object>;
			// Without a usable payload the event is still tagged, just with no attributes.
			if(aPayload != null)
			{
				foreach(KeyValuePair<string, object> aEntry in aPayload)
				{
					// Keys and values are laid out in the alternating form TagEvent expects, so
					// {"a":1} becomes the list "a", 1.
					aAttributes.Add(aEntry.Key);
					aAttributes.Add(aEntry.Value);
				}
			}
			// ToArray fills the params array directly, so TagEvent sees the same pairs in the same
			// order.
			TagEvent(inEventName, aAttributes.ToArray());
		}

		public void SendLikeUsClicks(string inMedia)
		{
			TagEvent("Like_Us_Clicks", "Media", inMedia);
		}

		public void SendFBLikeUsImpression(string inLocation)
		{
			TagEvent("FB_Like_Us_Impression", "Location", inLocation);
		}

		public void SendSettingsDoubleTapConfirmEvents(bool inIsOn)
		{
			TagEvent("Setting_Double_Tap_Confirm", "State", inIsOn ? "On" : "Off");
		}

		/// <summary>
		/// The community event inEventId was completed inSecondsLeft before its end.
		/// </summary>
		public void SendCommunityEventCompleted(int inEventId, double inSecondsLeft)
		{
			// The cast truncates toward zero, so 90.9 seconds reports 90.
			TagEvent("Community_Event_Completed", "Event", inEventId, "Seconds_Left", (long)inSecondsLeft, "Level", PlayerLevel());
		}

		public void SetCommunityEventGlobalCompletedCustomDimension()
		{
			// Uses slot 6. Once the slot holds "Completed", later calls change nothing, because
			// SetCustomDimension skips equal values.
			SetCustomDimension(kCommunityEventDimension, "Completed");
		}

		/// <summary>
		/// Declared apart from the other slots but numbered next after them.
		/// </summary>
		private const int kCommunityEventDimension = 6;
	

		public void SendPoolPartyStausEvent(int inHappinessLevel, int inRating, int inServedCount)
		{
			TagEvent("Pool_Party_Status", "Happiness", inHappinessLevel, "Rating", inRating, "Served", inServedCount);
		}

		public void SendDailyCalendarEventGoalCompletedEvent(string inItemName, int inCount)
		{
			TagEvent("Daily_Calendar_Goal_Completed", "Item", inItemName, "Count", inCount);
		}

		public void SendDailyCalendarEventNotAttemptedEvent()
		{
			TagEvent("Daily_Calendar_Not_Attempted");
		}

		public void SendDailyCalendarFBShareEvent()
		{
			TagEvent("Daily_Calendar_FB_Share");
		}

		/// <summary>
		/// Later events carry whether the player has taken part in the chef's challenge.
		/// </summary>
		public void SetDailyCalendarCustomDimension(bool inHasTakenPart)
		{
			// Sent as its own event through TagEvent, with a Taken_Part attribute of "Yes" or
			// "No".
			TagEvent("Daily_Calendar_Dimension", "Taken_Part", inHasTakenPart ? "Yes" : "No");
		}

		public void SendChefHatSinkEvent(string inSource, int inChefHats, string inRevenueType, int inItemId, string inItemName)
		{
			// Differs from the int overload in its event name, Chef_Hat_Sink rather than
			// Chef_Hat_Sinks, and reports the item by its id.
			TagEvent("Chef_Hat_Sink", "Source", inSource, "Chef_Hats", inChefHats, "Revenue_Type", inRevenueType, "Item", inItemId);
		}

		public void SendSuperSonicVideoAdRewardEvent(int inRewardType, int inAmount)
		{
			TagEvent("Video_Ad_Reward", "Type", inRewardType, "Amount", inAmount);
		}

		public void SendVideoViewCountEvent(int inVideoType, int inCount)
		{
			TagEvent("Video_Ad_View_Count", "Type", inVideoType, "Count", inCount);
		}

		public void SendVideoAdsViewEvent(int inRewardType, int inAmount, int inCount)
		{
			TagEvent("Video_Ads_View", "Type", inRewardType, "Amount", inAmount, "Count", inCount);
		}

		public void SendGoodieSinksByLevel(int inSink, int inAmount)
		{
			TagEvent("Goodie_Sinks", "Sink", inSink, "Amount", inAmount, "Level", PlayerLevel());
		}

		public void SendChefHatSourceEvent(int inSource, int inAmount, int inChefHatsId)
		{
			TagEvent("Chef_Hat_Sources", "Source", inSource, "Amount", inAmount, "Hat", inChefHatsId, "Level", PlayerLevel());
		}

		public void SendOrderNowPurchaseEvent(string inItemName, int inCount)
		{
			TagEvent("Order_Now_Purchase", "Item", inItemName, "Count", inCount);
		}

		public void SendOrderDeliverySpecialOfferEvent(int inCash)
		{
			TagEvent("Order_Delivery_Special_Offer", "Cash", inCash);
		}

		public void SendNewWineCounterFillEvent(string inItemName)
		{
			TagEvent("Wine_Counter_Fill", "Item", inItemName);
		}

		public void SendChefsStoreSlotPurchasedEvent(int inSlotCount)
		{
			TagEvent("Chef_Store_Slot_Purchased", "Slots", inSlotCount, "Level", PlayerLevel());
		}

		public void SendChefStore_PlayerVisitAndPurchaseEvent(string inItemName, int inCount, int inPrice)
		{
			// The store purchase and clear-slot events carry the same Item, Count and Price
			// attributes and differ only in event name.
			TagEvent("Chef_Store_Purchase", "Item", inItemName, "Count", inCount, "Price", inPrice);
		}

		public void SendChefStore_PlayerVisitEvent()
		{
			TagEvent("Chef_Store_Visit", "Level", PlayerLevel());
		}

		public void SendChefStore_ClearSlotEvent(string inItemName, int inCount, int inPrice)
		{
			// Reports the cleared slot's item, count and price as the caller passes them.
			TagEvent("Chef_Store_Clear_Slot", "Item", inItemName, "Count", inCount, "Price", inPrice);
		}
	}
}
