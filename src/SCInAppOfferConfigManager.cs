using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The offer packs of the store, in config order, from the "offer_store" list of the in-app data.
	/// </summary>
	public partial class SCInAppOfferConfigManager
	{
		protected List<SCOfferStore> mStores = new List<SCOfferStore>();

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
			List<object> aStoresJson = SCJsonValue.Get(inJsonValue, "offer_store") as List<object>;
			if (aStoresJson != null)
			{
				mStores.Clear();
				for (int i = 0; i < aStoresJson.Count; i++)
				{
					SCOfferStore aStore = new SCOfferStore();
					aStore.LoadFromJson(aStoresJson[i] as Dictionary<string, object>);
					mStores.Add(aStore);
				}
			}
		}

		public List<string> GetAvailablePackIds()
		{
			List<string> aPackIds = new List<string>();
			for (int i = 0; i < mStores.Count; i++)
			{
				aPackIds.Add(mStores[i].GetOfferStoreID());
			}
			return aPackIds;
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
