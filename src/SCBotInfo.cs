using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A bot restaurant of the bot config, shown among the friends: its id, name and level.
	/// </summary>
	public partial class SCBotInfo
	{
		public string mId;

		public string mName;

		public uint mLevel;

		public SCBotInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetString(inJsonValue, "id", string.Empty);
			mName = SCJsonValue.GetString(inJsonValue, "name", string.Empty);
			mLevel = SCJsonValue.GetUInt(inJsonValue, "level", 0);
		}
	}
}
