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
			List<object> aStoresJson = SCJsonValue.Get(inJsonValue, "coin_store") as List<object>;
			if (aStoresJson != null)
			{
				mStores.Clear();
				for (int i = 0; i < aStoresJson.Count; i++)
				{
					SCCoinStore aStore = new SCCoinStore();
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
				aPackIds.Add(mStores[i].GetCoinStoreID());
			}
			return aPackIds;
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
