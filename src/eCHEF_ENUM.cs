namespace StarChef
{
	/// <summary>
	/// Status values the game server puts in a reply's message_data "status".
	/// </summary>
	public enum eCHEF_ENUM
	{
		STATUS_OK = 1,
		STATUS_FAILED = 2,
	}
}
