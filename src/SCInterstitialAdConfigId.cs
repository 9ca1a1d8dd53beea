namespace StarChef
{
	/// <summary>
	/// The places that show an interstitial ad; each names its ad config ("name" of the ad configs).
	/// </summary>
	public enum SCInterstitialAdConfigId
	{
		eSCInterstitialAdConfigIdIAP,
		eSCInterstitialAdConfigIdWineCounter,
	}
}
