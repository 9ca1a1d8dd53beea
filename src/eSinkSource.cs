namespace StarChef
{
	/// <summary>
	/// What cash was spent on, for the cash sink event.
	/// </summary>
	public enum eSinkSource
	{
		CookingBypass,
		UpgradeBypass,
		DeliveryBypass,
	}
}
