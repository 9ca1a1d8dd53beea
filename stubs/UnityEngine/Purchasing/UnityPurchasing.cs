// Stand-in for Unity IAP (UnityEngine.Purchasing): store start-up. Products are priced by their place in the list, and every purchase is answered unpaid unless a test has asked for paid ones.
using System.Globalization;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		// Only a test's own call sets this; then purchases are paid and come with a receipt.
		public static bool PayForTests = false;

		// Store price points in US dollars, given to the products in the order they are listed.
		static readonly decimal[] sPriceTiers = { 0.99m, 1.99m, 4.99m, 9.99m, 19.99m, 49.99m, 99.99m };

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StoreController controller = new StoreController(listener);
			foreach(ProductDefinition definition in builder.mProducts)
			{
				controller.AddProduct(definition);
			}
			EngineLoop.RunNextFrame(() => {
				if(controller.products.Count == 0)
				{
					listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				}
				else
				{
					listener.OnInitialized(controller, controller);
				}
			});
		}

		internal static ProductMetadata MetadataFor(string inId, int inIndex)
		{
			decimal price = sPriceTiers[System.Math.Min(inIndex, sPriceTiers.Length - 1)];
			return new ProductMetadata("$" + price.ToString("0.00", CultureInfo.InvariantCulture), inId, "USD");
		}
	}
}
