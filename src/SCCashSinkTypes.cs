namespace StarChef
{
	/// <summary>
	/// What cash is spent on, as reported by level.
	/// </summary>
	public static class SCCashSinkTypes
	{
		public const int eSCCashSinkType_InstaCookSpeedUp = 1;
		public const int eSCCashSinkType_CookSlotUnlock = 2;
	}
}
