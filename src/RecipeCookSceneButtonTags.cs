namespace StarChef
{
	/// <summary>
	/// The recipe scene's buttons, as the tutorial knows them.
	/// </summary>
	public enum RecipeCookSceneButtonTags
	{
		eSCRecipeCookSceneCloseButton = 1,
		eSCRecipeCookButton,
		eSCRecipeCookSpeedupButton,
		eSCRecipeCookCollectButton,
		eSCRecipeCookMenuButton,
		eSCRecipeCookMenuCartItemList,
		eSCRecipeCookSceneHelpRequestBtn,
		eSCRecipeCookSceneHelpRequestChefBtn,
		eSCRecipeCookSceneSlot1,
		eSCRecipeCookSceneSlot2,
		eSCRecipeCookSceneSlot3,
		eSCRecipeCookSceneSlot4
	}
}
