namespace StarChef
{
	/// <summary>
	/// Tags of the game's native alerts, telling their answers apart.
	/// </summary>
	public enum e_LocalCachedAlertViewTags
	{
		eLocalCachedAlertViewTag_ChefStoreUnlockFB = 3101,
	}
}
