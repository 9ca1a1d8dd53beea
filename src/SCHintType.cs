namespace StarChef
{
	/// <summary>
	/// The kinds of hint, as the numbers the analytics bypass count takes.
	/// </summary>
	public static class SCHintType
	{
		public const int PLOT_UNLOCK = 1;
	}
}
