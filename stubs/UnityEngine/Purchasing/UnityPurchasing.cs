// Stand-in for Unity IAP (UnityEngine.Purchasing): store start-up. Each product is listed at the price and title that the game's in-app data gives it, and every purchase is answered unpaid unless a test has asked for paid ones.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		// Only a test's own call sets this; then purchases are paid and come with a receipt.
		public static bool PayForTests = false;

		// The store's listing by pack id, read once: each in-app data row's "cost" in US dollars and
		// its "name" in the device's language (a booster pack's extension: "id_ext", "cost_ext", "name_ext").
		static Dictionary<string, ProductMetadata> sListing = null;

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

		// A product id is the app's id, a dot and the pack id; a pack the listing lacks has no price or title.
		internal static ProductMetadata MetadataFor(string inId)
		{
			sListing = sListing ?? ReadListing();
			ProductMetadata metadata;
			return sListing.TryGetValue(inId.Substring(inId.LastIndexOf('.') + 1), out metadata) ? metadata : new ProductMetadata(string.Empty, string.Empty, "USD");
		}

		static Dictionary<string, ProductMetadata> ReadListing()
		{
			Dictionary<string, string> titles = new Dictionary<string, string>();
			foreach(object row in (ReadConfig("language_" + (Application.systemLanguage == SystemLanguage.French ? "fr" : "en")) as List<object>) ?? new List<object>())
			{
				Dictionary<string, object> text = (Dictionary<string, object>)row;
				titles[Convert.ToString(text["key"])] = Convert.ToString(text["text"]);
			}
			Dictionary<string, ProductMetadata> listing = new Dictionary<string, ProductMetadata>();
			foreach(object section in ((ReadConfig("inapp_data") as Dictionary<string, object>) ?? new Dictionary<string, object>()).Values)
			{
				foreach(Dictionary<string, object> pack in ((section as List<object>) ?? new List<object> { section }).FindAll(row => row is Dictionary<string, object>))
				{
					foreach(string suffix in new[] { string.Empty, "_ext" })
					{
						if(pack.ContainsKey("id" + suffix) && pack.ContainsKey("cost" + suffix))
						{
							string name = pack.ContainsKey("name" + suffix) ? Convert.ToString(pack["name" + suffix]) : string.Empty;
							string price = "$" + Convert.ToDecimal(pack["cost" + suffix], CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
							listing[Convert.ToString(pack["id" + suffix], CultureInfo.InvariantCulture)] = new ProductMetadata(price, titles.ContainsKey(name) ? titles[name] : name, "USD");
						}
					}
				}
			}
			return listing;
		}

		// A config file as the build ships it: gzipped JSON in the app's assets/config folder.
		static object ReadConfig(string inName)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "assets", "config", inName + ".gz");
			if(!File.Exists(path))
			{
				return null;
			}
			using(StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(path), CompressionMode.Decompress)))
			{
				return MiniJSON.Json.Deserialize(reader.ReadToEnd());
			}
		}
	}
}
