/*
 * Classifies server responses to purchase verification by statusCode. A 200 counts as verified
 * only with a non-empty body.transaction_id, and a 422 counts as rejected only when
 * body.errors.receipt is exactly the one string "rejected by store".
 */
using Newtonsoft.Json.Linq;

namespace Turbo
{
    public static class CommonVerifyPurchase
    {
        public static bool IsValidVerificationResponse(JObject response)
        {
            if (response != null && (int)response["statusCode"] == 200)
            {
                return !(response.GetValue("body")?.SelectToken("transaction_id")).IsNullOrEmpty();
            }
            return false;
        }

        public static bool IsRejectedByStore(JObject response)
        {

            if (response != null && (int)response["statusCode"] == 422)
            {
                JObject obj = ((JObject)response.GetValue("body"))?.GetValue("errors") as JObject;
                return (obj != null && obj.GetValue("receipt") is JArray jArray && jArray.Count == 1 && (string)jArray[0] == "rejected by store");
            }
            return false;
        }
    }
}
