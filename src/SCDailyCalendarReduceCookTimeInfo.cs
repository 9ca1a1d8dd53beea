namespace StarChef
{
	/// <summary>
	/// A cook-time reduction of a chef's challenge calendar; the event info only holds the list.
	/// </summary>
	public class SCDailyCalendarReduceCookTimeInfo
	{
	}
}
