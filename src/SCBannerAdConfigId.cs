namespace StarChef
{
	/// <summary>
	/// The screens that show a banner ad; each names its ad config ("name" of the ad configs).
	/// </summary>
	public enum SCBannerAdConfigId
	{
		eSCBannerAdConfigIdAppliance,
		eSCBannerAdConfigIdStaffs,
		eSCBannerAdConfigIdTableSet,
		eSCBannerAdConfigIdFarmItems,
		eSCBannerAdConfigIdDecor,
	}
}
