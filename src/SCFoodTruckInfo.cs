using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A food truck of the chef-store config: its id, the level it unlocks at and how many items it
	/// carries.
	/// </summary>
	public partial class SCFoodTruckInfo
	{
		public uint mId;

		public uint mUnlockLevel;

		public uint mCapacity;

		public SCFoodTruckInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetUInt(inJsonValue, "id", 0);
			mUnlockLevel = SCJsonValue.GetUInt(inJsonValue, "level", 0);
			mCapacity = SCJsonValue.GetUInt(inJsonValue, "capacity", 0);
		}
	}
}
