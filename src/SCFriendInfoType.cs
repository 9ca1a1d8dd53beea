namespace StarChef
{
	/// <summary>
	/// What a post to friends is about.
	/// </summary>
	public enum SCFriendInfoType
	{
		eKitchenGardenCookingHelpRequest
	}
}
