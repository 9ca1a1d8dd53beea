namespace StarChef
{
	/// <summary>
	/// What a booster pack boosts: a fixed or growing percent more, faster play, a special offer,
	/// two levels more, or unlimited use.
	/// </summary>
	public enum SCBoosterPackType
	{
		eSCBoosterPackTypeFixed,
		eSCBoosterPackTypeProgression,
		eSCBoosterPackTypeAccelerate,
		eSCBoosterPackTypeSpecialOffer,
		eSCBoosterPackTypeLevelPlus2,
		eSCBoosterPackTypeUnlimited,
		eSCBoosterPackTypeCookTime,
	}
}
