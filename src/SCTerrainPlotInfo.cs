using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One row of the terrain-plots config: a plot group, the level it unlocks at and what its
	/// construction costs in coins and seconds.
	/// </summary>
	public partial class SCTerrainPlotInfo
	{
		public int mGroupID;

		public int mUnlockLevel;

		public int mConstructionCost;

		public int mConstructionTime;

		public SCTerrainPlotInfo(Dictionary<string, object> inJsonValue)
		{
			mGroupID = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mUnlockLevel = SCJsonValue.GetInt(inJsonValue, "level", 0);
			mConstructionCost = SCJsonValue.GetInt(inJsonValue, "cost", 0);
			mConstructionTime = SCJsonValue.GetInt(inJsonValue, "time", 0);
		}
	}
}
