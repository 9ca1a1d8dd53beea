namespace StarChef
{
	/// <summary>
	/// A goal of the chef's challenge day: the item (of SCDailyCalendarGoalType), how many it asks
	/// for and how many the player has added.
	/// </summary>
	public class SCDailyCalendarEventGoalInfo
	{
		public int mGoalType;
		public int mGoalId;
		public int mRequiredCount;
		public int mAddedCount;
	}
}
