namespace StarChef
{
	/// <summary>
	/// The game-services achievement identifiers the game posts to.
	/// </summary>
	public static class SCGameCenterHeader
	{
		public const string kGCBigSpender_I = "gc_big_spender_1";
		public const string kGCBigSpender_II = "gc_big_spender_2";
		public const string kGCBigSpender_III = "gc_big_spender_3";
	}
}
