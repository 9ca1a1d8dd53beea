using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The daily limits of what video ads give, by the player's segment ("segments": coins,
	/// goodies, chef hats with their frequency in seconds, recipe time, ingredients), and by level
	/// the goodies a store video gives ("store_goodies"), from the watch config.
	/// </summary>
	public class SCVideoRewardConfigManager
	{
		private List<Dictionary<string, object>> mSegmentInfos = new List<Dictionary<string, object>>();

		private List<Dictionary<string, object>> mStoreGoodiesInfos = new List<Dictionary<string, object>>();

		private static readonly SCVideoRewardConfigManager instance = new SCVideoRewardConfigManager();

		public static SCVideoRewardConfigManager Instance()
		{
			return instance;
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mSegmentInfos = SCJsonValue.GetRows(inJsonValue, "segments", aRow => aRow);
			mStoreGoodiesInfos = SCJsonValue.GetRows(inJsonValue, "store_goodies", aRow => aRow);
		}

		public int GetCoinsMaxLimitForSegment(int inSegmentId)
		{
			return GetSegmentValue(inSegmentId, "coins_max");
		}

		public int GetGoodiesMaxLimitForSegment(int inSegmentId)
		{
			return GetSegmentValue(inSegmentId, "goodies_max");
		}

		public int GetChefHatMaxLimitForSegment(int inSegmentId)
		{
			return GetSegmentValue(inSegmentId, "chef_hats_max");
		}

		public int GetChefHatFreqForSegment(int inSegmentId)
		{
			return GetSegmentValue(inSegmentId, "chef_hat_freq");
		}

		public int GetRecipeMaxLimitForSegment(int inSegmentId)
		{
			return GetSegmentValue(inSegmentId, "recipe_max");
		}

		public int GetIngredientMaxLimitForSegment(int inSegmentId)
		{
			return GetSegmentValue(inSegmentId, "ingredients_max");
		}

		/// <summary>
		/// The goodies of the row of the highest level not above inLevel; 0 below the first.
		/// </summary>
		public int GetStoreGoodyRwdCntForLvl(int inLevel)
		{
			Dictionary<string, object> aRow = SCJsonValue.GetRowForLevel(mStoreGoodiesInfos, aInfo => SCJsonValue.GetInt(aInfo, "level", 0), inLevel);
			return (aRow != null) ? SCJsonValue.GetInt(aRow, "count", 0) : 0;
		}

		/// <summary>
		/// The value of the segment's row ("seg_id"); 0, which leaves the reward out, without one.
		/// </summary>
		private int GetSegmentValue(int inSegmentId, string inKey)
		{
			Dictionary<string, object> aRow = mSegmentInfos.Find(aInfo => SCJsonValue.GetInt(aInfo, "seg_id", 0) == inSegmentId);
			return (aRow != null) ? SCJsonValue.GetInt(aRow, inKey, 0) : 0;
		}
	}
}
