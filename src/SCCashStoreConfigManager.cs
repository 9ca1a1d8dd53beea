using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The cash packs of the store, in config order, from the "cash_store" list of the in-app data.
	/// </summary>
	public partial class SCCashStoreConfigManager
	{
		protected List<SCCashStore> mStores = new List<SCCashStore>();

		private static readonly SCCashStoreConfigManager instance = new SCCashStoreConfigManager();

		public static SCCashStoreConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Data without "cash_store" keeps the packs loaded before.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			List<object> aStoresJson = SCJsonValue.Get(inJsonValue, "cash_store") as List<object>;
			if (aStoresJson != null)
			{
				mStores.Clear();
				for (int i = 0; i < aStoresJson.Count; i++)
				{
					SCCashStore aStore = new SCCashStore();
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
				aPackIds.Add(mStores[i].GetCashStoreID());
			}
			return aPackIds;
		}

		/// <summary>
		/// The pack with the store id inPackId, or null.
		/// </summary>
		public SCCashStore GetCashStoreDetailsForID(string inPackId)
		{
			return mStores.Find(aStore => aStore.GetCashStoreID() == inPackId);
		}
	}
}
