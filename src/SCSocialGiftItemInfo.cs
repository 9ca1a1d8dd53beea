using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// An item of a random gift tier: its source ("type") and the amount's range.
	/// </summary>
	public class SCSocialGiftItemInfo
	{
		protected int mGiftType;

		protected int mMinAmount;

		protected int mMaxAmount;

		public SCSocialGiftItemInfo(Dictionary<string, object> inJsonValue)
		{
			mGiftType = SCJsonValue.GetInt(inJsonValue, "type", 0);
			mMinAmount = SCJsonValue.GetInt(inJsonValue, "min", 1);
			mMaxAmount = SCJsonValue.GetInt(inJsonValue, "max", mMinAmount);
		}

		public int GetGiftType()
		{
			return mGiftType;
		}

		public int GetMinAmount()
		{
			return mMinAmount;
		}

		public int GetMaxAmount()
		{
			return mMaxAmount;
		}
	}
}
