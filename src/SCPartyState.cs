namespace StarChef
{
	/// <summary>
	/// The pool party's states, in the order a party goes through them (the number is what
	/// SCPoolPartyManager.SetPartyState takes).
	/// </summary>
	public enum SCPartyState
	{
		eSCpStateNone = 0,
		eSCpStateIntro = 1,
		eSCpStateRecipePick = 2,
		eSCpStateActive = 3,
		eSCpStateReward = 4,
		eSCpStateDirty = 5,
		eSCpStateMaintenance = 6,
	}
}
