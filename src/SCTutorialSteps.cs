namespace StarChef
{
	/// <summary>
	/// Tutorial steps that screens start by number.
	/// </summary>
	public enum SCTutorialSteps : uint
	{
		DAILY_CALENDAR = 315,
	}
}
