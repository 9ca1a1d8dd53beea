namespace StarChef
{
	/// <summary>
	/// What the player ran short of, for the out-of-currency event.
	/// </summary>
	public enum SCOutOfCurrencyType
	{
		eSCCash,
		eSCCoins,
		eSCGoodies,
	}
}
