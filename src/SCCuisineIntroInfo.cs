using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The intro dialog of a cuisine, from the cuisine-intro config: the cuisine, the level it
	/// shows at and its text key.
	/// </summary>
	public partial class SCCuisineIntroInfo
	{
		public uint mCuisineId;

		public uint mLevel;

		public string mTextKey;

		public SCCuisineIntroInfo(Dictionary<string, object> inJsonValue)
		{
			mCuisineId = SCJsonValue.GetUInt(inJsonValue, "id", 0);
			mLevel = SCJsonValue.GetUInt(inJsonValue, "level", 0);
			mTextKey = SCJsonValue.GetString(inJsonValue, "text", string.Empty);
		}
	}
}
