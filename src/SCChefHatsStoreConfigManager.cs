using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef-hat packs of the store, in config order, from the "chef_hats_store" list of the in-app
	/// data.
	/// </summary>
	public partial class SCChefHatsStoreConfigManager
	{
		protected List<SCChefHatsStore> mStores = new List<SCChefHatsStore>();

		private static readonly SCChefHatsStoreConfigManager instance = new SCChefHatsStoreConfigManager();

		public static SCChefHatsStoreConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Data without "chef_hats_store" keeps the packs loaded before.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mStores = SCJsonValue.GetRows(inJsonValue, "chef_hats_store", aRow =>
			{
				SCChefHatsStore aStore = new SCChefHatsStore();
				aStore.LoadFromJson(aRow);
				return aStore;
			}, mStores);
		}

		public List<SCChefHatsStore> GetChefHatsStores()
		{
			return mStores;
		}
	}
}
