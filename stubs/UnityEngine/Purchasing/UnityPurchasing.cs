// Stand-in for Unity IAP (UnityEngine.Purchasing): store start-up. Products get prices from a catalogue, and every purchase is answered unpaid unless a test has asked for paid ones.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		// Prices by product id, in IsoCurrencyCode; a product missing here is priced by its place in the list.
		public static Dictionary<string, decimal> Prices = new Dictionary<string, decimal>();
		public static string IsoCurrencyCode = "USD";
		public static string CurrencySymbol = "$";
		// Only a test's own call sets this; then purchases are paid and come with a receipt.
		public static bool PayForTests = false;
		// The licence key the last initialization was configured with.
		public static string GooglePlayPublicKey = null;

		// Store price points, given in order to products that have no catalogue price.
		static readonly decimal[] sPriceTiers = { 0.99m, 1.99m, 4.99m, 9.99m, 19.99m, 49.99m, 99.99m };

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			GooglePlayPublicKey = builder.mGooglePlay.mPublicKey;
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
			decimal price;
			if(!Prices.TryGetValue(inId, out price))
			{
				price = sPriceTiers[System.Math.Min(inIndex, sPriceTiers.Length - 1)];
			}
			return new ProductMetadata(CurrencySymbol + price.ToString("0.00", CultureInfo.InvariantCulture), inId, IsoCurrencyCode);
		}
	}
}
