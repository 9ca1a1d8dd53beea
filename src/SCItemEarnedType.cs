namespace StarChef
{
	/// <summary>
	/// What a special decorative earns over time (the "earn_type" of its virtual item).
	/// </summary>
	public enum SCItemEarnedType
	{
		eSCItemEarnedTypeXP = 1,
		eSCItemEarnedTypeCash,
		eSCItemEarnedTypeUpgradeComponent
	}
}
