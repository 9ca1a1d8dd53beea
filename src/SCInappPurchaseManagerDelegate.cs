namespace StarChef
{
	/// <summary>
	/// A scene that SCInappPurchaseManager tells about product fetches and purchases.
	/// </summary>
	public partial interface SCInappPurchaseManagerDelegate
	{
		void ProductsFetchStarted();

		void ProductsFetchCompleted();

		void ProductsFetchFailed();

		void TransactionSuccessful();

		void TransactionFailed();
	}
}
