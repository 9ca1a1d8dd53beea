namespace StarChef
{
	/// <summary>
	/// The game's features, as the analytics name what the player spends on.
	/// </summary>
	public static class SCGameFeatureType
	{
		public const int CHEF_STORE = (int)eSCSinkByLevel.eSCSinkByLevelChefStorePlotUnlock + 1;
	}
}
