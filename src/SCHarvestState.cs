namespace StarChef
{
	/// <summary>
	/// How a recipe or crop is offered: normally, for a limited time, or imported.
	/// </summary>
	public enum SCHarvestState
	{
		eSCHarvestState_Normal,
		eSCHarvestState_LimitedTime,
		eSCHarvestState_Imported
	}
}
