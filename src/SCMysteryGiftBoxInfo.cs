using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A mystery gift box of the misc config: its id and the cash, coins and goodies inside.
	/// </summary>
	public partial class SCMysteryGiftBoxInfo
	{
		public int mId;

		public uint mCash;

		public uint mCoins;

		public uint mGoodies;

		public SCMysteryGiftBoxInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mCash = SCJsonValue.GetUInt(inJsonValue, "cash", 0);
			mCoins = SCJsonValue.GetUInt(inJsonValue, "coins", 0);
			mGoodies = SCJsonValue.GetUInt(inJsonValue, "goodies", 0);
		}
	}
}
