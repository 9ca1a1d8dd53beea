namespace StarChef
{
	/// <summary>
	/// A recipe the pool party's guests ordered, held by its row in the recipe pick.
	/// </summary>
	public class SCUserPoolPartyRecipeInfo
	{
	}
}
