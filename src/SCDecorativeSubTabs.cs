namespace StarChef
{
	/// <summary>
	/// The decoration shop's sub-tabs, in the order of their offer tag indices.
	/// </summary>
	public enum SCDecorativeSubTabs
	{
		eSCDecorativeSubTabWall,
		eSCDecorativeSubTabFloor,
		eSCDecorativeSubTabWallDecor,
		eSCDecorativeSubTabFloorDecor,
		eSCDecorativeSubTabRestaurantBoardDecor,
	}
}
