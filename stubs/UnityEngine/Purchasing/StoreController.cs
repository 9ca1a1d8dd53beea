// Stand-in for Unity IAP (UnityEngine.Purchasing): the store as the game sees it once initialized; purchases are answered on the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener mListener;
		readonly ProductCollection mProducts = new ProductCollection();
		bool mPurchaseInFlight = false;
		static int sOrderCount = 0;

		internal StoreController(IStoreListener inListener)
		{
			mListener = inListener;
		}

		public ProductCollection products
		{
			get { return mProducts; }
		}

		internal void AddProduct(ProductDefinition inDefinition)
		{
			if(mProducts.WithID(inDefinition.id) == null)
			{
				mProducts.Add(new Product(inDefinition, UnityPurchasing.MetadataFor(inDefinition.id)));
			}
		}

		public void InitiatePurchase(Product product, string payload)
		{
			if(product == null || mProducts.WithID(product.definition.id) != product || !product.availableToPurchase)
			{
				EngineLoop.RunNextFrame(() => mListener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable));
				return;
			}
			if(mPurchaseInFlight)
			{
				EngineLoop.RunNextFrame(() => mListener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending));
				return;
			}
			mPurchaseInFlight = true;
			EngineLoop.RunNextFrame(() => {
				mPurchaseInFlight = false;
				// Unity shows the store's own purchase flow; this stub pays only when a test has
				// set PayForTests, and otherwise reports that the user cancelled.
				if(!UnityPurchasing.PayForTests)
				{
					Debug.Log("Store: purchase of " + product.definition.id + " not paid");
					mListener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
					return;
				}
				product.receipt = MakeReceipt(product.definition.id, payload);
				Debug.Log("Store: purchase of " + product.definition.id + " paid");
				PurchaseProcessingResult result = mListener.ProcessPurchase(new PurchaseEventArgs(product));
				Debug.Log("Store: purchase of " + product.definition.id + " processed: " + result);
			});
		}

		// A Google Play receipt: the purchase data and its signature wrapped in the store's envelope.
		// No private key exists here, so the signature is a digest of the purchase data.
		static string MakeReceipt(string inProductId, string inPayload)
		{
			sOrderCount++;
			string token = Guid.NewGuid().ToString("N");
			string purchaseData = MiniJSON.Json.Serialize(new Dictionary<string, object> {
				{ "orderId", "GPA." + sOrderCount.ToString("D4") },
				{ "productId", inProductId },
				{ "purchaseTime", new DateTimeOffset(EngineLoop.UtcNow).ToUnixTimeMilliseconds() },
				{ "purchaseState", 0 },
				{ "developerPayload", inPayload },
				{ "purchaseToken", token }
			});
			string signature = Server.GameServer.Signature(purchaseData);
			string payload = MiniJSON.Json.Serialize(new Dictionary<string, object> { { "json", purchaseData }, { "signature", signature } });
			return MiniJSON.Json.Serialize(new Dictionary<string, object> { { "Store", "GooglePlay" }, { "TransactionID", token }, { "Payload", payload } });
		}

		public void FetchAdditionalProducts(HashSet<ProductDefinition> products, Action successCallback, Action<InitializationFailureReason> failCallback)
		{
			foreach(ProductDefinition definition in products)
			{
				AddProduct(definition);
			}
			// The fail callback is never called here, unlike Unity, which reports a failed fetch
			// through it.
			if(successCallback != null)
			{
				EngineLoop.RunNextFrame(successCallback);
			}
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			if(this is T)
			{
				return (T)(object)this;
			}
			throw new ArgumentException("No store extension of type " + typeof(T).Name);
		}

		// Consumables leave nothing to restore, so the restore finishes at once with success.
		public void RestoreTransactions(Action<bool> callback)
		{
			if(callback != null)
			{
				callback(true);
			}
		}
	}
}
