namespace StarChef
{
	/// <summary>
	/// What was finished at once for cash, for the instant option event.
	/// </summary>
	public enum SCGameInstantableTypes
	{
		eSCInstantableTypeAppliance = 1,
	}
}
