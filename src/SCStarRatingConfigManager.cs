using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The restaurant's star ratings from the star-ratings config: each row is a star level and the
	/// virtual items that it unlocks. An item in no row needs no star (0).
	/// </summary>
	public partial class SCStarRatingConfigManager
	{
		protected Dictionary<uint, int> mUnlockStarForItem = new Dictionary<uint, int>();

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
			foreach (object aRow in inStarRatingList)
			{
				Dictionary<string, object> aStarRating = aRow as Dictionary<string, object>;
				int aStar = SCJsonValue.GetInt(aStarRating, "star", 0);
				foreach (uint aItemID in SCJsonValue.GetUIntList(aStarRating, "items"))
				{
					mUnlockStarForItem[aItemID] = aStar;
				}
			}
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
