namespace StarChef
{
	/// <summary>
	/// The decoratives shop's main tabs, in the order of their tab indices.
	/// </summary>
	public enum SCDecorativeTabNames
	{
		eSCDecorativeTabRestaurant = 0,
		eSCDecorativeTabKitchen,
		eSCDecorativeTabBackyard,
		eSCDecorativeTabGarden
	}
}
