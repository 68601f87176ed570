// Stands in for Unity IAP (UnityEngine.Purchasing): the store initialises with the products it is given, and answers every purchase as not paid (OnPurchaseFailed, UserCancelled) on a later frame. Nothing here makes a purchase succeed.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule
	{
	}

	public interface IStoreConfiguration
	{
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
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

		public ProductDefinition(string id, ProductType type) : this(id, id, type)
		{
		}
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; }
		public string localizedTitle { get; private set; }
		public string localizedDescription { get; private set; }
		public string isoCurrencyCode { get; private set; }
		public decimal localizedPrice { get; private set; }

		public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
		{
			localizedPriceString = priceString;
			localizedTitle = title;
			localizedDescription = description;
			isoCurrencyCode = currencyCode;
			this.localizedPrice = localizedPrice;
		}
	}

	/// <summary>A store product. The store here makes them without receipt or transaction; a test may make a paid one.</summary>
	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }
		public string receipt { get; private set; }
		public string transactionID { get; private set; }

		public bool hasReceipt
		{
			get { return !string.IsNullOrEmpty(receipt); }
		}

		public Product(ProductDefinition definition, ProductMetadata metadata, string receipt = null, string transactionID = null)
		{
			this.definition = definition;
			this.metadata = metadata;
			this.receipt = receipt;
			this.transactionID = transactionID;
			availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		readonly Product[] products;

		public ProductCollection(Product[] products)
		{
			this.products = products;
		}

		public Product[] all
		{
			get { return products; }
		}

		/// <summary>The product with this id, or null.</summary>
		public Product WithID(string id)
		{
			return Array.Find(products, p => p.definition.id == id);
		}

		/// <summary>The product with this store-specific id, or null.</summary>
		public Product WithStoreSpecificID(string id)
		{
			return Array.Find(products, p => p.definition.storeSpecificId == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	}

	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
		void SetPublicKey(string key);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		static StandardPurchasingModule instance;

		public static StandardPurchasingModule Instance()
		{
			if (instance == null) instance = new StandardPurchasingModule();
			return instance;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		readonly GooglePlayConfiguration googlePlay = new GooglePlayConfiguration();

		ConfigurationBuilder()
		{
		}

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		/// <summary>Adds a product; one whose id is already there is not added twice.</summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			if (!products.Exists(p => p.id == id)) products.Add(new ProductDefinition(id, type));
			return this;
		}

		public T Configure<T>() where T : IStoreConfiguration
		{
			return googlePlay is T ? (T)(object)googlePlay : default(T);
		}

		class GooglePlayConfiguration : IGooglePlayConfiguration
		{
			public void SetPublicKey(string key)
			{
			}
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// On a later frame, calls listener.OnInitialized with a store holding the builder's products,
		/// each priced as Unity's editor test store prices them ("$0.01", USD).
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> list = new List<Product>();
			foreach (ProductDefinition d in builder.products)
				list.Add(new Product(d, new ProductMetadata("$0.01", d.id, "", "USD", 0.01m)));
			StoreController controller = new StoreController(listener, new ProductCollection(list.ToArray()));
			VendorRunner.Later(() => listener.OnInitialized(controller, controller));
		}
	}

	/// <summary>The store: every purchase it is asked for fails, on a later frame, as cancelled by the user.</summary>
	internal class StoreController : IStoreController, IExtensionProvider
	{
		readonly IStoreListener listener;

		internal StoreController(IStoreListener listener, ProductCollection products)
		{
			this.listener = listener;
			this.products = products;
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase(Product product)
		{
			VendorRunner.Later(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled));
		}
	}
}
