namespace StarChef
{
	/// <summary>
	/// Tags of animations the scenes run.
	/// </summary>
	public enum CTags
	{
		SC_SLOT_SCALE = 1
	}
}
