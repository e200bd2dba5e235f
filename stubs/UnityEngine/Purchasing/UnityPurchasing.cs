// Stand-in for Unity's purchasing package (UnityEngine.Purchasing): a store that initialises with the products the
// builder was given, gives the prices set in StandInStore.Prices, and answers every purchase request unpaid at the next
// frame. Only StandInStore.ReportPurchase, a test's own call, makes it report a product bought.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public enum PurchaseProcessingResult { Complete, Pending }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
        public string id { get; }
        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, string price)
        {
            this.definition = definition;
            metadata = new ProductMetadata { localizedPriceString = price };
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();
        public Product[] all => list.ToArray();
        public Product WithID(string id) => list.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) => StandInStore.Open(listener, builder);
    }

    /// <summary>The stand-in's store: the settings and the call that a test uses.</summary>
    public static class StandInStore
    {
        sealed class Store : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();

            public readonly List<Product> pending = new List<Product>();

            /// <summary>The request waits for the frame's end; then, unless a test reported it paid, the store answers unpaid.</summary>
            public void InitiatePurchase(Product product)
            {
                PurchaseRequests.Add(product.definition.id);
                pending.Add(product);
                Engine.RunOnMainThread(() =>
                {
                    if (pending.Remove(product)) listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                });
            }

            public T GetExtension<T>() where T : IStoreExtension => default;
        }

        static Store store;

        /// <summary>The localised price the store gives each product; a product without one has an empty price.</summary>
        public static readonly Dictionary<string, string> Prices = new Dictionary<string, string>();

        /// <summary>The products whose purchase was requested, in order.</summary>
        public static readonly List<string> PurchaseRequests = new List<string>();

        static StandInStore() => Engine.Resetting += () => { store = null; Prices.Clear(); PurchaseRequests.Clear(); };

        internal static void Open(IStoreListener listener, ConfigurationBuilder builder)
        {
            store = new Store { listener = listener };
            foreach (ProductDefinition definition in builder.products)
                store.products.list.Add(new Product(definition, Prices.TryGetValue(definition.id, out string price) ? price : ""));
            listener.OnInitialized(store, store);
        }

        /// <summary>Makes the store report the product bought, as a paid purchase would: the request waiting for it is paid.</summary>
        public static void ReportPurchase(string productId)
        {
            Product product = store?.products.WithID(productId) ?? throw new InvalidOperationException("The store has no product " + productId);
            store.pending.Remove(product);
            store.listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }
}
