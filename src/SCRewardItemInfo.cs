namespace StarChef
{
	/// <summary>
	/// A reward given: its item id and amount.
	/// </summary>
	public class SCRewardItemInfo
	{
		protected int mId;

		protected int mAmount;

		public SCRewardItemInfo(int inId, int inAmount)
		{
			mId = inId;
			mAmount = inAmount;
		}

		public int GetId()
		{
			return mId;
		}

		public int GetAmount()
		{
			return mAmount;
		}
	}
}
