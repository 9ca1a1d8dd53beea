using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The order-now config as read, with the values a SegTar segment's order-now file overrides.
	/// </summary>
	public partial class SCOrderNowConfigManager
	{
		protected Dictionary<string, object> mOrderNowConfig = new Dictionary<string, object>();

		private static readonly SCOrderNowConfigManager instance = new SCOrderNowConfigManager();

		public static SCOrderNowConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mOrderNowConfig = inJsonValue;
		}

		/// <summary>
		/// The segment's file holds the order-now config's keys that it overrides.
		/// </summary>
		public void LoadSegTarOverrideForOrderNow(Dictionary<string, object> inJsonValue)
		{
			foreach (KeyValuePair<string, object> aItem in inJsonValue)
			{
				mOrderNowConfig[aItem.Key] = aItem.Value;
			}
		}

		/// <summary>
		/// The items the call booth delivers, in config order.
		/// </summary>
		public List<uint> GetItemsToOrder()
		{
			return SCJsonValue.GetUIntList(mOrderNowConfig, "items");
		}

		/// <summary>
		/// The special offer's terms: its percent off, seconds and cash price (0 when none).
		/// </summary>
		public int GetOfferValue(string inKey)
		{
			return SCJsonValue.GetInt(SCJsonValue.Get(mOrderNowConfig, "offer") as Dictionary<string, object>, inKey, 0);
		}
	}
}
