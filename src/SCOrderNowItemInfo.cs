namespace StarChef
{
	/// <summary>
	/// One pack of a delivered order: how many of the item for how many coins, and who sells it
	/// when it comes from another player's store.
	/// </summary>
	public class SCOrderNowItemInfo
	{
		public int mItemID;
		public int mItemSlotId;
		public int mSaleCount;
		public int mSalePrice;
		public string mSellerFBId = string.Empty;
		public string mSellerId = string.Empty;
		public string mSellerName = string.Empty;
	}
}
