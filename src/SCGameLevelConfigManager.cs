using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The levels of the level config by level number.
	/// </summary>
	public partial class SCGameLevelConfigManager
	{
		protected Dictionary<uint, SCGameLevel> mLevels = new Dictionary<uint, SCGameLevel>();

		private static SCGameLevelConfigManager sInstance = null;

		public static SCGameLevelConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCGameLevelConfigManager();
			}
			return sInstance;
		}

		public void InitFromJSON(List<object> inLevelList)
		{
			mLevels.Clear();
			foreach (SCGameLevel aLevel in SCJsonValue.GetRows(inLevelList, aRow => new SCGameLevel(aRow)))
			{
				mLevels[aLevel.GetLevelNumber()] = aLevel;
			}
		}

		/// <summary>
		/// The level inLevel, or null when the config has no such level.
		/// </summary>
		public SCGameLevel GetDetailsOfLevel(uint inLevel)
		{
			SCGameLevel aLevel;
			mLevels.TryGetValue(inLevel, out aLevel);
			return aLevel;
		}
	}
}
