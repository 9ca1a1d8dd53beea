namespace StarChef
{
	/// <summary>
	/// Where a video ad was played, as recorded with SetVideoAdPlacement (the values of
	/// SCVideoAdType).
	/// </summary>
	public enum VideoAdPlacement
	{
		eVideoAd_Store = (int)SCVideoAdType.SCVideoAdTypeSuperSonicStore
	}
}
