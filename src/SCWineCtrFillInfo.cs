using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// How the wine counter fills from one chef level on: the percent more coins it gains and the
	/// percent more time fruit and cooked dishes take.
	/// </summary>
	public partial class SCWineCtrFillInfo
	{
		public int mLevel;

		public float mCoinGainIncRate;

		public float mFruitUseIncRete;

		public float mRecipeUseIncRete;

		public SCWineCtrFillInfo(Dictionary<string, object> inJsonValue)
		{
			mLevel = SCJsonValue.GetInt(inJsonValue, "level", 0);
			mCoinGainIncRate = (float)SCJsonValue.GetDouble(inJsonValue, "coin_inc", 0.0);
			mFruitUseIncRete = (float)SCJsonValue.GetDouble(inJsonValue, "fruit_inc", 0.0);
			mRecipeUseIncRete = (float)SCJsonValue.GetDouble(inJsonValue, "recipe_inc", 0.0);
		}
	}
}
