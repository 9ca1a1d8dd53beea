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
			SCTerrainPlotInfo aPlot = GetTerrainPlot(inGroupID);
			return (aPlot != null) ? aPlot.mConstructionCost : 0;
		}

		public int GetUnlockConstructionTimeForTerrainPlot(int inGroupID)
		{
			SCTerrainPlotInfo aPlot = GetTerrainPlot(inGroupID);
			return (aPlot != null) ? aPlot.mConstructionTime : 0;
		}

		public int GetUnlockLevelNumberForTerrainPlot(int inGroupID)
		{
			SCTerrainPlotInfo aPlot = GetTerrainPlot(inGroupID);
			return (aPlot != null) ? aPlot.mUnlockLevel : 0;
		}

		/// <summary>
		/// The config row of the plot group, or null when the group is not in the config.
		/// </summary>
		private SCTerrainPlotInfo GetTerrainPlot(int inGroupID)
		{
			SCTerrainPlotInfo aPlot;
			mTerrainPlots.TryGetValue(inGroupID, out aPlot);
			return aPlot;
		}
	}
}
