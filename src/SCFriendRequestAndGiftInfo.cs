namespace StarChef
{
	/// <summary>
	/// A friend's request or gift shown on a friends panel row; no row holds one yet.
	/// </summary>
	public class SCFriendRequestAndGiftInfo
	{
	}
}
