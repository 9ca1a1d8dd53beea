namespace StarChef
{
	/// <summary>
	/// The backyard shop's tabs, in the order of their tab indices.
	/// </summary>
	public enum SCBackyardTabNames
	{
		eSCBackyardTabCrops = 0,
		eSCBackyardTabTrees
	}
}
