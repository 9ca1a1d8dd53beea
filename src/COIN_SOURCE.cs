namespace StarChef
{
	/// <summary>
	/// Where coins came from, for the coin-source event.
	/// </summary>
	public enum COIN_SOURCE
	{
		SC_COIN_SOURCE_LEVEL_UP_CLICK = 10
	}
}
