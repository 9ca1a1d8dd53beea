namespace StarChef
{
	/// <summary>
	/// The kinds of special objects (the sub type of their store entity).
	/// </summary>
	public enum SCSpecialObjectTypes
	{
		eSCSpecialObjectTypeWineCounter = 1,
		eSCSpecialObjectTypeCallBooth,
	}
}
