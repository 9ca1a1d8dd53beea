namespace StarChef
{
	/// <summary>
	/// Ad networks an ad config or ad event belongs to.
	/// </summary>
	public enum SCAdNetworkType
	{
		SCAdNetworkAdMob = 1,
	}
}
