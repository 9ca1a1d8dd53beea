namespace StarChef
{
	/// <summary>
	/// Where coins were spent, for the coin sink event.
	/// </summary>
	public enum SCEventValueForCoinSpentFrom
	{
		eSCCoinSpentInStore = 1,
	}
}
