// Stand-in for Unity IAP (UnityEngine.Purchasing): the product list and store settings handed to UnityPurchasing.Initialize.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule
	{
		static readonly StandardPurchasingModule sInstance = new StandardPurchasingModule();

		StandardPurchasingModule()
		{
		}

		public static StandardPurchasingModule Instance()
		{
			return sInstance;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> mProducts = new List<ProductDefinition>();
		internal readonly GooglePlayConfiguration mGooglePlay = new GooglePlayConfiguration();

		ConfigurationBuilder()
		{
		}

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		// A second product with the same id replaces the first.
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			mProducts.RemoveAll(definition => definition.id == id);
			mProducts.Add(new ProductDefinition(id, id, type));
			return this;
		}

		public T Configure<T>() where T : IStoreConfiguration
		{
			if(mGooglePlay is T)
			{
				return (T)(object)mGooglePlay;
			}
			throw new ArgumentException("No store configuration of type " + typeof(T).Name);
		}
	}

	class GooglePlayConfiguration : IGooglePlayConfiguration
	{
		internal string mPublicKey = null;

		// The licence key is only kept; no receipt is checked against it here.
		public void SetPublicKey(string key)
		{
			mPublicKey = key;
		}
	}
}
