using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A local notification of the notifications config: its id, text key and the seconds after
	/// which it fires.
	/// </summary>
	public partial class SCLocalNotifInfo
	{
		public int mId;

		public string mTextKey;

		public double mDelay;

		public SCLocalNotifInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mTextKey = SCJsonValue.GetString(inJsonValue, "text", string.Empty);
			mDelay = SCJsonValue.GetDouble(inJsonValue, "delay", 0.0);
		}
	}
}
