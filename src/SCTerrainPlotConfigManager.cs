using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The terrain plots of the terrain-plots config by plot group. A group that is not in the
	/// config unlocks at level 0 and costs nothing.
	/// </summary>
	public partial class SCTerrainPlotConfigManager
	{
		protected Dictionary<int, SCTerrainPlotInfo> mTerrainPlots = new Dictionary<int, SCTerrainPlotInfo>();

		private static SCTerrainPlotConfigManager sInstance = null;

		public static SCTerrainPlotConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCTerrainPlotConfigManager();
			}
			return sInstance;
		}

		public void InitFromJSON(List<object> inTerrainPlotList)
		{
			mTerrainPlots.Clear();
			foreach (SCTerrainPlotInfo aPlot in SCJsonValue.GetRows(inTerrainPlotList, aRow => new SCTerrainPlotInfo(aRow)))
			{
				mTerrainPlots[aPlot.mGroupID] = aPlot;
			}
		}

		public int GetUnlockConstructionCostForTerrainPlot(int inGroupID)
		{
			SCTerrainPlotInfo aPlot;
			return mTerrainPlots.TryGetValue(inGroupID, out aPlot) ? aPlot.mConstructionCost : 0;
		}

		public int GetUnlockConstructionTimeForTerrainPlot(int inGroupID)
		{
			SCTerrainPlotInfo aPlot;
			return mTerrainPlots.TryGetValue(inGroupID, out aPlot) ? aPlot.mConstructionTime : 0;
		}

		public int GetUnlockLevelNumberForTerrainPlot(int inGroupID)
		{
			SCTerrainPlotInfo aPlot;
			return mTerrainPlots.TryGetValue(inGroupID, out aPlot) ? aPlot.mUnlockLevel : 0;
		}
	}
}
