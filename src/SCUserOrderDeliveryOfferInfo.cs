using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's order-delivery offer: bought for cash, it takes a percent off every pack of a
	/// delivered order for a while. The terms come from the order-now config when the offer is
	/// made; the times are kept in the player's state.
	/// </summary>
	public class SCUserOrderDeliveryOfferInfo
	{
		protected double mOfferActivatedTime;

		protected double mPurchasedTime;

		protected bool mIsDialogShown;

		protected int mActiveDuration;

		protected int mDiscountPercent;

		protected uint mOfferCost;

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mOfferActivatedTime = SCJsonValue.GetDouble(inJsonValue, "activated", mOfferActivatedTime);
			mPurchasedTime = SCJsonValue.GetDouble(inJsonValue, "purchased", mPurchasedTime);
			mIsDialogShown = SCJsonValue.GetBool(inJsonValue, "shown", mIsDialogShown);
			mActiveDuration = SCJsonValue.GetInt(inJsonValue, "duration", mActiveDuration);
			mDiscountPercent = SCJsonValue.GetInt(inJsonValue, "discount", mDiscountPercent);
			mOfferCost = SCJsonValue.GetUInt(inJsonValue, "cost", mOfferCost);
		}

		public Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["activated"] = mOfferActivatedTime;
			aJson["purchased"] = mPurchasedTime;
			aJson["shown"] = mIsDialogShown;
			aJson["duration"] = mActiveDuration;
			aJson["discount"] = mDiscountPercent;
			aJson["cost"] = mOfferCost;
			return aJson;
		}

		/// <summary>
		/// Makes the offer with these terms at inTime; it is due until its dialog has been shown.
		/// </summary>
		public void SetOffer(double inTime, int inActiveDuration, int inDiscountPercent, uint inOfferCost)
		{
			mOfferActivatedTime = inTime;
			mActiveDuration = inActiveDuration;
			mDiscountPercent = inDiscountPercent;
			mOfferCost = inOfferCost;
			mIsDialogShown = false;
		}

		/// <summary>
		/// Bought and its time not yet over.
		/// </summary>
		public bool IsActive()
		{
			return mPurchasedTime > 0 && SCGameTimeManager.Instance().GetCurrentTime() < mPurchasedTime + mActiveDuration;
		}

		/// <summary>
		/// Made and its dialog not yet shown.
		/// </summary>
		public bool IsDue()
		{
			return mOfferActivatedTime > 0 && !mIsDialogShown && !IsActive();
		}

		public double GetPurchasedTime()
		{
			return mPurchasedTime;
		}

		public void SetPurchasedTime(double inTime)
		{
			mPurchasedTime = inTime;
		}

		public void SetOfferActivatedTime(double inTime)
		{
			mOfferActivatedTime = inTime;
		}

		public void SetDialogShown(bool inIsShown)
		{
			mIsDialogShown = inIsShown;
		}

		public int GetActiveDuration()
		{
			return mActiveDuration;
		}

		public int GetDiscountPercent()
		{
			return mDiscountPercent;
		}

		public uint GetOfferCost()
		{
			return mOfferCost;
		}
	}
}
