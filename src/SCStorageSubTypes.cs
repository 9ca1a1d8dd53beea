namespace StarChef
{
	/// <summary>
	/// The kitchen storages: the recipe pantry, the refrigerator and the wooden cabinet.
	/// </summary>
	public enum SCStorageSubTypes
	{
		eSCStorageTypePantry = 1,
		eSCStorageTypeRefrigerator,
		eSCStorageTypeWoodenCabinet,
		eSCStorageTypeNone = 0
	}
}
