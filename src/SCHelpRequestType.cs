namespace StarChef
{
	/// <summary>
	/// What a help request asks friends for.
	/// </summary>
	public enum SCHelpRequestType
	{
		eSCHelpRequestTypeCooking
	}
}
