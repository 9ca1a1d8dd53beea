namespace StarChef
{
	/// <summary>
	/// Where an ingredient is bought: the dairy, meat, spice or grocery store.
	/// </summary>
	public enum SCIngredientSubTypes
	{
		eSCIngredientTypeMilkProducts = 1,
		eSCIngredientTypeMeats,
		eSCIngredientTypeSpices,
		eSCIngredientTypeGrocery
	}
}
