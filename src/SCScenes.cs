namespace StarChef
{
	/// <summary>
	/// The dialog ids that scenes look each other up by.
	/// </summary>
	public static class SCScenes
	{
		public static class Type
		{
			public const int CHEF_STORE = (int)eDialogID.eDialogID_ChefStore;
		}
	}
}
