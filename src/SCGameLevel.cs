using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One level of the level config: the XP goal to finish it, the coins and cash given on
	/// reaching it and the virtual items it unlocks.
	/// </summary>
	public partial class SCGameLevel
	{
		protected uint mLevelNumber;

		protected uint mGoalXP;

		protected uint mCoinsVal;

		protected uint mCashVal;

		protected List<uint> mLevelUnlockedEntities;

		public SCGameLevel(Dictionary<string, object> inJsonValue)
		{
			mLevelNumber = SCJsonValue.GetUInt(inJsonValue, "level", 0);
			mGoalXP = SCJsonValue.GetUInt(inJsonValue, "xp", 0);
			mCoinsVal = SCJsonValue.GetUInt(inJsonValue, "coins", 0);
			mCashVal = SCJsonValue.GetUInt(inJsonValue, "cash", 0);
			mLevelUnlockedEntities = SCJsonValue.GetUIntList(inJsonValue, "unlocks");
		}

		public uint GetLevelNumber()
		{
			return mLevelNumber;
		}

		public uint GetGoalXP()
		{
			return mGoalXP;
		}

		public uint GetCoinsVal()
		{
			return mCoinsVal;
		}

		public uint GetCashVal()
		{
			return mCashVal;
		}

		/// <summary>
		/// A copy: callers remove the items they show elsewhere.
		/// </summary>
		public List<uint> GetLevelUnlockedEntities()
		{
			return new List<uint>(mLevelUnlockedEntities);
		}
	}
}
