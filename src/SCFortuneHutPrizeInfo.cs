using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A prize of the fortune hut config: the virtual item won, how many and its weight in the draw.
	/// </summary>
	public partial class SCFortuneHutPrizeInfo
	{
		public uint mEntityId;

		public uint mAmount;

		public uint mWeight;

		public SCFortuneHutPrizeInfo(Dictionary<string, object> inJsonValue)
		{
			mEntityId = SCJsonValue.GetUInt(inJsonValue, "e_id", 0);
			mAmount = SCJsonValue.GetUInt(inJsonValue, "amt", 0);
			mWeight = SCJsonValue.GetUInt(inJsonValue, "weight", 0);
		}
	}
}
