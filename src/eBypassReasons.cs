namespace StarChef
{
	/// <summary>
	/// Why the player left a purchase, for the analytics.
	/// </summary>
	public enum eBypassReasons
	{
		eBypassReasons_OOC = 1,
	}
}
