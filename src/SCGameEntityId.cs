namespace StarChef
{
	/// <summary>
	/// Virtual-item ids the code places or looks up by itself.
	/// </summary>
	public enum SCGameEntityId : uint
	{
		eSCGameEntityIdVideoAdTV = 10180,
		eSCGameEntityIdFBNAdBuilding = 10185,
		eSCGameEntityIdFBNAdBillboard = 10186,
		eSCGameEntityIdFBNAdSmallBoard = 10187
	}
}
