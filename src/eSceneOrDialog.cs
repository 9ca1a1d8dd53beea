namespace StarChef
{
	/// <summary>
	/// Ids of scenes and dialogs that the game opens by number.
	/// </summary>
	public static class eSceneOrDialog
	{
		public const int DailyCalendarRewardCollection = 26010;
	}
}
