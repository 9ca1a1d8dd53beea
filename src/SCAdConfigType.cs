namespace StarChef
{
	/// <summary>
	/// Kinds of ad placement an ad config describes.
	/// </summary>
	public enum SCAdConfigType
	{
		SCAdConfigTypeInterstitial = 1,
		SCAdConfigTypeBanner = 2,
	}
}
