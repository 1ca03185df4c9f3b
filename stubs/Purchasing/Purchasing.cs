// Stand-in for Unity IAP (UnityEngine.Purchasing): initialises at once (unless GAME_STORE=unavailable); every purchase fails (unpaid) unless a test approves it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Only Consumable exists; Unity IAP also has NonConsumable and Subscription.
    /// </summary>
    public enum ProductType { Consumable }
    /// <summary>
    /// Only Complete exists. Unity IAP also has Pending, which keeps a transaction open until
    /// ConfirmPendingPurchase, and this stub ignores the value ProcessPurchase returns.
    /// </summary>
    public enum PurchaseProcessingResult { Complete }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }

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

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
    }

    /// <summary>
    /// This Product lacks Unity IAP's metadata, transactionID and hasReceipt, so price text and
    /// those fields cannot be read here.
    /// </summary>
    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public bool availableToPurchase { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return instance; }
    }

    // store name -> store-specific product id
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        internal readonly Dictionary<string, string> byStore = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) byStore[s] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return byStore.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string specific;
            // This always takes the GooglePlay entry, whatever the platform, whereas Unity IAP
            // uses the entry of the store in use.
            if (storeIDs == null || !storeIDs.byStore.TryGetValue(GooglePlay.Name, out specific)) specific = id;
            products.Add(new ProductDefinition { id = id, storeSpecificId = specific });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Calls back OnInitialized at once with a controller holding the configured products;
        // with the setting GAME_STORE=unavailable (a device without a store) OnInitializeFailed instead.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (Environment.GetEnvironmentVariable("GAME_STORE") == "unavailable")
            {
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }
            var store = new TestStore.Controller(listener);
            foreach (var d in builder.products)
                store.products.all.Add(new Product { definition = d, availableToPurchase = true });
            // Unity IAP answers asynchronously after contacting the store. Code that expects
            // OnInitialized to have run before Initialize returns therefore works only with this
            // stub.
            listener.OnInitialized(store, store);
        }
    }

    // The billing stand-in. A purchase answers on the next frame: failed (unpaid), unless a test called ApproveNext for that product.
    public static class TestStore
    {
        // Product ids of every purchase started, in order.
        public static readonly List<string> Attempts = new List<string>();
        static readonly List<string> approved = new List<string>();
        static readonly List<Action> answers = new List<Action>();
        static int transactions;

        static TestStore()
        {
            Engine.Ticked += dt =>
            {
                var now = answers.ToArray();
                answers.Clear();
                foreach (var a in now) try { a(); } catch (Exception e) { World.LogException(e); }
            };
            Engine.Resetting += () => { Attempts.Clear(); approved.Clear(); answers.Clear(); };
        }

        // Test hook: the next purchase of productId succeeds (ProcessPurchase gets a Google Play receipt).
        public static void ApproveNext(string productId) { approved.Add(productId); }

        static void Purchase(IStoreListener listener, Product product)
        {
            string id = product.definition.id;
            Attempts.Add(id);
            bool paid = approved.Remove(id);
            Console.WriteLine("[billing] purchase " + id + (paid ? ": approved by the test" : ": failed (unpaid)"));
            answers.Add(() =>
            {
                if (!paid) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
                product.receipt = Receipt(product);
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            });
        }

        internal class Controller : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            internal Controller(IStoreListener listener) { this.listener = listener; }
            public ProductCollection products { get; } = new ProductCollection();
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
            /// <summary>
            /// This reports success at once and replays nothing, whereas Unity IAP's restore calls
            /// ProcessPurchase for each restored purchase.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) { callback(true); }
            public void InitiatePurchase(Product product) { Purchase(listener, product); }
        }

        static readonly System.Text.Json.JsonSerializerOptions Plain = new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        // Unity IAP receipt: {"Store":"GooglePlay","TransactionID":..,"Payload":"{\"json\":\"{..}\",\"signature\":\"..\"}"}

        static string Receipt(Product product)
        {
            string tx = "TEST." + (++transactions);
            string data = System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["orderId"] = tx,
                ["productId"] = product.definition.storeSpecificId,
                ["purchaseTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ["purchaseState"] = 0,
                ["purchaseToken"] = "test-token-" + transactions,
            }, Plain);
            string payload = System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, string> { ["json"] = data, ["signature"] = "test-signature" }, Plain);
            return System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, string> { ["Store"] = GooglePlay.Name, ["TransactionID"] = tx, ["Payload"] = payload }, Plain);
        }
    }
}
