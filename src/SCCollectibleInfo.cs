using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One collectible of the collectibles config: its id, the virtual item collected and how many
	/// of it complete the collection.
	/// </summary>
	public partial class SCCollectibleInfo
	{
		public uint mId;

		public uint mItemId;

		public uint mCount;

		public SCCollectibleInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetUInt(inJsonValue, "id", 0);
			mItemId = SCJsonValue.GetUInt(inJsonValue, "item_id", 0);
			mCount = SCJsonValue.GetUInt(inJsonValue, "count", 0);
		}
	}
}
