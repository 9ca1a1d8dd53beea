using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// An offer made to this player (personal or combo offer), with when the player bought it and
	/// whether a purchase of it is under way.
	/// </summary>
	public partial class SCUserOfferStore : SCOfferStore
	{
		protected double mPurchasedTime = 0.0;

		protected bool mIsPurchasing = false;

		public override void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			base.LoadFromJson(inJsonValue);
			mPurchasedTime = SCJsonValue.GetDouble(inJsonValue, "p_time", mPurchasedTime);
		}

		public override Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = base.ToJson();
			aJson["p_time"] = mPurchasedTime;
			return aJson;
		}

		public void SetPurchasedTime(double inPurchasedTime)
		{
			mPurchasedTime = inPurchasedTime;
		}

		public void SetPurchasing(bool inIsPurchasing)
		{
			mIsPurchasing = inIsPurchasing;
		}
	}
}
