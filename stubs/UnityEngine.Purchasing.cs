// Stand-in for Unity IAP (UnityEngine.Purchasing): there is no store here. It answers every
// purchase unpaid (OnPurchaseFailed), unless a test's own call to ApproveNextPurchase has approved
// the next one.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; } = new ProductDefinition();
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Product product = new Product();
            product.definition.id = id;
            products.Add(product);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        private static bool approved;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Here OnInitialized is called at once, before Initialize returns, and initialization
            // never fails; Unity IAP initializes asynchronously and can call OnInitializeFailed
            // instead.
            listener.OnInitialized(new Store(listener, builder.products), new Extensions());
        }

        /// <summary>
        /// For tests only: the next purchase is paid.
        /// </summary>
        public static void ApproveNextPurchase()
        {
            approved = true;
        }

        private class Extensions : IExtensionProvider
        {
        }

        private class Store : IStoreController
        {
            private readonly IStoreListener listener;
            private readonly List<Product> products;

            public Store(IStoreListener listener, List<Product> products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(string productId)
            {
                Product product = products.Find(p => p.definition.id == productId);
                if (product == null)
                {
                    listener.OnPurchaseFailed(new Product(), PurchaseFailureReason.ProductUnavailable);
                }
                else if (!approved)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
                else
                {
                    approved = false;
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                }
            }
        }
    }
}
