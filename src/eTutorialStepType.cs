namespace StarChef
{
	/// <summary>
	/// Tutorial steps by their number in the tutorial config.
	/// </summary>
	public enum eTutorialStepType
	{
		eTutorialStep_Go_To_One_Star_Visit_Screen = 31,
	}
}
