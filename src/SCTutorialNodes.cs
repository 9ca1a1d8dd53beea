namespace StarChef
{
	/// <summary>
	/// Tutorial steps the recipe scene knows.
	/// </summary>
	public enum SCTutorialNodes
	{
		eSC_8002 = 8002,
		eSC_8402 = 8402
	}
}
