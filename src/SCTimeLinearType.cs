namespace StarChef
{
	/// <summary>
	/// What time is being bought with cash; each purpose has its own price of time in the variables
	/// config.
	/// </summary>
	public enum SCTimeLinearType
	{
		eSCPurposeGeneral = 0,
		eSCPurposeRecipeCook,
		eSCPurposeTerrainConstruction,
		eSCPurposeApplianceConstruction,
		eSCPurposeOrderNow
	}
}
