// Part of the billing stand-in (UnityEngine.Purchasing): no store is reached; it knows the products the code adds
// and answers every purchase unpaid (PaymentDeclined) unless a test's own call StandInStore.SetPaid(true) says otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum AppStore { NotSpecified, GooglePlay }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum StoreSpecificPurchaseErrorCode { Unknown }

	public class PayoutDefinition
	{
		public string typeString { get; set; }
		public string subtype { get; set; }
		public double quantity { get; set; }
		public string data { get; set; }
	}

	public class ProductDefinition
	{
		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}

		public string id { get; }
		public string storeSpecificId { get; }
		public ProductType type { get; }
		public bool enabled { get { return true; } }
		/// <summary>
		/// Always empty here, as the constructor takes no payouts; Unity's ProductDefinition can
		/// carry them.
		/// </summary>
		public IEnumerable<PayoutDefinition> payouts { get; } = new List<PayoutDefinition>();
	}

	// No store answers: no title, description or price is known.
	public class ProductMetadata
	{
		public string localizedPriceString { get { return ""; } }
		public string localizedTitle { get { return ""; } }
		public string localizedDescription { get { return ""; } }
		public string isoCurrencyCode { get { return ""; } }
		public decimal localizedPrice { get { return 0m; } }
	}

	public class Product
	{
		internal Product(ProductDefinition definition) { this.definition = definition; }

		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		/// <summary>
		/// Always true here; in Unity it follows what the store reports for the product.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }
	}

	public class ProductCollection
	{
		internal ProductCollection(Product[] products) { all = products; }

		public Product[] all { get; }

		public Product WithID(string id) { return Array.Find(all, p => p.definition.id == id); }
	}

	// Store-specific ids of one product: id -> the stores that use it.
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly List<KeyValuePair<string, string>> ids = new List<KeyValuePair<string, string>>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores) ids.Add(new KeyValuePair<string, string>(store, id));
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

		public Product purchasedProduct { get; }
	}

	public class PurchaseFailureDescription
	{
		public PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message)
		{
			this.productId = productId;
			this.reason = reason;
			this.message = message;
		}

		public string productId { get; }
		public PurchaseFailureReason reason { get; }
		public string message { get; }
	}

	public interface IStoreExtension { }
	public interface IGooglePlayStoreExtensions : IStoreExtension { }

	public interface ITransactionHistoryExtensions : IStoreExtension
	{
		PurchaseFailureDescription GetLastPurchaseFailureDescription();
		StoreSpecificPurchaseErrorCode GetLastStoreSpecificPurchaseErrorCode();
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product, string payload);
		void ConfirmPendingPurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

		public static StandardPurchasingModule Instance() { return instance; }

		// No app store on this machine.
		public AppStore appStore { get { return AppStore.NotSpecified; } }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		/// <summary>
		/// The modules are ignored here; Unity uses them to pick the store the builder configures.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// Only a GooglePlay entry replaces the id here, and the last one wins; Unity takes the
			// entry of the store in use.
			string storeId = id;
			foreach (KeyValuePair<string, string> pair in storeIDs)
				if (pair.Key == "GooglePlay") storeId = pair.Value;
			definitions.Add(new ProductDefinition(id, storeId, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// Answers at once: the listener gets the store with the products added, or NoProductsAvailable when there are none.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (builder.definitions.Count == 0)
			{
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			StandInStore store = new StandInStore(listener, builder.definitions.ConvertAll(d => new Product(d)).ToArray());
			listener.OnInitialized(store, store);
		}
	}

	// The stand-in's store. Not a Unity name.
	public class StandInStore : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions, ITransactionHistoryExtensions
	{
		static bool paid;

		static StandInStore() { Engine.Resetting += () => paid = false; }

		// Stand-in only, for a test's own call: true makes purchases go through; false, the default and the state
		// after Engine.Reset, declines them.
		public static void SetPaid(bool pay) { paid = pay; }

		readonly IStoreListener listener;
		PurchaseFailureDescription lastFailure;

		internal StandInStore(IStoreListener listener, Product[] products)
		{
			this.listener = listener;
			this.products = new ProductCollection(products);
		}

		public ProductCollection products { get; }

		public void InitiatePurchase(Product product, string payload)
		{
			if (!paid)
			{
				lastFailure = new PurchaseFailureDescription(product.definition.id, PurchaseFailureReason.PaymentDeclined, "The stand-in store takes no payment.");
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			product.transactionID = Guid.NewGuid().ToString("N");
			product.receipt = System.Text.Json.JsonSerializer.Serialize(new { Store = "StandIn", TransactionID = product.transactionID, Payload = payload });
			// The Complete or Pending answer is ignored here; Unity holds a Pending purchase until
			// ConfirmPendingPurchase.
			listener.ProcessPurchase(new PurchaseEventArgs(product));
		}

		// Nothing is held pending by the stand-in.
		public void ConfirmPendingPurchase(Product product) { }

		public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

		public PurchaseFailureDescription GetLastPurchaseFailureDescription() { return lastFailure; }

		/// <summary>
		/// Always Unknown here, with no store to report a code.
		/// </summary>
		public StoreSpecificPurchaseErrorCode GetLastStoreSpecificPurchaseErrorCode() { return StoreSpecificPurchaseErrorCode.Unknown; }
	}
}
