namespace StarChef
{
	/// <summary>
	/// What cash bought, for the cash sink event.
	/// </summary>
	public enum SCGenericInAppPurchaseTypes
	{
		eApplianceInstant = 10,
	}
}
