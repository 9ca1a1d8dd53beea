using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The walls laid on the map: the wall shown in a region is the one placed last there (walls of
	/// the restaurant sub type 2, the kitchen 16, the garden 27).
	/// </summary>
	public class SCWallManager
	{
		private static readonly SCWallManager instance = new SCWallManager();

		public static SCWallManager Instance
		{
			get { return instance; }
		}

		public List<int> GetVisibleBaseObjectListForGIDAndLayer(int inLayer)
		{
			return SCFloorManager.GetVisibleObjectsOfSubType(2);
		}

		public List<int> GetVisibleKitchenBaseObjectListForGIDAndLayer(int inLayer)
		{
			return SCFloorManager.GetVisibleObjectsOfSubType(16);
		}

		public List<int> GetVisibleGardenBaseObjectListForGIDAndLayer(int inLayer)
		{
			return SCFloorManager.GetVisibleObjectsOfSubType(27);
		}
	}
}
