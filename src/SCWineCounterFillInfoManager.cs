using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The wine counter's fill rates by chef level, from the wine-counter config.
	/// </summary>
	public partial class SCWineCounterFillInfoManager
	{
		protected List<SCWineCtrFillInfo> mFillInfos = new List<SCWineCtrFillInfo>();

		private static readonly SCWineCounterFillInfoManager instance = new SCWineCounterFillInfoManager();

		public static SCWineCounterFillInfoManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(List<object> inFillInfoList)
		{
			mFillInfos = SCJsonValue.GetRows(inFillInfoList, aRow => new SCWineCtrFillInfo(aRow));
		}

		/// <summary>
		/// The row of the highest level not above inLevel, or null below the first.
		/// </summary>
		public SCWineCtrFillInfo GetWineCouterFillInfo(int inLevel)
		{
			return SCJsonValue.GetRowForLevel(mFillInfos, aInfo => aInfo.mLevel, inLevel);
		}
	}
}
