using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The customer traffic of one player level, from the traffic config: how many customers come
	/// at a time and the seconds between them.
	/// </summary>
	public partial class SCTrafficInfo
	{
		public uint mLevel;

		public uint mCustomerCount;

		public float mInterval;

		public SCTrafficInfo(Dictionary<string, object> inJsonValue)
		{
			mLevel = SCJsonValue.GetUInt(inJsonValue, "level", 0);
			mCustomerCount = SCJsonValue.GetUInt(inJsonValue, "customers", 0);
			mInterval = (float)SCJsonValue.GetDouble(inJsonValue, "interval", 0.0);
		}
	}
}
