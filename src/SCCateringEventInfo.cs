using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A catering event of the catering config: its name and the banner images at its left and
	/// right; how long it runs (seconds); the recipes it orders, each with the servings one of its
	/// three containers needs; what a filled container pays; and the coins, XP and chef hats the
	/// finished order pays.
	/// </summary>
	public partial class SCCateringEventInfo
	{
		public string mName;

		public string mLeftBanner;

		public string mRightBanner;

		public double mDuration;

		// Recipe id and servings per container, in the order's order.
		public List<KeyValuePair<int, int>> mRecipes;

		public int mContainerCoins;

		public int mContainerXp;

		public int mCoins;

		public int mXp;

		public int mChefHatsId;

		public int mChefHats;

		public SCCateringEventInfo(Dictionary<string, object> inJsonValue)
		{
			mName = SCJsonValue.GetString(inJsonValue, "name", string.Empty);
			mLeftBanner = SCJsonValue.GetString(inJsonValue, "left_banner", string.Empty);
			mRightBanner = SCJsonValue.GetString(inJsonValue, "right_banner", string.Empty);
			mDuration = SCJsonValue.GetDouble(inJsonValue, "duration", 0.0);
			mRecipes = SCJsonValue.GetRows(inJsonValue, "recipes", aRow => new KeyValuePair<int, int>(SCJsonValue.GetInt(aRow, "id", 0), SCJsonValue.GetInt(aRow, "count", 1)));
			mContainerCoins = SCJsonValue.GetInt(inJsonValue, "container_coins", 0);
			mContainerXp = SCJsonValue.GetInt(inJsonValue, "container_xp", 0);
			mCoins = SCJsonValue.GetInt(inJsonValue, "coins", 0);
			mXp = SCJsonValue.GetInt(inJsonValue, "xp", 0);
			mChefHatsId = SCJsonValue.GetInt(inJsonValue, "chef_hats_id", 0);
			mChefHats = SCJsonValue.GetInt(inJsonValue, "chef_hats", 0);
		}
	}
}
