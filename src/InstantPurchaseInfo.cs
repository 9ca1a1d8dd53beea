namespace StarChef
{
	/// <summary>
	/// An item the instant dialog lists: what the player has of it and what is needed.
	/// </summary>
	public class InstantPurchaseInfo
	{
		public int mEntityId;

		public int mHaveCount;

		public int mNeedCount;
	}
}
