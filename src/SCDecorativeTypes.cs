namespace StarChef
{
	/// <summary>
	/// The kinds of decoratives (their sub type).
	/// </summary>
	public enum SCDecorativeTypes
	{
		eSCDecorativeTypeTable = 1,
	}
}
