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
			mStores = SCJsonValue.GetRows(inJsonValue, "cash_store", aRow =>
			{
				SCCashStore aStore = new SCCashStore();
				aStore.LoadFromJson(aRow);
				return aStore;
			}, mStores);
		}

		public List<string> GetAvailablePackIds()
		{
			return mStores.ConvertAll(aStore => aStore.GetCashStoreID());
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
