// Stand-in for Unity IAP (UnityEngine.Purchasing): the interfaces between the game, the store and its extensions.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product, string payload);
		void FetchAdditionalProducts(HashSet<ProductDefinition> products, Action successCallback, Action<InitializationFailureReason> failCallback);
	}

	public interface IStoreExtension
	{
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IStoreConfiguration
	{
	}

	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
		void SetPublicKey(string key);
	}

	public enum InitializationFailureReason
	{
		NoProductsAvailable
	}

	public enum PurchaseFailureReason
	{
		ProductUnavailable,
		ExistingPurchasePending,
		UserCancelled
	}

	/// <summary>
	/// Unity also has Pending, for purchases confirmed later; this stub has only Complete.
	/// </summary>
	public enum PurchaseProcessingResult
	{
		Complete
	}
}
