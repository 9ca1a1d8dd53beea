using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A timed event of the event config: its id, name and start and end times (seconds since
	/// 1970).
	/// </summary>
	public partial class SCEventInfo
	{
		public int mId;

		public string mName;

		public double mStartTime;

		public double mEndTime;

		public SCEventInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mName = SCJsonValue.GetString(inJsonValue, "name", string.Empty);
			mStartTime = SCJsonValue.GetDouble(inJsonValue, "start", 0.0);
			mEndTime = SCJsonValue.GetDouble(inJsonValue, "end", 0.0);
		}
	}
}
