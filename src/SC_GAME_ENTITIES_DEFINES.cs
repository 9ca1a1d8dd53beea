namespace StarChef
{
	/// <summary>
	/// Virtual items the code names by id.
	/// </summary>
	public enum SC_GAME_ENTITIES_DEFINES
	{
		eEntityBecameMasterChefStarterKit = 15001
	}
}
