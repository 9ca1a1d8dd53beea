namespace StarChef
{
	/// <summary>
	/// Where an ingredient is bought (its sub type in the virtual-items config).
	/// </summary>
	public enum SCIngredientSubTypes
	{
		eSCIngredientTypeMilkProducts = 1,
		eSCIngredientTypeMeats,
		eSCIngredientTypeSpices,
		eSCIngredientTypeGrocery
	}
}
