// Plain stand-in for Plugin.InAppBilling (the store's billing service), written from its callers in
// Turbo (InAppPurchasesShared, GooglePlayVerifyPurchase). No store can be reached here: it answers
// unpaid. Only a test's own call (AddProduct, Approve) puts a product on sale or lets one purchase go
// through; the purchase is then handed to the app's IInAppBillingVerifyPurchase as a store would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseError
    {
        BillingUnavailable,
        DeveloperError,
        ItemUnavailable,
        GeneralError,
        UserCancelled,
        AppStoreUnavailable,
        PaymentNotAllowed,
        PaymentInvalid,
        InvalidProduct,
        ProductRequestFailed,
        RestoreFailed,
        ServiceUnavailable,
        AlreadyOwned,
        NotOwned
    }

    public class InAppBillingProduct
    {
        public string Name { get; set; }
        public string ProductId { get; set; }
        public string LocalizedPrice { get; set; }
        public long MicrosPrice { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public string Payload { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public PurchaseError PurchaseError { get; }

        public InAppBillingPurchaseException(PurchaseError error) : base(error.ToString())
        {
            PurchaseError = error;
        }
    }

    public interface IInAppBillingVerifyPurchase
    {
        Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null);
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync();
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null);
        Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken);
    }
}

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        private readonly List<InAppBillingProduct> products = new List<InAppBillingProduct>();
        private readonly Dictionary<string, string> approved = new Dictionary<string, string>();
        private readonly List<InAppBillingPurchase> owned = new List<InAppBillingPurchase>();

        /// <summary>
        /// The Android part hands the store activity's result to the plugin here (called from the app's
        /// OnActivityResult with Android's result code and intent); no store activity runs, so there is nothing to take.
        /// </summary>
        public static void HandleActivityResult(int requestCode, object resultCode, object data)
        {
        }

        /// <summary>A test's call: the store sells this product.</summary>
        public void AddProduct(InAppBillingProduct product)
        {
            products.Add(product);
        }

        /// <summary>A test's call: the next purchase of this product is paid, under this purchase token.</summary>
        public void Approve(string productId, string purchaseToken)
        {
            approved[productId] = purchaseToken;
        }

        /// <summary>
        /// The store here is always reachable: connecting answers true at once, whereas the plugin
        /// binds to the device's billing service and can answer false.
        /// </summary>
        public Task<bool> ConnectAsync()
        {
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            // Product info comes only from what tests added through AddProduct, matched by id,
            // while the plugin asks the store for it.
            return Task.FromResult<IEnumerable<InAppBillingProduct>>(products.Where(p => productIds.Contains(p.ProductId)).ToList());
        }

        public async Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null)
        {
            var verified = new List<InAppBillingPurchase>();
            foreach (var purchase in owned.ToList())
            {
                // The signature handed to the verifier is an empty string, where the plugin passes
                // the store's signature over the signed purchase data.
                if (verifyPurchase == null || await verifyPurchase.VerifyPurchase(SignedData(purchase), "", purchase.ProductId, purchase.Id))
                {
                    verified.Add(purchase);
                }
            }
            return verified;
        }

        public async Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null)
        {
            if (!products.Any(p => p.ProductId == productId))
            {
                throw new InAppBillingPurchaseException(PurchaseError.ItemUnavailable);
            }
            if (!approved.Remove(productId, out string purchaseToken))
            {
                // Unpaid: the store closes without a purchase.
                return null;
            }
            var purchase = new InAppBillingPurchase { Id = "GPA." + Guid.NewGuid().ToString("N"), ProductId = productId, PurchaseToken = purchaseToken, Payload = payload };
            owned.Add(purchase);
            // As in GetPurchasesAsync, the verifier gets an empty signature rather than the
            // store's; the purchase stays in owned even when verification fails.
            if (verifyPurchase != null && !await verifyPurchase.VerifyPurchase(SignedData(purchase), "", productId, purchase.Id))
            {
                return null;
            }
            return purchase;
        }

        public Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken)
        {
            var purchase = owned.FirstOrDefault(p => p.ProductId == productId && p.PurchaseToken == purchaseToken);
            if (purchase == null)
            {
                throw new InAppBillingPurchaseException(PurchaseError.NotOwned);
            }
            owned.Remove(purchase);
            return Task.FromResult(purchase);
        }

        private static string SignedData(InAppBillingPurchase purchase)
        {
            return "{\"orderId\":\"" + purchase.Id + "\",\"productId\":\"" + purchase.ProductId + "\",\"purchaseToken\":\"" + purchase.PurchaseToken + "\",\"developerPayload\":\"" + purchase.Payload + "\",\"purchaseState\":0}";
        }
    }
}
