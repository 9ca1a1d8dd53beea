namespace StarChef
{
	/// <summary>
	/// Whose restaurant is on screen: the player's own, or a friend's on a visit.
	/// </summary>
	public enum eSCUserScene
	{
		eSCUserSceneMainInGameUserKitchen,
		eSCUserSceneFriendKitchen,
	}
}
