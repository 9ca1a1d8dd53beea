namespace StarChef
{
	/// <summary>
	/// Virtual items the code names by id.
	/// </summary>
	public enum SC_ENTITIES
	{
		SC_ENTITY_ID_BOARD_ADVANCED = 10184
	}
}
