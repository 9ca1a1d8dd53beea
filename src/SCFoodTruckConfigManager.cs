using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The food trucks of the chef-store config ("food_trucks" list), in config order.
	/// </summary>
	public partial class SCFoodTruckConfigManager
	{
		protected List<SCFoodTruckInfo> mFoodTrucks = new List<SCFoodTruckInfo>();

		private static readonly SCFoodTruckConfigManager instance = new SCFoodTruckConfigManager();

		public static SCFoodTruckConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mFoodTrucks = SCJsonValue.GetRows(inJsonValue, "food_trucks", aRow => new SCFoodTruckInfo(aRow));
		}
	}
}
