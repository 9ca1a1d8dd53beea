namespace StarChef
{
	/// <summary>
	/// The harvest state of a recipe in the virtual-items config; Christmas recipes are shown only
	/// while the Christmas recipe switch is on.
	/// </summary>
	public enum SCHarvestState
	{
		eHarvestState_None = 0,
		eHarvestState_Christmas = 3
	}
}
