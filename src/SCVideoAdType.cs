namespace StarChef
{
	/// <summary>
	/// Where a rewarded video came from; the video-end dialog credits by it.
	/// </summary>
	public enum SCVideoAdType
	{
		SCVideoAdTypeSuperSonic = 1,
		SCVideoAdTypeSuperSonicStore = 2,
		SCVideoAdTypeAdMobRewardedVideo = 3,
		SCVideoAdTypeFacebookRewardedVideo = 4,
	}
}
