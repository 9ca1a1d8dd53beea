using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The goodie packs of the store, in config order, from the "goodie_store" list of the in-app
	/// data.
	/// </summary>
	public partial class SCGoodieStoreConfigManager
	{
		protected List<SCGoodieStore> mStores = new List<SCGoodieStore>();

		private static readonly SCGoodieStoreConfigManager instance = new SCGoodieStoreConfigManager();

		public static SCGoodieStoreConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Data without "goodie_store" keeps the packs loaded before.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mStores = SCJsonValue.GetRows(inJsonValue, "goodie_store", aRow =>
			{
				SCGoodieStore aStore = new SCGoodieStore();
				aStore.LoadFromJson(aRow);
				return aStore;
			}, mStores);
		}

		public List<SCGoodieStore> GetGoodieStores()
		{
			return mStores;
		}
	}
}
