namespace StarChef
{
	/// <summary>
	/// What the instant dialog finishes for cash.
	/// </summary>
	public enum SCInstantType
	{
		eSCInstantCook,
		eSCInstantCookSpeedUp,
		eSCCookSlotUnlock,
		eSCInstantServe,
		eSCInstantCateringServe,
		eSCInstantCounterItem,
		eSCInstantHire,
		eSCInstantUpgrade,
	}
}
