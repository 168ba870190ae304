// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing service that answers every purchase unpaid unless a test approves it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}
	public interface IStoreController { ProductCollection products { get; } void InitiatePurchase(Product product); }
	public interface IExtensionProvider { T GetExtension<T>(); }
	public interface IAppleExtensions { void RestoreTransactions(Action<bool> callback); }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	/// <summary>
	/// Each store keeps one ID, whereas Unity IAP's IDs.Add takes an id and any number of store
	/// names.
	/// </summary>
	public class IDs : Dictionary<string, string> { public new void Add(string id, string store) { this[store] = id; } }

	public class ProductDefinition { public string id, storeSpecificId; public ProductType type; }
	public class Product { public ProductDefinition definition; public bool availableToPurchase = true; }
	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}
	public class PurchaseEventArgs { public Product purchasedProduct; }

	public class StandardPurchasingModule { public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); } }

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			string sid; storeIDs.TryGetValue(GooglePlay.Name, out sid);
			products.Add(new ProductDefinition { id = id, storeSpecificId = sid ?? id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>Host side, for tests only: the next purchase is paid (then cleared).</summary>
		public static bool approveNextPurchase;
		static UnityPurchasing() { EngineHost.resetting += () => approveNextPurchase = false; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store { listener = listener };
			foreach (ProductDefinition d in builder.products) store.products.all.Add(new Product { definition = d });
			// Initialization always succeeds, synchronously, in this stub; Unity IAP answers
			// OnInitialized or OnInitializeFailed later.
			listener.OnInitialized(store, store);
		}

		// The billing service answers on the next frame, as a store answers asynchronously.
		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			internal IStoreListener listener;
			public ProductCollection products { get; } = new ProductCollection();
			public void InitiatePurchase(Product product)
			{
				bool paid = approveNextPurchase;
				approveNextPurchase = false;
				EngineHost.AddTicker(() =>
				{
					if (paid) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
					else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return false;
				});
			}
			public T GetExtension<T>() { return (T)(object)this; }
			/// <summary>
			/// Restoring always reports false here, where Apple's extension reports true on a
			/// completed restore.
			/// </summary>
			public void RestoreTransactions(Action<bool> callback) { callback(false); }
		}
	}
}
