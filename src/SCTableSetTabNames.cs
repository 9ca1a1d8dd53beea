namespace StarChef
{
	/// <summary>
	/// The table shop's tabs: indoor tables and garden tables.
	/// </summary>
	public enum SCTableSetTabNames
	{
		eSCTableSetTabNormal,
		eSCTableSetTabGarden,
	}
}
