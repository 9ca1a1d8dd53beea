using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The booster pack offered to the player: its store pack, and the extension pack that can be
	/// bought once after the pack itself.
	/// </summary>
	public partial class SCUserBoosterPackInfo
	{
		protected string mPackId = string.Empty;

		protected string mPackIdExt = string.Empty;

		protected string mName = string.Empty;

		protected string mPackNameExt = string.Empty;

		protected double mPackCost = 0.0;

		protected double mPackCostExt = 0.0;

		protected int mOfferSource = 0;

		protected int mOfferSourceId = 0;

		protected bool mHasPurchased = false;

		protected bool mIsExtended = false;

		protected double mPurchasedTime = 0.0;

		/// <summary>
		/// A missing key keeps the field's current value.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mPackId = SCJsonValue.GetString(inJsonValue, "id", mPackId);
			mPackIdExt = SCJsonValue.GetString(inJsonValue, "id_ext", mPackIdExt);
			mName = SCJsonValue.GetString(inJsonValue, "name", mName);
			mPackNameExt = SCJsonValue.GetString(inJsonValue, "name_ext", mPackNameExt);
			mPackCost = SCJsonValue.GetDouble(inJsonValue, "cost", mPackCost);
			mPackCostExt = SCJsonValue.GetDouble(inJsonValue, "cost_ext", mPackCostExt);
			mOfferSource = SCJsonValue.GetInt(inJsonValue, "src", mOfferSource);
			mOfferSourceId = SCJsonValue.GetInt(inJsonValue, "src_id", mOfferSourceId);
			mHasPurchased = SCJsonValue.GetBool(inJsonValue, "purchased", mHasPurchased);
			mIsExtended = SCJsonValue.GetBool(inJsonValue, "extended", mIsExtended);
			mPurchasedTime = SCJsonValue.GetDouble(inJsonValue, "p_time", mPurchasedTime);
		}

		public Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["id"] = mPackId;
			aJson["id_ext"] = mPackIdExt;
			aJson["name"] = mName;
			aJson["name_ext"] = mPackNameExt;
			aJson["cost"] = mPackCost;
			aJson["cost_ext"] = mPackCostExt;
			aJson["src"] = mOfferSource;
			aJson["src_id"] = mOfferSourceId;
			aJson["purchased"] = mHasPurchased;
			aJson["extended"] = mIsExtended;
			aJson["p_time"] = mPurchasedTime;
			return aJson;
		}

		/// <summary>
		/// The first purchase buys the pack at inTime; a purchase while it can be extended buys the
		/// extension.
		/// </summary>
		public void Purchase(double inTime)
		{
			if (HasPurchased() && CanExtend())
			{
				mIsExtended = true;
			}
			else
			{
				mHasPurchased = true;
				mPurchasedTime = inTime;
			}
		}

		public string GetPackId()
		{
			return mPackId;
		}

		public string GetPackIdExt()
		{
			return mPackIdExt;
		}

		public string GetName()
		{
			return mName;
		}

		public string GetPackNameExt()
		{
			return mPackNameExt;
		}

		public double GetPackCost()
		{
			return mPackCost;
		}

		public double GetPackCostExt()
		{
			return mPackCostExt;
		}

		public int GetOfferSource()
		{
			return mOfferSource;
		}

		public int GetOfferSourceId()
		{
			return mOfferSourceId;
		}

		public bool HasPurchased()
		{
			return mHasPurchased;
		}

		/// <summary>
		/// True while the pack has an extension that was not bought yet.
		/// </summary>
		public bool CanExtend()
		{
			return mPackIdExt.Length > 0 && !mIsExtended;
		}
	}
}
