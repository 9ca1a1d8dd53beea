// Stand-in for Unity IAP (UnityEngine.Purchasing): products as the store lists them.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		/// <summary>
		/// Unity also defines NonConsumable and Subscription; this stub has only Consumable.
		/// </summary>
		Consumable
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; }
		public string localizedTitle { get; private set; }
		public string isoCurrencyCode { get; private set; }

		public ProductMetadata(string priceString, string title, string currencyCode)
		{
			localizedPriceString = priceString;
			localizedTitle = title;
			isoCurrencyCode = currencyCode;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }
		// The store's receipt for the last purchase; null until one is paid.
		public string receipt { get; internal set; }

		internal Product(ProductDefinition inDefinition, ProductMetadata inMetadata)
		{
			definition = inDefinition;
			metadata = inMetadata;
			// Always true in this stub; in Unity it follows what the store reports for the
			// product.
			availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		readonly List<Product> mProducts = new List<Product>();

		public Product[] all
		{
			get { return mProducts.ToArray(); }
		}

		public Product WithID(string id)
		{
			return mProducts.Find(product => product.definition.id == id);
		}

		internal void Add(Product inProduct)
		{
			mProducts.Add(inProduct);
		}

		internal int Count
		{
			get { return mProducts.Count; }
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product inProduct)
		{
			purchasedProduct = inProduct;
		}
	}
}
