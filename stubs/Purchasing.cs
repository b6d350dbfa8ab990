// Stand-in for Unity IAP: the store answers unpaid. Only a test's own call sets paidForTest.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public class ProductDefinition
	{
		public string id, storeSpecificId;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IGooglePlayConfiguration
	{
		void SetPublicKey(string key);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder : IGooglePlayConfiguration
	{
		internal readonly ProductCollection products = new ProductCollection();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
		public T Configure<T>() => (T)(object)this;
		// The key checks a real store's receipts; this store has none.
		public void SetPublicKey(string key) { }
		public void AddProduct(string id, ProductType type) =>
			products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
	}

	public static class UnityPurchasing
	{
		public static bool paidForTest;
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// The listener hears OnInitialized at once, inside Initialize; Unity answers later,
			// after reaching the store.
			var store = new Store(listener, builder.products);
			listener.OnInitialized(store, store);
		}
	}

	class Store : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;
		public ProductCollection products { get; }
		internal Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

		public void InitiatePurchase(Product product)
		{
			// Answers within the same call and ignores what ProcessPurchase returns; in Unity the
			// answer comes later, and a Pending result keeps the purchase open.
			if (UnityPurchasing.paidForTest) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}

		public T GetExtension<T>() => this is T extension ? extension : default;

		// Nothing was bought before, so nothing comes back.
		public void RestoreTransactions(Action<bool> callback) => callback(true);
	}
}

namespace UnityEngine.Purchasing.Security
{
	// Purchaser names this namespace and uses nothing from it.
	public static class Names { }
}
