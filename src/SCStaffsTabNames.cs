namespace StarChef
{
	/// <summary>
	/// The staff shop's tabs: cooks to hire, and the boosters (waiters, skates, wader).
	/// </summary>
	public enum SCStaffsTabNames
	{
		eSCStaffsTabPurchase,
		eSCStaffsTabBoosters,
	}
}
