namespace StarChef
{
	/// <summary>
	/// A placed special decorative: it earns its item over time, counted from when its current
	/// round of earning started.
	/// </summary>
	public class SCSpecialDecorativeObject : SCGameObject
	{
		private long mSpecialDecorativeGeneStartTime;

		public SCSpecialDecorativeObject(uint inObjectID, SCGameEntity inGameEntity, Neuron.CPoint inTilePosition, SCGameObjectStates inObjectState, bool inIsFlipped, long inGeneStartTime)
			: base(inObjectID, inGameEntity, inTilePosition, inObjectState, inIsFlipped)
		{
			mSpecialDecorativeGeneStartTime = inGeneStartTime;
		}

		public long GetSpecialDecorativeGeneStartTime()
		{
			return mSpecialDecorativeGeneStartTime;
		}
	}
}
