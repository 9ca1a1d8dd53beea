namespace StarChef
{
	/// <summary>
	/// The one-shot animation the wine counter dialog plays on its next redraw of a slot.
	/// </summary>
	public enum SCWineCounterUIAnimType
	{
		eSCWineCounterUIAnimTypeNone = 0,
		eSCWineCounterUIAnimTypeAddSupply,
		eSCWineCounterUIAnimTypeCollectStart,
		eSCWineCounterUIAnimTypeCollectEnd,
		eSCWineCounterUIAnimTypeComplete,
	}
}
