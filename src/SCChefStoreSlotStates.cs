namespace StarChef
{
	/// <summary>
	/// A chef store slot's state. ChefStoreScene's tile switch uses 3 to 6 for its own tiles, so
	/// the states keep clear of them.
	/// </summary>
	public enum SCChefStoreSlotStates
	{
		eSCChefStoreSlotStateNone = 0,
		eSCChefStoreSlotStateEmpty = eSCChefStoreSlotStateNone,
		eSCChefStoreSlotStateKeptForSale = 1,
		eSCChefStoreSlotStateSold = 2,
		eSCChefStoreSlotStateSoldToOthers = 7,
	}
}
