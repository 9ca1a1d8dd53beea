using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// An offer pack sold through the store: what it gives (cash, coins, goodies), its cost in US
	/// dollars and where the offer came from.
	/// </summary>
	public partial class SCOfferStore
	{
		protected string mOfferStoreID = string.Empty;

		protected string mOfferBoxName = string.Empty;

		protected double mOfferCost = 0.0;

		protected uint mOfferCashCount = 0;

		protected uint mOfferCoinsCount = 0;

		protected uint mOfferGoodiesCount = 0;

		protected int mOfferSource = 0;

		protected int mOfferSourceId = 0;

		/// <summary>
		/// A missing key keeps the field's current value.
		/// </summary>
		public virtual void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mOfferStoreID = SCJsonValue.GetString(inJsonValue, "id", mOfferStoreID);
			mOfferBoxName = SCJsonValue.GetString(inJsonValue, "name", mOfferBoxName);
			mOfferCost = SCJsonValue.GetDouble(inJsonValue, "cost", mOfferCost);
			mOfferCashCount = SCJsonValue.GetUInt(inJsonValue, "cash", mOfferCashCount);
			mOfferCoinsCount = SCJsonValue.GetUInt(inJsonValue, "coins", mOfferCoinsCount);
			mOfferGoodiesCount = SCJsonValue.GetUInt(inJsonValue, "goodies", mOfferGoodiesCount);
			mOfferSource = SCJsonValue.GetInt(inJsonValue, "src", mOfferSource);
			mOfferSourceId = SCJsonValue.GetInt(inJsonValue, "src_id", mOfferSourceId);
		}

		/// <summary>
		/// The same keys that LoadFromJson reads, for the player's saved state.
		/// </summary>
		public virtual Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["id"] = mOfferStoreID;
			aJson["name"] = mOfferBoxName;
			aJson["cost"] = mOfferCost;
			aJson["cash"] = mOfferCashCount;
			aJson["coins"] = mOfferCoinsCount;
			aJson["goodies"] = mOfferGoodiesCount;
			aJson["src"] = mOfferSource;
			aJson["src_id"] = mOfferSourceId;
			return aJson;
		}

		public string GetOfferStoreID()
		{
			return mOfferStoreID;
		}

		public string GetOfferBoxName()
		{
			return mOfferBoxName;
		}

		public double GetOfferCost()
		{
			return mOfferCost;
		}

		public uint GetOfferCashCount()
		{
			return mOfferCashCount;
		}

		public uint GetOfferCoinsCount()
		{
			return mOfferCoinsCount;
		}

		public uint GetOfferGoodiesCount()
		{
			return mOfferGoodiesCount;
		}

		public int GetOfferSource()
		{
			return mOfferSource;
		}

		public int GetOfferSourceId()
		{
			return mOfferSourceId;
		}
	}
}
