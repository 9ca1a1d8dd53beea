namespace StarChef
{
	/// <summary>
	/// A placed vehicle, such as a catering van: away on an order or parked on its plot.
	/// </summary>
	public class SCVehicle : SCGameObject
	{
		private bool mIsParked;

		public SCVehicle(uint inObjectID, SCGameEntity inGameEntity, Neuron.CPoint inTilePosition, SCGameObjectStates inObjectState, bool inIsFlipped)
			: base(inObjectID, inGameEntity, inTilePosition, inObjectState, inIsFlipped)
		{
		}

		public void SetParkOn()
		{
			mIsParked = true;
			DebugLog.Log(string.Format("Vehicle {0} parked", GetObjectID()));
		}
	}
}
