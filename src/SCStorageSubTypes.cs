namespace StarChef
{
	/// <summary>
	/// The kitchen storages: the recipe pantry, the refrigerator and the wooden cabinet.
	/// </summary>
	public enum SCStorageSubTypes
	{
		eSCStorageTypeNone = 0,
		eSCStorageTypePantry = 1,
		eSCStorageTypeRefrigerator,
		eSCStorageTypeWoodenCabinet,
	}
}
