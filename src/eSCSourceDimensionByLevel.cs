namespace StarChef
{
	/// <summary>
	/// Where the player's coins come from, for the analytics by level.
	/// </summary>
	public enum eSCSourceDimensionByLevel
	{
		eSCSourceDimensionByLevelChef_s_Store = 31,
	}
}
