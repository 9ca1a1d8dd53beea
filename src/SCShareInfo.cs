using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A share of the share config: its id, its text key and the link it shares.
	/// </summary>
	public partial class SCShareInfo
	{
		public int mId;

		public string mTextKey;

		public string mLink;

		public SCShareInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mTextKey = SCJsonValue.GetString(inJsonValue, "text", string.Empty);
			mLink = SCJsonValue.GetString(inJsonValue, "link", string.Empty);
		}
	}
}
