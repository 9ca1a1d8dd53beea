namespace StarChef
{
	/// <summary>
	/// What the player spends cash on, for the analytics by level.
	/// </summary>
	public enum eSCSinkByLevel
	{
		eSCSinkByLevelChefStorePlotUnlock = 31,
	}
}
