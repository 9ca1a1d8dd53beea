namespace StarChef
{
	/// <summary>
	/// Kinds of the chef store's ad tiles.
	/// </summary>
	public enum eSCChefStoreIndices
	{
		eFB_Native_Ad = 1,
	}
}
