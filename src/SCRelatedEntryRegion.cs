namespace StarChef
{
	/// <summary>
	/// Where a slot's items come from (SCSlotInfo.mEntryRegion): fruit and farm stock for the wine
	/// counter, cooked dishes from the kitchen.
	/// </summary>
	public static class SCRelatedEntryRegion
	{
		public const int eSCRelatedEntryRegionWineCounter = 1;
		public const int eSCRelatedEntryRegionKitchen = 2;
	}
}
