using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The coin packs of the store, in config order, from the "coin_store" list of the in-app data.
	/// </summary>
	public partial class SCCoinStoreConfigManager
	{
		protected List<SCCoinStore> mStores = new List<SCCoinStore>();

		private static readonly SCCoinStoreConfigManager instance = new SCCoinStoreConfigManager();

		public static SCCoinStoreConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Data without "coin_store" keeps the packs loaded before.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mStores = SCJsonValue.GetRows(inJsonValue, "coin_store", aRow =>
			{
				SCCoinStore aStore = new SCCoinStore();
				aStore.LoadFromJson(aRow);
				return aStore;
			}, mStores);
		}

		public List<string> GetAvailablePackIds()
		{
			return mStores.ConvertAll(aStore => aStore.GetCoinStoreID());
		}

		/// <summary>
		/// The pack with the store id inPackId, or null.
		/// </summary>
		public SCCoinStore GetCoinStoreDetailsForID(string inPackId)
		{
			return mStores.Find(aStore => aStore.GetCoinStoreID() == inPackId);
		}
	}
}
