/*
 * Verifies a Google Play receipt with the server, then consumes the gem purchase, refetches the
 * user and publishes payment_confirmed. The signed data is parsed as receipt JSON and sent with
 * the device id. A valid response returns true and a store rejection returns false. Every other
 * outcome, including any exception, ends as UnableToVerifyPurchase.
 */
using Newtonsoft.Json.Linq;
using Plugin.InAppBilling.Abstractions;
using System;
using System.Threading.Tasks;

namespace Turbo
{
    public class GooglePlayVerifyPurchase : IInAppBillingVerifyPurchase
    {
        public async Task<bool> VerifyPurchase(String signedData, String signature, String productId = null, String transactionId = null)
        {
            try
            {
                JObject receiptContent = JObject.Parse(signedData);
                JObject content = new JObject();
                // The parsed receipt is sent wrapped under a "receipt" key rather than as the
                // top-level object.
                content.Add("receipt", receiptContent);
                String currentDeviceId = ApplicationState.TurboState.DeviceId;
                JObject jsonObject = await RestInterface.VerifyPurchase(content, currentDeviceId);
                if (CommonVerifyPurchase.IsValidVerificationResponse(jsonObject))
                {
                    JToken body = jsonObject.GetValue("body");

                    // Consume gems purchase
                    await InAppPurchasesShared.ConsumeProduct((String)((JToken)receiptContent).SelectToken("productId"), (String)((JToken)receiptContent).SelectToken("purchaseToken"));

                    JObject eventData = new JObject();
                    eventData.Add("product_id", body.SelectToken("product_id"));
                    JObject product = eventData;
                    // The user is refetched before payment_confirmed is published, so the event
                    // follows the refresh.
                    await UserShared.GetUser(null);
                    PubSubLib.PubSub.Publish("payment_confirmed", product);
                    return true;
                }
                else if (CommonVerifyPurchase.IsRejectedByStore(jsonObject))
                {
                    return false;
                }
                else
                {
                    throw new UnableToVerifyPurchase();
                }

            }
            catch (Exception ex)
            {
                Log.As.Info("GooglePlayVerifyPurchase: " + ex);
                // This catch also takes the UnableToVerifyPurchase thrown above, logs it and
                // throws a fresh one, so callers only ever see that exception type.
                throw new UnableToVerifyPurchase();
            }
        }
    }
}
