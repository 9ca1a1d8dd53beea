using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The terrain plots of the restaurant and their unlocking. Each plot group of the terrain-plots
	/// config has one plot object on the terrain. A plot is locked until its construction is
	/// bought; it is being built while its build time runs from the saved start time; then it is
	/// unlocked.
	/// </summary>
	public class SCTerrainUnlockManager
	{
		// The terrain entity every plot object is made of.
		public const uint kTerrainPlotEntityID = 9100;

		private Dictionary<int, SCGameObject> mPlotObjects = new Dictionary<int, SCGameObject>();

		private static readonly SCTerrainUnlockManager instance = new SCTerrainUnlockManager();

		public static SCTerrainUnlockManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The plot object of the group, placed on the terrain at the first ask with the saved
		/// construction start time; null when the terrain entity is not in the config.
		/// </summary>
		public SCGameObject GetTerrainPlotObject(int inTerrainGroupID)
		{
			SCGameObject aPlot;
			if (!mPlotObjects.TryGetValue(inTerrainGroupID, out aPlot) || aPlot.GetGameEntityRef() == null)
			{
				aPlot = SCGameObjectManager.Instance.GetNewTiledGameObject(new CPoint(inTerrainGroupID, 0f), SCGameEntityTypes.eSCGameEntityTypeTerrain, kTerrainPlotEntityID, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
				if (aPlot == null)
				{
					return null;
				}
				aPlot.SetTerrainGroupID(inTerrainGroupID);
				aPlot.SetObjectStateStartTime(SCUserDetailsManager.Instance.GetTerrainUnlockStartTime(inTerrainGroupID));
				mPlotObjects[inTerrainGroupID] = aPlot;
				aPlot.Release();
			}
			return aPlot;
		}

		/// <summary>
		/// Built: its construction started and its build time has passed.
		/// </summary>
		public bool IsTerrainGroupUnlocked(int inTerrainGroupID)
		{
			double aStartTime = SCUserDetailsManager.Instance.GetTerrainUnlockStartTime(inTerrainGroupID);
			int aBuildTime = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionTimeForTerrainPlot(inTerrainGroupID);
			return aStartTime > 0.0 && SCGameTimeManager.Instance().GetCurrentTime() - aStartTime >= aBuildTime;
		}

		/// <summary>
		/// The plot's construction starts now; it is saved.
		/// </summary>
		public void BeginTerrainUnlocking(uint inObjectID)
		{
			SetStartTime(SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID), SCGameTimeManager.Instance().GetCurrentTime());
		}

		/// <summary>
		/// The plot's construction is finished now: it counts as started a whole build time ago.
		/// </summary>
		public void ConstructTerrainInstantly(int inObjectID)
		{
			SCGameObject aPlot = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
			if (aPlot != null)
			{
				int aBuildTime = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionTimeForTerrainPlot(aPlot.GetTerrainGroupID());
				SetStartTime(aPlot, SCGameTimeManager.Instance().GetCurrentTime() - aBuildTime);
			}
		}

		private void SetStartTime(SCGameObject inPlot, double inStartTime)
		{
			if (inPlot == null)
			{
				return;
			}
			inPlot.SetObjectStateStartTime(inStartTime);
			SCUserDetailsManager.Instance.SetTerrainUnlockStartTime(inPlot.GetTerrainGroupID(), inStartTime);
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}
	}
}
