namespace StarChef
{
	/// <summary>
	/// The kind of native ad an icon shows; undefined until set.
	/// </summary>
	public enum SCNativeAdType
	{
		SCNativeAdTypeUndefined = 0
	}
}
