/*
 * Wraps the in-app billing plugin and the server item endpoints for gem packs and boosts. Billing
 * and VerifyPurchase are shared static state that must be set before any store call. Each public
 * store wrapper runs a Try method that connects, and it disconnects in its finally block; three of
 * the four turn failures into a show_modal event through ShowErrorModal. Boost data comes from two
 * REST calls, the catalogue and the user's owned items, which GetBoosts joins by id into each
 * boost's user_boosts array. Most boost helpers then read that array or the cached userInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Plugin.InAppBilling.Abstractions;

namespace Turbo
{
    public class InAppPurchasesShared
    {
        /// <summary>
        /// Shared billing connection used by every Try method; it must be assigned before any store
        /// call, since none of them checks it for null.
        /// </summary>
        public static IInAppBilling Billing;

        /// <summary>
        /// Verifier handed to the plugin on purchase and purchase-history calls;
        /// GooglePlayVerifyPurchase is one implementation.
        /// </summary>
        public static IInAppBillingVerifyPurchase VerifyPurchase;

        /// <summary>
        /// Store ids requested by TryGetProducts; each needs an entry in ProductGemCount too, or
        /// GetProductGemCount reports 0 gems for it.
        /// </summary>
        public static readonly List<String> ProductIds = new List<String>()
        {
            "com.nbadigital.inplay.gempack.handful",
            "com.nbadigital.inplay.gempack.bagful",
            "com.nbadigital.inplay.gempack.bigmama"
        };

        public static readonly Dictionary<String, int> ProductGemCount = new Dictionary<String, int>()
        {
            {
                "com.nbadigital.inplay.gempack.handful", 5
            },
            {
                "com.nbadigital.inplay.gempack.bagful", 40
            },
            {
                "com.nbadigital.inplay.gempack.bigmama", 500
            }
        };
        
        /// <summary>
        /// Maps each plugin error to a localisation key for ShowErrorModal; an empty value, as for
        /// UserCancelled, AlreadyOwned and NotOwned, makes HandlePurchaseException show nothing.
        /// </summary>
        public static readonly Dictionary<PurchaseError, String> ErrorMessages = new Dictionary<PurchaseError, String>()
        {
            {
                PurchaseError.BillingUnavailable, "in_app_purchase_unavailable"
            },
            {
                PurchaseError.DeveloperError, "in_app_purchase_developer_error"
            },
            {
                PurchaseError.ItemUnavailable, "in_app_purchase_product_unavailable"
            },
            {
                PurchaseError.GeneralError, "in_app_purchase_fatal"
            },
            {
                PurchaseError.UserCancelled, ""
            },
            {
                PurchaseError.AppStoreUnavailable, "in_app_purchase_unavailable"
            },
            {
                PurchaseError.PaymentNotAllowed, "in_app_purchase_not_allowed"
            },
            {
                PurchaseError.PaymentInvalid, "in_app_purchase_payment_invalid"
            },
            {
                PurchaseError.InvalidProduct, "in_app_purchase_no_products_available"
            },
            {
                PurchaseError.ProductRequestFailed, "in_app_purchase_product_request_failed"
            },
            {
                PurchaseError.RestoreFailed, "in_app_purchase_restore_failed"
            },
            {
                PurchaseError.ServiceUnavailable, "in_app_purchase_network_error"
            },
            {
                PurchaseError.AlreadyOwned, ""
            },
            {
                PurchaseError.NotOwned, ""
            },
        };

        /* Boosts */

        public static async Task<JArray> GetBoosts()
        {
            // The two fetches are awaited one after the other and each falls back to an empty
            // array, so an empty result can mean a failed request as well as no boosts; each
            // catalogue object is changed in place.
            var boosts = new JArray();
            var availableBoosts = await GetAvailableBoosts();
            var userBoosts = await GetUserBoosts();
            foreach (JObject boost in availableBoosts)
            {
                CombineUserBoosts(boost, userBoosts);
                boosts.Add(boost);
            }
            return boosts;
        }

        /// <summary>
        /// Attaches a user_boosts array of the owned items whose params.id equals the boost's id;
        /// for example, boost id 3 with owned items of params.id 3, 5 and 3 gets two items.
        /// JObject.Add throws if user_boosts already exists, so a boost object can pass through
        /// here only once.
        /// </summary>
        private static JObject CombineUserBoosts(JObject boost, JArray myBoosts)
        {
            var userBoostsPack = new JArray(
                myBoosts.Where<JToken>(item => (int)item.SelectToken("params.id") == (int)boost.SelectToken("id"))
                    .Select<JToken, JObject>(m => (JObject)m)
                );
            boost.Add("user_boosts", userBoostsPack);
            return boost;
        }

        public static async Task<JArray> GetAvailableBoosts()
        {
            TurboState turboState = ApplicationState.TurboState;
            JObject jObject = await RestInterface.GetAvailableItems("boost");
            // Only a 200 with a non-empty items.boosts array counts; any other status, a missing
            // body or an empty list yields a new empty JArray.
            if (jObject != null && (int)jObject["statusCode"] == 200)
            {
                JObject jObject2 = (JObject)jObject.GetValue("body");
                if (jObject2 != null && !((JToken)jObject2).SelectToken("items.boosts").IsNullOrEmpty())
                {
                    return (JArray)((JToken)jObject2).SelectToken("items.boosts");
                }
            }
            return new JArray();
        }

        /// <summary>
        /// Only xp and coin boosts can be active, each checked against its own id and expiry pair
        /// in the cached userInfo; any other type returns false.
        /// </summary>
        public static bool IsActiveBoost(JObject boostPack)
        {
            JObject userInfo = ApplicationState.TurboState.userInfo;
            if ((string)((JToken)boostPack).SelectToken("type") == "xp")
            {
                return IsActiveBoostWithIdAndExpiry(boostPack, ((JToken)userInfo).SelectToken("xp_boost_id"), ((JToken)userInfo).SelectToken("xp_boost_expires"));
            }
            if ((string)((JToken)boostPack).SelectToken("type") == "coin")
            {
                return IsActiveBoostWithIdAndExpiry(boostPack, ((JToken)userInfo).SelectToken("soft_currency_boost_id"), ((JToken)userInfo).SelectToken("soft_currency_boost_expires"));
            }
            return false;
        }

        /// <summary>
        /// Returns DateTime.MinValue when the type is neither xp nor coin or its expiry field is
        /// empty, so callers must test for that value before counting down.
        /// </summary>
        public static DateTime ActiveBoostExpiryDate(JObject boostPack)
        {
            JObject userInfo = ApplicationState.TurboState.userInfo;
            if ((string)((JToken)boostPack).SelectToken("type") == "xp" && !((JToken)userInfo).SelectToken("xp_boost_expires").IsNullOrEmpty())
            {
                return (DateTime)((JToken)userInfo).SelectToken("xp_boost_expires");
            }
            if ((string)((JToken)boostPack).SelectToken("type") == "coin" && !((JToken)userInfo).SelectToken("soft_currency_boost_expires").IsNullOrEmpty())
            {
                return (DateTime)((JToken)userInfo).SelectToken("soft_currency_boost_expires");
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Builds four zero-padded strings (days, hours, minutes, seconds) from the time left until
        /// expiryDate, measured against UtcNow; for example, 1 day 2 h 3 min 4 s left gives 01, 02,
        /// 03, 04.
        /// </summary>
        public static List<String> ActiveBoostCountdown(DateTime expiryDate)
        {
            var ts = expiryDate - DateTime.UtcNow;
            var daysString = "00";
            var hoursString = "00";
            var minutesString = "00";
            var secondsString = "00";
            // A past or present expiry, including DateTime.MinValue, leaves all four at 00.
            if (ts > TimeSpan.Zero)
            {
                // Days are capped at 99 to keep two digits, so 150 days shows 99 while hours,
                // minutes and seconds still show their remainders.
                daysString = Math.Min(99, ts.Days).ToString("00");
                hoursString = ts.Hours.ToString("00");
                minutesString = ts.Minutes.ToString("00");
                secondsString = ts.Seconds.ToString("00");
            }
            List<String> countDownParams = new List<String>();
            countDownParams.Add(daysString);
            countDownParams.Add(hoursString);
            countDownParams.Add(minutesString);
            countDownParams.Add(secondsString);
            return countDownParams;
        }

        /// <summary>
        /// A boost is active only when userInfo holds both an id and an expiry, the expiry is still
        /// in the future, and the id equals the boost's catalogue id. The int and DateTime casts
        /// run only after the emptiness checks pass.
        /// </summary>
        private static bool IsActiveBoostWithIdAndExpiry(JObject boostPack, JToken boostId, JToken expiry)
        {
            if (!boostId.IsNullOrEmpty() && !expiry.IsNullOrEmpty() && (DateTime)expiry > DateTime.UtcNow && GetBoostId(boostPack) == (int)boostId)
            {
                return true;
            }
            return false;
        }

        public static async Task<JArray> GetUserBoosts()
        {
            // Owned items are requested with the "boost" category and read from body.items;
            // anything other than a non-empty array on a 200 gives an empty JArray.
            JObject jObject = await RestInterface.GetUserItems(ApplicationState.TurboState.DeviceId, "boost");
            if (jObject != null && (int)jObject["statusCode"] == 200)
            {
                JObject jObject2 = (JObject)jObject.GetValue("body");
                if (jObject2 != null && !((JToken)jObject2).SelectToken("items").IsNullOrEmpty())
                {
                    return (JArray)((JToken)jObject2).SelectToken("items");
                }
            }
            return new JArray();
        }

        /// <summary>
        /// Keeps, in their original order, the items whose type string equals boostType; boostType
        /// must not be null, and items without a type are dropped.
        /// </summary>
        public static JArray GetBoostsOfType(JArray boostList, string boostType)
        {
            JArray jArray = new JArray();
            foreach (JObject item in boostList)
            {
                if (boostType.Equals((string)((JToken)item).SelectToken("type")))
                {
                    jArray.Add(item);
                }
            }
            return jArray;
        }

        public static int GetBoostId(JObject boost)
        {
            return (int)((JToken)boost).SelectToken("id");
        }

        /// <summary>
        /// Returns the id of the first owned item in user_boosts, or 0 when there are none; it
        /// expects a boost already joined by GetBoosts.
        /// </summary>
        public static int GetUserBoostId(JObject boost)
        {
            if (!((JToken)boost).SelectToken("user_boosts").IsNullOrEmpty())
            {
                JObject jObject = (JObject)((JToken)boost).SelectToken("user_boosts").First();
                return (int)jObject.SelectToken("id");
            }
            return 0;
        }

        /// <summary>
        /// Returns the response body on 200 and a new empty JObject otherwise, so an empty object
        /// is the only failure signal callers get.
        /// </summary>
        public static async Task<JObject> ActivateBoost(int boostId)
        {
            TurboState turboState = ApplicationState.TurboState;
            JObject jObject = await RestInterface.ActivateBoost(boostId, turboState.DeviceId);
            if (jObject != null && (int)jObject["statusCode"] == 200)
            {
                return (JObject)jObject.GetValue("body");
            }
            return new JObject();
        }

        /// <summary>
        /// Counts the owned copies in user_boosts; the boost must have been joined by GetBoosts,
        /// because a missing array makes the Count call throw.
        /// </summary>
        public static int GetBoostsAvailableCount(JObject boost)
        {
            return ((JContainer)(JArray)((JToken)boost).SelectToken("user_boosts")).Count();
        }

        public static int GetBoostCost(JObject boost)
        {
            return (int)((JToken)boost).SelectToken("hard_currency_cost");
        }

        /// <summary>
        /// The user's gem balance is parsed from a string with int.Parse and must be a valid
        /// integer; a balance equal to the cost is enough.
        /// </summary>
        public static bool CanPurchaseBoost(JObject boost)
        {
            int boostCost = GetBoostCost(boost);
            return int.Parse(ProfilesShared.GetUserHardCurrency(ApplicationState.TurboState.userInfo)) >= boostCost;
        }

        public static bool IsUserBoostAvailable(JObject boost)
        {
            return GetBoostsAvailableCount(boost) > 0;
        }

        /// <summary>
        /// Same contract as ActivateBoost: the body on 200, and an empty JObject on any other
        /// outcome.
        /// </summary>
        public static async Task<JObject> PurchaseBoost(int boostId)
        {
            TurboState turboState = ApplicationState.TurboState;
            JObject jObject = await RestInterface.PurchaseItem("boost", boostId, turboState.DeviceId);
            if (jObject != null && (int)jObject["statusCode"] == 200)
            {
                return (JObject)jObject.GetValue("body");
            }
            return new JObject();
        }

        public static string GetPurchaseInventoryDescription(JObject boost, List<InAppBillingProduct> products, Func<StringKey, string> localizer)
        {
            return GetPurchaseInventoryDescription(GetBoostCost(boost), products, localizer);
        }

        /// <summary>
        /// Names the cheapest pack that would lift the balance strictly above cost, or adds no
        /// suffix if none does; the whole result is upper-cased.
        /// </summary>
        public static string GetPurchaseInventoryDescription(int cost, List<InAppBillingProduct> products, Func<StringKey, string> localizer)
        {
            int userHardCurrency = int.Parse(ProfilesShared.GetUserHardCurrency(ApplicationState.TurboState.userInfo));
            // Products are re-sorted cheapest first here, because TryGetProducts returns them most
            // expensive first.
            List<InAppBillingProduct> list = new List<InAppBillingProduct>(products.OrderBy(obj => obj.MicrosPrice));
            foreach (InAppBillingProduct item in list)
            {
                int productGemCount = GetProductGemCount(item);
                // For example, with a balance of 0 and a cost of 40, packs of 5, 40 and 500 gems
                // tried in that order give 5 > 40 false, 40 > 40 false and 500 > 40 true, so the
                // 500-gem pack is named. If the balance alone exceeds the cost, the first pack
                // tried always matches.
                if (productGemCount + userHardCurrency > cost)
                {
                    return string.Format(localizer(StringKey.boost_inventory_description), new object[3]
                    {
                        cost.ToString(),
                        "GEMS",
                        " - " + item.Name
                    }).ToUpper();
                }
            }
            return string.Format(localizer(StringKey.boost_inventory_description), new object[3]
            {
                cost.ToString(),
                "GEMS",
                ""
            }).ToUpper();
        }

        public static string GetPurchaseReceiptDescription(List<InAppBillingProduct> products, JObject purchase, Func<StringKey, string> localizer)
        {
            // Matches the purchase's product_id against each ProductId; the purchase must carry
            // product_id, and an unmatched id gives an empty string.
            InAppBillingProduct inAppBillingProduct = products.FirstOrDefault((InAppBillingProduct item) => ((JToken)purchase).SelectToken("product_id").ToString().Equals(item.ProductId));
            if (inAppBillingProduct != null)
            {
                int productGemCount = GetProductGemCount(inAppBillingProduct);
                return string.Format(localizer(StringKey.boost_receipt_description), new object[3]
                {
                    inAppBillingProduct.Name,
                    productGemCount,
                    "GEMS"
                }).ToUpper();
            }
            return "";
        }

        public static int GetProductGemCount(InAppBillingProduct product)
        {
            int value = 0;
            // Ids missing from ProductGemCount leave value at 0, so unknown products report zero
            // gems.
            ProductGemCount.TryGetValue(product.ProductId, out value);
            return value;
        }

        public static string GetProductGemCountMessage(InAppBillingProduct product)
        {
            int productGemCount = GetProductGemCount(product);
            return string.Format("{0} GEMS", productGemCount);
        }

        public static string GetProductName(JObject product)
        {
            // Requires display_name to be present; the value is upper-cased for display, as is
            // description in GetProductDescription.
            return ((JToken)product).SelectToken("display_name").ToString().ToUpper();
        }

        public static string GetProductDescription(JObject product)
        {
            return ((JToken)product).SelectToken("description").ToString().ToUpper();
        }

        public static async Task<List<InAppBillingProduct>> GetProducts()
        {
            try
            {
                // Store errors become modals through HandlePurchaseException or HandleException,
                // and the method then falls through to an empty list; the finally disconnects
                // Billing even after a successful return.
                return await TryGetProducts();
            }
            catch (InAppBillingPurchaseException purchaseException)
            {
                HandlePurchaseException(purchaseException);
            }
            catch
            {
                HandleException();
            }
            finally
            {
                await Billing.DisconnectAsync();
            }

            return new List<InAppBillingProduct>();
        }

        public static async Task<List<InAppBillingProduct>> GetPurchases()
        {
            try
            {
                // Every exception is swallowed here without a modal, unlike GetProducts.
                return await TryGetPurchases();
            }
            catch
            {
            }
            finally
            {
                await Billing.DisconnectAsync();
            }
            return new List<InAppBillingProduct>();
        }

        public static async Task PurchaseProduct(string productId)
        {
            try
            {
                // An UnableToVerifyPurchase that reaches here, as GooglePlayVerifyPurchase throws,
                // gets its own modal before the catch-all handles anything else.
                await TryPurchaseProduct(productId);
            }
            catch (InAppBillingPurchaseException purchaseException)
            {
                HandlePurchaseException(purchaseException);
            }
            catch (UnableToVerifyPurchase)
            {
                ShowErrorModal("in_app_purchase_unable_to_verify");
            }
            catch
            {
                HandleException();
            }
            finally
            {
                await Billing.DisconnectAsync();
            }
        }

        public static async Task ConsumeProduct(string productId, string purchaseToken)
        {
            try
            {
                // GooglePlayVerifyPurchase awaits this during verification, so this connect and
                // disconnect pair runs while PurchaseProduct's own connection is open; errors
                // become modals and are not rethrown to the verifier.
                await TryConsumeProduct(productId, purchaseToken);
            }
            catch (InAppBillingPurchaseException purchaseException)
            {
                HandlePurchaseException(purchaseException);
            }
            catch
            {
                HandleException();
            }
            finally
            {
                await Billing.DisconnectAsync();
            }
        }

        private static async Task<List<InAppBillingProduct>> TryGetProducts()
        {
            if (await Billing.ConnectAsync())
            {
                // Asks the store only for the ids in ProductIds and returns them most expensive
                // first; a null result or a failed connection gives an empty list, the latter with
                // a modal.
                IEnumerable<InAppBillingProduct> products = await Billing.GetProductInfoAsync(ItemType.InAppPurchase, ProductIds.ToArray());
                if (products != null)
                {
                    return new List<InAppBillingProduct>(products.OrderByDescending(obj => obj.MicrosPrice));
                }
            }
            else
            {
                HandleNoConnection();
            }
            return new List<InAppBillingProduct>();
        }

        private static async Task<List<InAppBillingProduct>> TryGetPurchases()
        {
            if (await Billing.ConnectAsync())
            {
                await Billing.GetPurchasesAsync(ItemType.InAppPurchase, VerifyPurchase);
            }
            else
            {
                HandleNoConnection();
            }
            // Returns an empty list on every path.
            return new List<InAppBillingProduct>();
        }

        private static async Task TryPurchaseProduct(string productId)
        {
            if (await Billing.ConnectAsync())
            {
                // productId is also passed as the payload argument, and VerifyPurchase is handed
                // to the plugin for this purchase; a null purchase shows the not-purchased modal.
                var purchase = await Billing.PurchaseAsync(productId, ItemType.InAppPurchase, productId, VerifyPurchase);
                if (purchase == null)
                {
                    ShowErrorModal("in_app_purchase_product_not_purchased");
                }
            }
            else
            {
                HandleNoConnection();
            }
        }

        private static async Task TryConsumeProduct(string productId, string productToken)
        {
            if (await Billing.ConnectAsync())
            {
                var purchase = await Billing.ConsumePurchaseAsync(productId, productToken);
                if (purchase == null)
                {
                    // A null result from consumption reuses the not-purchased message key.
                    ShowErrorModal("in_app_purchase_product_not_purchased");
                }
            }
            else
            {
                HandleNoConnection();
            }
        }

        private static void HandleNoConnection()
        {
            ShowErrorModal("in_app_purchase_unable_to_connect");
        }

        private static void HandlePurchaseException(InAppBillingPurchaseException purchaseException)
        {
            // The indexer needs an entry for every PurchaseError that reaches here; empty keys
            // keep the error silent.
            String purchaseMessage = ErrorMessages[purchaseException.PurchaseError];
            if (!string.IsNullOrEmpty(purchaseMessage))
            {
                ShowErrorModal(purchaseMessage);
            }
        }
        
        private static void HandleException()
        {
            ShowErrorModal("in_app_purchase_fatal");
        }

        private static void ShowErrorModal(string messageKey)
        {
            // Every error path ends here: the modal is a JObject with a fixed title key, the given
            // message key and a close_in_app_purchases event, published on the show_modal topic
            // for any subscriber.
            JObject jObject = new JObject();
            jObject.Add("title_key", "in_app_purchase_error_title");
            jObject.Add("message_key", messageKey);
            jObject.Add("event_1", "close_in_app_purchases");
            JObject content = jObject;
            PubSubLib.PubSub.Publish("show_modal", content);
        }

    }
}
