namespace StarChef
{
	/// <summary>
	/// The backyard shop's tabs: crops and trees.
	/// </summary>
	public enum SCBackyardTabNames
	{
		eSCBackyardTabCrops,
		eSCBackyardTabTrees,
	}
}
