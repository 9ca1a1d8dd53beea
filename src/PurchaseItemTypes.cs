namespace StarChef
{
	/// <summary>
	/// The item types of the simple purchase event.
	/// </summary>
	public static class PurchaseItemTypes
	{
		public const int eBackyardItemCoins = 2;
	}
}
