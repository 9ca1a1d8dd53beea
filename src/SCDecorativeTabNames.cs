namespace StarChef
{
	/// <summary>
	/// The decoration shop's main tabs, in the order of their offer tag indices.
	/// </summary>
	public enum SCDecorativeTabNames
	{
		eSCDecorativeTabRestaurant,
		eSCDecorativeTabKitchen,
		eSCDecorativeTabBackyard,
		eSCDecorativeTabGarden,
	}
}
