using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef-store config as read, for its food trucks.
	/// </summary>
	public partial class SCFoodTruckConfigManager
	{
		protected Dictionary<string, object> mChefStoreConfig = new Dictionary<string, object>();

		private static readonly SCFoodTruckConfigManager instance = new SCFoodTruckConfigManager();

		public static SCFoodTruckConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mChefStoreConfig = inJsonValue;
		}
	}
}
