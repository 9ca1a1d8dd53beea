using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The offer packs of the store, in config order, from the "offer_store" list of the in-app data,
	/// and the booster pack offered to the players ("booster_pack").
	/// </summary>
	public partial class SCInAppOfferConfigManager
	{
		protected List<SCOfferStore> mStores = new List<SCOfferStore>();

		protected Dictionary<string, object> mBoosterPackJson = null;

		private static readonly SCInAppOfferConfigManager instance = new SCInAppOfferConfigManager();

		public static SCInAppOfferConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Data without "offer_store" keeps the packs loaded before.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mStores = SCJsonValue.GetRows(inJsonValue, "offer_store", aRow =>
			{
				SCOfferStore aStore = new SCOfferStore();
				aStore.LoadFromJson(aRow);
				return aStore;
			}, mStores);
			mBoosterPackJson = SCJsonValue.Get(inJsonValue, "booster_pack") as Dictionary<string, object> ?? mBoosterPackJson;
		}

		/// <summary>
		/// The booster pack's config; null when none is offered.
		/// </summary>
		public Dictionary<string, object> GetBoosterPackJson()
		{
			return mBoosterPackJson;
		}

		public List<string> GetAvailablePackIds()
		{
			return mStores.ConvertAll(aStore => aStore.GetOfferStoreID());
		}

		/// <summary>
		/// The pack with the store id inPackId, or null.
		/// </summary>
		public SCOfferStore GetOfferStoreDetailsForID(string inPackId)
		{
			return mStores.Find(aStore => aStore.GetOfferStoreID() == inPackId);
		}

		/// <summary>
		/// The game server has no message for offer purchases, so the purchase is kept with the
		/// player's state: the offer counts as completed.
		/// </summary>
		public void PostOfferInfoToServerOfId(string inOfferId, int inBuyMode)
		{
			DebugLog.Log("Offer " + inOfferId + " bought, buy mode " + inBuyMode);
			SCUserDetailsManager.Instance.AddCompletedOfferPackWithId(inOfferId);
		}
	}
}
