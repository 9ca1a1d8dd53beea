using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// An order-now pack of the order-now config: its id, the level it is offered from, how many
	/// items it orders and the coins it pays.
	/// </summary>
	public partial class SCOrderNowInfo
	{
		public uint mId;

		public uint mLevel;

		public uint mItemCount;

		public uint mCoins;

		public SCOrderNowInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetUInt(inJsonValue, "id", 0);
			mLevel = SCJsonValue.GetUInt(inJsonValue, "level", 0);
			mItemCount = SCJsonValue.GetUInt(inJsonValue, "items", 0);
			mCoins = SCJsonValue.GetUInt(inJsonValue, "coins", 0);
		}
	}
}
