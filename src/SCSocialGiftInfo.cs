using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One tier of the gifts that random friends send: it serves players up to its level.
	/// </summary>
	public partial class SCSocialGiftInfo
	{
		protected int mMaxLevel;

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mMaxLevel = SCJsonValue.GetInt(inJsonValue, "max_level", mMaxLevel);
		}
	}
}
