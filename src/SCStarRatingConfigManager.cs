using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The restaurant's star ratings from the star-ratings config: each row is a star level, the goal
	/// that earns it (its type, count and picture) and the virtual items that it unlocks. An item in
	/// no row needs no star (0).
	/// </summary>
	public partial class SCStarRatingConfigManager
	{
		protected Dictionary<uint, int> mUnlockStarForItem = new Dictionary<uint, int>();

		protected Dictionary<int, Dictionary<string, object>> mGoalForStar = new Dictionary<int, Dictionary<string, object>>();

		private static SCStarRatingConfigManager sInstance = null;

		public static SCStarRatingConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCStarRatingConfigManager();
			}
			return sInstance;
		}

		public void InitFromJSON(List<object> inStarRatingList)
		{
			mUnlockStarForItem.Clear();
			mGoalForStar.Clear();
			foreach (object aRow in inStarRatingList)
			{
				Dictionary<string, object> aStarRating = aRow as Dictionary<string, object>;
				int aStar = SCJsonValue.GetInt(aStarRating, "star", 0);
				mGoalForStar[aStar] = aStarRating;
				foreach (uint aItemID in SCJsonValue.GetUIntList(aStarRating, "items"))
				{
					mUnlockStarForItem[aItemID] = aStar;
				}
			}
		}

		/// <summary>
		/// The goal row of the star inStar once the player has met it, else null. A "table_type"
		/// goal counts the tables placed, indoor and garden.
		/// </summary>
		public Dictionary<string, object> GetMetGoalForStar(int inStar)
		{
			Dictionary<string, object> aGoal;
			if (!mGoalForStar.TryGetValue(inStar, out aGoal) || SCJsonValue.GetString(aGoal, "goal_type", string.Empty) != "table_type")
			{
				return null;
			}
			int aTables = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE).Count
				+ SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)eEntitySubType.ECI_UTIL_ITEM_TABLE_GREENHOUSE).Count;
			return (aTables >= SCJsonValue.GetInt(aGoal, "count", 0)) ? aGoal : null;
		}

		public int GetUnlockStarLevel(int inEntityID)
		{
			return GetUnlockStarRatingForItem((uint)inEntityID);
		}

		public int GetUnlockStarRatingForItem(uint inEntityID)
		{
			int aStar;
			return mUnlockStarForItem.TryGetValue(inEntityID, out aStar) ? aStar : 0;
		}
	}
}
