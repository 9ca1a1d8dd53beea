using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A special object placed in the restaurant that processes items in slots (the insta-finish
	/// station).
	/// </summary>
	public class SCSpecialObject : SCGameObject
	{
		private List<SCSlotProcessInfo> mSlotProcessInfos = new List<SCSlotProcessInfo>();

		public SCSpecialObject(uint inObjectID, SCGameEntity inGameEntity, Neuron.CPoint inTilePosition, SCGameObjectStates inObjectState, bool inIsFlipped) : base(inObjectID, inGameEntity, inTilePosition, inObjectState, inIsFlipped)
		{
		}

		public List<SCSlotProcessInfo> GetSlotProcessInfos()
		{
			return mSlotProcessInfos;
		}
	}
}
