namespace StarChef
{
	/// <summary>
	/// The entities a reward collection credits: cash (KEY), coins, chef hats (STAR) and XP.
	/// </summary>
	public enum EntityId
	{
		KEY = 12007,
		COIN = 12008,
		STAR = 12009,
		XP = 12010,
	}
}
