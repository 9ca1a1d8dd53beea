namespace StarChef
{
	/// <summary>
	/// What chef hats were spent on, for the chef hat sink event.
	/// </summary>
	public enum SCSinkingChefHatsReason
	{
		eSCChefHatSinkingServeWithWaiterSkates = 1,
	}
}
