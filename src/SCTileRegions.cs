namespace StarChef
{
	/// <summary>
	/// The parts of the map a wall or floor is laid in: the restaurant, the kitchen, the garden.
	/// </summary>
	public enum SCTileRegions
	{
		eSCTileRegionRestaurant,
		eSCTileRegionKitchen,
		eSCTileRegionGarden,
	}
}
