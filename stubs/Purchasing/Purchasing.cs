// Billing stand-in for Unity IAP (UnityEngine.Purchasing): a store that holds the products the builder registered
// and takes no money. InitiatePurchase answers unpaid (OnPurchaseFailed) unless a test's own call sets
// UnityPurchasing.StorePays = true; nothing else sets it. UnityPurchasing.Reset() puts it back to unpaid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { NoProductsAvailable }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
    }

    public class ProductMetadata
    {
        // No price is registered with a product, so the stand-in store knows none.
        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        /// <summary>
        /// The product type is ignored, so every product behaves alike in this stub; Unity IAP
        /// records the type on the product's definition.
        /// </summary>
        public void AddProduct(string id, ProductType type) { if (!ids.Contains(id)) ids.Add(id); }
    }

    public static class UnityPurchasing
    {
        // Set only by a test's own call: the store then takes the payment.
        public static bool StorePays;

        public static void Reset() { StorePays = false; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.ids.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
            var store = new Store(listener);
            foreach (var id in builder.ids)
                store.products.all.Add(new Product
                {
                    definition = new ProductDefinition { id = id, storeSpecificId = id },
                    metadata = new ProductMetadata(),
                    availableToPurchase = true
                });
            // OnInitialized is called before Initialize returns, whereas in Unity IAP
            // initialization finishes later through the listener.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();
            public Store(IStoreListener listener) { this.listener = listener; }

            public void InitiatePurchase(Product product)
            {
                // The value ProcessPurchase returns is ignored here, while Unity IAP keeps a
                // purchase pending until it returns Complete or the purchase is confirmed.
                if (StorePays) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
