namespace StarChef
{
	/// <summary>
	/// What a booster pack's special offer gives: shop items at a reduced price.
	/// </summary>
	public enum SCBoosterPackOfferType
	{
		eSCBoosterPackOfferReducedShopItems,
	}
}
