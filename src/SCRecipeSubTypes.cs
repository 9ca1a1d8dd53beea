namespace StarChef
{
	/// <summary>
	/// The kind of a recipe (its sub type in the virtual-items config); a combo is made of other
	/// recipes.
	/// </summary>
	public enum SCRecipeSubTypes
	{
		eSCRecipeTypeNormal = 0,
		eSCRecipeTypeCombo
	}
}
