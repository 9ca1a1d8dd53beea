namespace StarChef
{
	/// <summary>
	/// A cooking slot's dish: none, cooking, or done and waiting to be collected.
	/// </summary>
	public enum SCCookStates
	{
		eSCCookStateEmpty,
		eSCCookStateCooking,
		eSCCookStateComplete
	}
}
