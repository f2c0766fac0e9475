using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;
using Turbo.Database;

namespace Turbo.Droid
{
    /// <summary>
    /// The receipt check the billing plugin calls: the shared one (GooglePlayVerifyPurchase), with a
    /// receipt the server could not check kept in the failed-purchase table, to be checked again
    /// when the store next opens.
    /// </summary>
    public class DroidVerifyPurchase : IInAppBillingVerifyPurchase
    {
        readonly IInAppBillingVerifyPurchase verifier;

        public DroidVerifyPurchase(IInAppBillingVerifyPurchase verifier)
        {
            this.verifier = verifier;
        }

        public async Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null)
        {
            try
            {
                return await verifier.VerifyPurchase(signedData, signature, productId, transactionId);
            }
            catch (UnableToVerifyPurchase)
            {
                DatabaseInterface.AddVerifyFailedPurchase(signedData);
                throw;
            }
        }

        /// <summary>
        /// Checks the kept receipts again, oldest first, and forgets each one the server answers
        /// (verified or rejected); stops at one that still can't be checked.
        /// </summary>
        public static async Task VerifyFailedPurchases()
        {
            string receipt;
            while ((receipt = DatabaseInterface.GetFirstVerifyFailedPurchase()) != null)
            {
                try
                {
                    await InAppPurchasesShared.VerifyPurchase.VerifyPurchase(receipt, "");
                }
                catch (UnableToVerifyPurchase)
                {
                    return;
                }
                DatabaseInterface.RemoveVerifyFailedPurchase(receipt);
            }
        }
    }
}
