namespace StarChef
{
	/// <summary>
	/// Where a visit to a friend's restaurant started.
	/// </summary>
	public enum SCFriendVisitSource
	{
		eSCFriendVisitSourceChefStore = 1,
		eSCFriendVisitSourceSocialPanel = 2,
	}
}
