namespace StarChef
{
	/// <summary>
	/// Tags of the buttons on the game's scenes, as the tutorial learns of their taps.
	/// </summary>
	public enum e_UISceneButtonTags
	{
		UISceneButtonTagChefsStoreClose = 3101,
		UISceneButtonTagChefsStoreItem = 3102,
	}
}
