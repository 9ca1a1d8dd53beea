namespace StarChef
{
	/// <summary>
	/// Tutorial steps that screens start by number.
	/// </summary>
	public enum SCTutorialSteps : uint
	{
		DAILY_CALENDAR = 315,
		VIDEO_AD = 1101,
	}
}
