/*
 * Drives the store screen for a new player. Each test launches against the fixture server, starts
 * the store by its intent, taps views until a condition holds, and then checks the visible texts
 * and the user record the server keeps. Gem packs are added to the shared billing object first.
 * Payments are approved on that object, and a run with the server address closed shows how a paid
 * but unverified purchase is kept locally and checked the next time the store opens.
 */
using System;
using System.Linq;
using System.Threading;
using Android.OS;
using Android.Widget;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Turbo.Database;
using Turbo.Droid;
using Xunit;
using Host = Android.App.AndroidHost;

namespace Turbo.Tests
{
    /// <summary>
    /// The store (InAppPurchases). Nothing in the app starts it, so a test starts it by its intent,
    /// over the screen the launcher brought the new player to.
    /// </summary>
    public class StoreTests : AppTests
    {
        public StoreTests(GameServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// Loaded means the store is in front and its loading view is gone.
        /// </summary>
        static bool Loaded() => Host.FrontActivity is InAppPurchases && Find(Resource.Id.loadingView).Visibility == Android.Views.ViewStates.Gone;

        static void OpenStore()
        {
            Host.StartActivity(typeof(InAppPurchases));
            // Also waits for a product name, since the rows fill in after loading ends.
            RunUntil(() => Loaded() && Texts().Any(t => t.Id == "tv_productName"));
        }

        /// <summary>The view with the id in the store's row at this position.</summary>
        static Android.Views.View InRow(int position, int id) =>
            ((InAppPurchases)Host.FrontActivity).productsListView.GetChildAt(position).FindViewById<Android.Views.View>(id);

        /// <summary>The test's call to the billing stand-in: the store sells the three gem packs (dearest first in the store screen).</summary>
        static InAppBillingImplementation SellPacks()
        {
            // CrossInAppBilling.Current is shared across tests, so it may already hold the packs.
            var billing = (InAppBillingImplementation)CrossInAppBilling.Current;
            // The products are added only if the first pack is not listed yet, so repeated calls
            // add them once.
            if (!billing.GetProductInfoAsync(ItemType.InAppPurchase, "com.nbadigital.inplay.gempack.handful").Result.Any())
            {
                billing.AddProduct(new InAppBillingProduct { ProductId = "com.nbadigital.inplay.gempack.handful", Name = "Handful (Turbo)", LocalizedPrice = "$0.99", MicrosPrice = 990000 });
                billing.AddProduct(new InAppBillingProduct { ProductId = "com.nbadigital.inplay.gempack.bagful", Name = "Bagful (Turbo)", LocalizedPrice = "$4.99", MicrosPrice = 4990000 });
                billing.AddProduct(new InAppBillingProduct { ProductId = "com.nbadigital.inplay.gempack.bigmama", Name = "Big Mama (Turbo)", LocalizedPrice = "$49.99", MicrosPrice = 49990000 });
            }
            return billing;
        }

        /// <summary>The new player's user on the server.</summary>
        System.Text.Json.Nodes.JsonObject ServerUser() => Store().FindUserByVendorId(ApplicationState.TurboState.DeviceId);

        /// <summary>
        /// Find fails the test when the view is absent, so this never returns false for a missing
        /// view.
        /// </summary>
        static bool Visible(int id) => Find(id).Visibility == Android.Views.ViewStates.Visible;

        /// <summary>On the new player's 20 gems, XP Week (50 gems, the second XP row) opens the gem packs page.</summary>
        static void OpenPacksPage()
        {
            // The tap is repeated until the packs layout shows; 20 gems are short of the 50 that
            // XP Week needs.
            TapUntil(InRow(1, Resource.Id.tv_buyButton), () => Visible(Resource.Id.purchasePacksLayout));
        }

        /// <summary>
        /// A new player starts with 20 hard and 100 soft currency. The XP tab lists two boosts in
        /// this order, and the coin tab shows COIN RUSH.
        /// </summary>
        [Fact]
        public void Store_ListsTheSeededBoosts_AndTheUsersCurrency()
        {
            LaunchNewPlayer();

            OpenStore();

            Assert.Contains(("hardCurrency", "20"), Texts());
            Assert.Contains(("softCurrency", "100"), Texts());
            Assert.Equal(new[] { "DOUBLE XP", "XP WEEK" }, Texts().Where(t => t.Id == "tv_productName").Select(t => t.Text));

            TapUntil(Resource.Id.coinBoostTab, () => Texts().Any(t => t.Text == "COIN RUSH"));
            Assert.Contains(("tabMessage", "Earn more coins"), Texts());
        }

        [Fact]
        public void BuyingAndActivatingABoost_ShowsItsClock_AndTheServerKeepsIt()
        {
            // Buying Double XP spends 10 of the 20 gems and raises its count to 1. Activating it
            // sets the count back to 0, shows its clock, and leaves the second row without info.
            // The server then holds boost id 1 with an expiry more than 23 hours ahead.
            LaunchNewPlayer();
            OpenStore();

            // Double XP (10 gems): add, confirm; the user then has one.
            TapUntil(Resource.Id.tv_buyButton, () => Visible(Resource.Id.confirmButtons));
            Assert.Contains(("tv_confirmText", "Add this boost?"), Texts());
            TapUntil(Resource.Id.tv_confirmOption, () => ((TextView)InRow(0, Resource.Id.tv_availableBoostCount)).Text == "1");
            Assert.Contains(("hardCurrency", "10"), Texts());

            // Activate, confirm: the boost runs for a day.
            TapUntil(Resource.Id.tv_productActivate, () => Visible(Resource.Id.confirmButtons));
            TapUntil(Resource.Id.tv_confirmOption, () => InRow(0, Resource.Id.infoBackground).Visibility == Android.Views.ViewStates.Visible);

            Assert.Equal("23", ((TextView)InRow(0, Resource.Id.tv_clock_mins)).Text);
            Assert.Equal("0", ((TextView)InRow(0, Resource.Id.tv_availableBoostCount)).Text);
            Assert.Equal(Android.Views.ViewStates.Gone, InRow(1, Resource.Id.infoBackground).Visibility);
            var user = ServerUser();
            Assert.Equal(1, (int)user["xp_boost_id"]);
            Assert.True(DateTime.Parse((string)user["xp_boost_expires"]).ToUniversalTime() > DateTime.UtcNow.AddHours(23));
        }

        [Fact]
        public void BuyingAPack_EndsUnpaid_WithTheCodesMessage_AndClosesTheStore()
        {
            // The packs must be registered before the store reads its products.
            SellPacks();
            LaunchNewPlayer();
            OpenStore();

            OpenPacksPage();
            Assert.Contains(("Pack2", "BAGFUL"), Texts());
            Assert.Contains(("pack2Price", "$4.99"), Texts());
            Assert.Contains(("gemCount2", "40 GEMS"), Texts());
            Assert.Contains(("addPacks_productDesc", "YOU NEED 50 GEMS - BAGFUL (TURBO)"), Texts());

            // No payment was approved, so the purchase fails with an error modal, and the server's
            // currency stays at 20.
            TapUntil(Resource.Id.Pack2, () => Host.Dialogs.Any());
            Assert.Contains(("modal_error_body", "The product was not purchased."), Texts());
            Assert.Equal(20, (int)ServerUser()["hard_currency"]);

            // Closing that modal also closes the store.
            TapUntil(Resource.Id.btn_close_modal_error, () => !Host.Activities.OfType<InAppPurchases>().Any());
        }

        [Fact]
        public void APaidPackTheServerCouldNotCheck_IsKept_AndCheckedWhenTheStoreOpensAgain()
        {
            // Approves the handful pack under a known token so the test can follow that purchase.
            var billing = SellPacks();
            LaunchNewPlayer();
            OpenStore();
            OpenPacksPage();

            // The store takes the payment, but the game server can't be reached to check it.
            billing.Approve("com.nbadigital.inplay.gempack.handful", "token-kept");
            string serverAddress = ApplicationState.TurboState.server_address;
            // The address is swapped only for this tap, so verification fails, and it is restored
            // right after.
            ApplicationState.TurboState.server_address = TestState.ClosedAddress();
            TapUntil(Resource.Id.Pack3, () => Texts().Contains(("modal_error_body", "The purchase could not be verified.")));
            ApplicationState.TurboState.server_address = serverAddress;
            // The unverified purchase is kept in the local database under its token.
            Assert.Contains("token-kept", DatabaseInterface.GetFirstVerifyFailedPurchase());
            TapUntil(Resource.Id.btn_close_modal_error, () => !Host.Activities.OfType<InAppPurchases>().Any());

            // Once the server counts the token as paid, reopening the store verifies it: gems go
            // from 20 to 25 and the local record is removed.
            Store().MarkPaid("token-kept");
            OpenStore();

            RunUntil(() => Texts().Contains(("hardCurrency", "25")));
            Assert.Equal(25, (int)ServerUser()["hard_currency"]);
            Assert.Null(DatabaseInterface.GetFirstVerifyFailedPurchase());
        }
    }
}
