namespace StarChef
{
	/// <summary>
	/// How the recipe scene draws a cooking slot: free, cooking (or done), or still to be bought.
	/// </summary>
	public enum RecipeCookStates
	{
		eSCRecipeCookStateEmpty,
		eSCRecipeCookStateCooking,
		eSCRecipeCookStateLocked
	}
}
