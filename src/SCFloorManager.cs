using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The floors laid on the map: the floor shown is the one placed last (floors of the restaurant
	/// sub type 3, the kitchen 14, the garden 25).
	/// </summary>
	public class SCFloorManager
	{
		private static readonly SCFloorManager instance = new SCFloorManager();

		public static SCFloorManager Instance
		{
			get { return instance; }
		}

		public List<int> GetVisibleBaseObjectListForGIDAndLayer(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return GetVisibleObjectsOfSubType(3);
		}

		public List<int> GetVisibleKitchenBaseObjectListForGIDAndLayer(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return GetVisibleObjectsOfSubType(14);
		}

		public List<int> GetVisibleGardenBaseObjectListForGIDAndLayer(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return GetVisibleObjectsOfSubType(25);
		}

		/// <summary>
		/// The ids of the placed decoratives of inSubType, the one placed last first.
		/// </summary>
		public static List<int> GetVisibleObjectsOfSubType(uint inSubType)
		{
			List<SCGameObject> aObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, inSubType, false);
			List<int> aIds = aObjects.ConvertAll(aObject => (int)aObject.GetObjectID());
			aIds.Sort((aId1, aId2) => aId2.CompareTo(aId1));
			return aIds;
		}
	}
}
