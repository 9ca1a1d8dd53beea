using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A virtual item that goes with another, and how many: a recipe's ingredients, a station's
	/// recipes, a kit's contents.
	/// </summary>
	public partial class SCAssociatedItemInfo
	{
		public int mItemID;

		public int mCount;

		public SCAssociatedItemInfo()
		{
		}

		public SCAssociatedItemInfo(Dictionary<string, object> inJsonValue)
		{
			mItemID = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mCount = SCJsonValue.GetInt(inJsonValue, "count", 0);
		}
	}
}
