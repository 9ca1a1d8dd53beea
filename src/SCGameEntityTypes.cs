namespace StarChef
{
	/// <summary>
	/// The kind of a virtual item in the virtual-items config.
	/// </summary>
	public enum SCGameEntityTypes
	{
		eSCGameEntityTypeDecorative = 1,
		eSCGameEntityTypeRecipe,
		eSCGameEntityTypeFarmItems,
		eSCGameEntityTypeIngredients,
		eSCGameEntityTypeActor,
		eSCGameEntityTypeCurrency,
		eSCGameEntityTypeCollectible,
		eSCGameEntityTypeStorage,
		eSCGameEntityTypeTerrain,
		eSCGameEntityTypeAppliance,
		eSCGameEntityTypeStore
	}
}
