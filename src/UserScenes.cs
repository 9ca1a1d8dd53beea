namespace StarChef
{
	/// <summary>
	/// The player's scenes by their use: the own restaurant.
	/// </summary>
	public static class UserScenes
	{
		public const eSCUserScene eUserSceneTypeRestaurant = eSCUserScene.eSCUserSceneMainInGameUserKitchen;
	}
}
