namespace StarChef
{
	/// <summary>
	/// The tags of the shop buttons the tutorial is told of.
	/// </summary>
	public static class SCUserInterfaceSceneCommandEnums
	{
		public const uint eSCUserInterfaceSceneCommandFarmItemsClose = 5301;
		public const uint eSCUserInterfaceSceneCommandFarmItemsCropsTab = 5302;
		public const uint eSCUserInterfaceSceneCommandFarmItemsTreesTab = 5303;
	}
}
