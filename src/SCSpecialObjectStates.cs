namespace StarChef
{
	/// <summary>
	/// What a special object on the terrain is doing.
	/// </summary>
	public enum SCSpecialObjectStates
	{
		eSCSpecialObjectStateIdle = 0,
		eSCSpecialObjectStateWorking,
	}
}
