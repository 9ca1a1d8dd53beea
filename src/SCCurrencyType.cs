namespace StarChef
{
	/// <summary>
	/// What a price is paid in, or what a store tab sells: cash, coins, goodies, chef hats, real
	/// money for a store product, and the waiter skates and booster pack bought with them.
	/// </summary>
	public enum SCCurrencyType
	{
		eSCCurrencyCash,
		eSCCurrencyCoins,
		eSCCurrencyGoodies,
		eSCCurrencyChefHats,
		eSCCurrencyMoney,
		eSCCurrencyWaiterSkates,
		eSCCurrencyBoosterPack,
	}
}
