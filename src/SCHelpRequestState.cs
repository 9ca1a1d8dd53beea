namespace StarChef
{
	/// <summary>
	/// The state of a help request for a cooking slot: asked, shared on Facebook, or served by a friend.
	/// </summary>
	public enum SCHelpRequestState
	{
		eSCHelpRequestStateRequested,
		eSCHelpRequestStateShared,
		eSCHelpRequestStateServed,
		eSCHelpRequestStateReceived
	}
}
