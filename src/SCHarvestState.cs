namespace StarChef
{
	/// <summary>
	/// How a recipe or crop is offered (its harvest state in the virtual-items config): normally,
	/// for a limited time, imported, or as a Christmas recipe, shown only while the Christmas recipe
	/// switch is on.
	/// </summary>
	public enum SCHarvestState
	{
		eHarvestState_None = 0,
		eSCHarvestState_Normal = 0,
		eSCHarvestState_LimitedTime = 1,
		eSCHarvestState_Imported = 2,
		eHarvestState_Christmas = 3
	}
}
