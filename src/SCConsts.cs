namespace StarChef
{
	/// <summary>
	/// Constants of the in-app purchase flow: pack types, store locations, currency sources and
	/// offer sources.
	/// </summary>
	public static partial class SCConsts
	{
		/// <summary>
		/// What a purchase is for; SCInappPurchaseManager keeps it while the store answers. 0 means
		/// none, and a plain cash or coin pack uses any other value.
		/// </summary>
		public static class ShopInappPackType
		{
			public const int INAPP_PURCHASE_INAPP_OFFERS = 101;
			public const int INAPP_PURCHASE_OFFERS_POPUP = 102;
			public const int INAPP_PURCHASE_COMBO_OFFERS = 103;
			public const int INAPP_PURCHASE_STARTER_OFFERS = 104;
			public const int INAPP_PURCHASE_BOOSTER_OFFERS = 105;
		}

		/// <summary>
		/// Where an individual in-app purchase was made, for the purchase events.
		/// </summary>
		public static class InAppLocationType
		{
			public const int INAPP_LOCATION_TYPE_IN_CASH_STORE = 1;
			public const int INAPP_LOCATION_TYPE_IN_COIN_STORE = 2;
			public const int INAPP_LOCATION_TYPE_IN_PACK_SHOP = 3;
			public const int INAPP_LOCATION_TYPE_OFFERS_POP_UP = 4;
		}

		public enum InAppProductType
		{
			INAPP_PRODUCT_CASH = 1,
			INAPP_PRODUCT_COIN = 2,
		}

		/// <summary>
		/// Sources of cash and coins, for the currency source events.
		/// </summary>
		public enum EarnCash
		{
			EARN_CASH_BUY_PACK = 1,
		}

		public enum EarnCoins
		{
			EARN_COINS_INAPP_COINS = 1,
		}

		/// <summary>
		/// Where a bought pack was offered, for SCEventManager.SendInAppEvents (offers use 2).
		/// </summary>
		public const int OFFER_BUYING_LOCATION_SHOP = 0;
		public const int OFFER_BUYING_LOCATION_STARTER_OFFER = 3;

		/// <summary>
		/// An offer's source when a segmentation (pseudo) event set it up; its conversion is
		/// reported to SegTar. Offers from the game's config have source 0.
		/// </summary>
		public const int OFFER_SOURCE_PSUEDO_EVENT = 1;

		/// <summary>
		/// How an offer was bought, when posted with SCInAppOfferConfigManager.PostOfferInfoToServerOfId.
		/// </summary>
		public const int BUY_MODE_IAP = 1;
	}
}
