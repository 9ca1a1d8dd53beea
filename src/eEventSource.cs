namespace StarChef
{
	/// <summary>
	/// Where an out-of-currency event comes from when it is not a short currency: the instant
	/// dialog. It follows the values of SCOutOfCurrencyType.
	/// </summary>
	public enum eEventSource
	{
		Instant = 3,
	}
}
