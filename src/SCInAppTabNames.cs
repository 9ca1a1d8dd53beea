namespace StarChef
{
	/// <summary>
	/// The store's tabs: cash and coin packs bought with money, goodie packs (trade) and chef hats
	/// bought with cash.
	/// </summary>
	public enum SCInAppTabNames
	{
		eSCInAppTabCash,
		eSCInAppTabCoins,
		eSCInAppTabTrade,
		eSCInAppTabChefHats,
	}
}
