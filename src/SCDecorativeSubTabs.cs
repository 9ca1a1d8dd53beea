namespace StarChef
{
	/// <summary>
	/// The decoratives shop's sub-tabs, in the order of their sub-tab indices.
	/// </summary>
	public enum SCDecorativeSubTabs
	{
		eSCDecorativeSubTabWall = 0,
		eSCDecorativeSubTabFloor,
		eSCDecorativeSubTabWallDecor,
		eSCDecorativeSubTabFloorDecor,
		eSCDecorativeSubTabRestaurantBoardDecor
	}
}
