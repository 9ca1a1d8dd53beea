namespace StarChef
{
	/// <summary>
	/// Runs the offers made to the player once they are bought.
	/// </summary>
	public partial class SCOfferManager
	{
		private static readonly SCOfferManager instance = new SCOfferManager();

		public static SCOfferManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The current booster pack was paid for (in cash or through the store): it starts now, or
		/// gets its extension when it was already bought.
		/// </summary>
		public void BoosterPackPurchaseDidComplete()
		{
			SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo().Purchase(SCGameTimeManager.Instance().GetCurrentTime());
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}
	}
}
