/*
 * Drives the app's ticket carousel through UI taps on the Android host, and checks each result
 * both on screen and against the game server's HTTP API. Each test launches a new player, opens
 * the tickets screen through the settings menu, acts on invite slots or the redeem button, then
 * reads the player's tickets back by device id. Helpers read the carousel rows and the background
 * image of each visible invite slot, so the assertions compare drawable ids. ShareFirstInvite is
 * the shared step: it taps a slot, runs the looper, requires exactly one new sent intent and picks
 * a target from it.
 */
using System;
using System.Linq;
using System.Net.Http;
using Host = Android.App.AndroidHost;
using Android.Content;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Turbo.Droid;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>The ticket carousel, opened from the lobby's settings menu, against the server stand-in.</summary>
    public class TicketsTests : AppTests
    {
        public TicketsTests(GameServerFixture server) : base(server)
        {
        }

        /// <summary>A new player opens the lobby's settings menu and its support item.</summary>
        static void OpenTickets()
        {
            // Play leads to the screen that OpenTicketsFromSchedule starts from; the redeem test
            // returns to that screen with the back button and then repeats only the second step.
            Tap(Resource.Id.play);
            OpenTicketsFromSchedule();
        }

        /// <summary>The carousel's rows, in adapter order.</summary>
        static ViewGroup[] Rows()
        {
            var recycler = (ViewGroup)Host.FrontActivity.FindViewById<View>(Resource.Id.ticketRecyclerView);
            // Children are read at call time, so the tests call Rows again after each action
            // instead of reusing an earlier array.
            return Enumerable.Range(0, recycler.ChildCount).Select(i => (ViewGroup)recycler.GetChildAt(i)).ToArray();
        }

        /// <summary>The images of the invite slots the row shows.</summary>
        static int[] Slots(ViewGroup row)
        {
            int[][] ids = { new[] { Resource.Id.ticket1invite1 }, new[] { Resource.Id.ticket2invite1, Resource.Id.ticket2invite2 },
                new[] { Resource.Id.ticket3invite1, Resource.Id.ticket3invite2, Resource.Id.ticket3invite3 } };
            int[] containers = { Resource.Id.ticketOneSlotContainer, Resource.Id.ticketTwoSlotContainer, Resource.Id.ticketThreeSlotContainer };
            // Exactly one of the three containers must be visible, or Assert.Single fails the
            // test; its index picks the id list. For example, a visible two-slot container at
            // index 1 yields ticket2invite1 and ticket2invite2.
            var shown = Enumerable.Range(0, 3).Where(i => row.FindViewById<View>(containers[i]).Visibility == ViewStates.Visible);
            // Background resource ids are what the tests compare against large_plus, cancel_x and
            // check.
            return ids[Assert.Single(shown)].Select(id => row.FindViewById<View>(id).BackgroundResource).ToArray();
        }

        /// <summary>The player taps the row's first invite slot, then picks an app in the share sheet.</summary>
        static Intent ShareFirstInvite(ViewGroup row, int slotId)
        {
            // Counting the sent intents first lets the check below require exactly one new intent,
            // which is then taken as the chooser.
            int before = Host.SentIntents.Count;
            row.FindViewById<View>(slotId).PerformClick();
            // Running the looper for up to ten seconds lets the click's work finish before the
            // intent count is checked.
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
            Assert.Equal(before + 1, Host.SentIntents.Count);
            var chooser = Host.SentIntents.Last();
            Host.PickChooserTarget(chooser);
            // The second looper run lets the work that follows the pick finish before callers
            // query the server.
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
            return chooser;
        }

        static string Device()
        {
            // Passed to Call so that server queries read this player's tickets.
            return ApplicationState.TurboState.DeviceId;
        }

        [Fact]
        public void Tickets_ListsTheOfferedTicketsWithTheirInviteSlots_AndAClaimedOneWithItsExpiry()
        {
            LaunchNewPlayer();
            OpenTickets();

            Assert.Contains(("headerLbl", "Tickets"), Texts());
            var rows = Rows();
            Assert.Equal(3, rows.Length);
            // The default offer shows three rows, +50, +120 and +200, in that order.
            Assert.Equal(new[] { "+50", "+120", "+200" }, rows.Select(r => r.FindViewById<TextView>(Resource.Id.ticketPurpose).Text));
            Assert.Equal("Invite two friends", rows[1].FindViewById<TextView>(Resource.Id.ticketDescription).Text);
            Assert.Equal(new[] { Resource.Drawable.large_plus, Resource.Drawable.large_plus }, Slots(rows[1]));
            Assert.Equal(3, Slots(rows[2]).Length);
            // Before any claim, no row shows an expiry and every redeem button is at half alpha.
            Assert.All(rows, r => Assert.Equal(ViewStates.Invisible, r.FindViewById<View>(Resource.Id.expireDateTimeContainer).Visibility));
            Assert.All(rows, r => Assert.Equal(.5f, r.FindViewById<View>(Resource.Id.redeemTicket).Alpha));

            // The first tap on a slot claims the ticket: the server makes it with its invites and expiry.
            ShareFirstInvite(rows[1], Resource.Id.ticket2invite1);
            // Single below also checks that one share claimed exactly one ticket.
            var owned = (JArray)Call(HttpMethod.Get, "/api/v1/user_tickets", Device());
            Assert.Equal(2, (int)owned.Single().SelectToken("ticket_props.invite_slots"));

            rows = Rows();
            // The shared slot turns to cancel_x, while the untouched slot keeps large_plus.
            Assert.Equal(new[] { Resource.Drawable.cancel_x, Resource.Drawable.large_plus }, Slots(rows[1]));
            Assert.Equal(ViewStates.Visible, rows[1].FindViewById<View>(Resource.Id.expireDateTimeContainer).Visibility);
            // The expiry text must equal the server's ticket_expires string exactly.
            Assert.Equal((string)owned[0]["ticket_expires"], rows[1].FindViewById<TextView>(Resource.Id.ticketExpireDate).Text);
        }

        [Fact]
        public void SharingAnInvite_OpensTheShareSheetWithItsLink_AndMarksItSent()
        {
            LaunchNewPlayer();
            OpenTickets();

            var chooser = ShareFirstInvite(Rows()[0], Resource.Id.ticket1invite1);

            var invite = Call(HttpMethod.Get, "/api/v1/user_tickets", Device())[0]["invites"][0];
            Assert.Equal("sent", (string)invite["status"]);
            var share = (Intent)chooser.GetParcelableExtra(Intent.ExtraIntent);
            Assert.Equal(Intent.ActionSend, share.Action);
            // %3D is the URL-encoded equals sign, so the share text must contain invite_code=
            // followed by the server's code.
            Assert.Contains("invite_code%3D" + (string)invite["code"], share.GetStringExtra(Intent.ExtraText));
            Assert.Equal((string)invite["id"], chooser.ChooserSender.Intent.GetStringExtra("invite_id"));
            Assert.Equal(new[] { Resource.Drawable.cancel_x }, Slots(Rows()[0]));

            // Tapping the pending slot takes the invite back: the server puts a fresh one in its place.
            Rows()[0].FindViewById<View>(Resource.Id.ticket1invite1).PerformClick();
            // The looper run lets the take-back call complete before the server is queried.
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
            var fresh = Call(HttpMethod.Get, "/api/v1/user_tickets", Device())[0]["invites"][0];
            Assert.Equal("created", (string)fresh["status"]);
            // A different code shows that a new invite replaced the sent one and was not just
            // reset.
            Assert.NotEqual((string)invite["code"], (string)fresh["code"]);
            Assert.Equal(new[] { Resource.Drawable.large_plus }, Slots(Rows()[0]));
        }

        [Fact]
        public void ACompletedTicket_Redeems_ForItsXp()
        {
            LaunchNewPlayer();
            OpenTickets();
            ShareFirstInvite(Rows()[0], Resource.Id.ticket1invite1);
            var ticket = Call(HttpMethod.Get, "/api/v1/user_tickets", Device())[0];

            // A friend opens the invite's link: the invite is fulfilled.
            Call(new HttpMethod("PATCH"), "/api/v1/invites/fulfill", "seed-device-2", new JObject { { "invite_code", ticket["invites"][0]["code"] } });
            // Leaving and reopening the screen makes the carousel show the fulfilled invite as
            // check.
            Tap(Resource.Id.backBtn);
            OpenTicketsFromSchedule();
            Assert.Equal(new[] { Resource.Drawable.check }, Slots(Rows()[0]));
            // Full alpha marks the redeem button as usable, unlike the .5 checked before any
            // claim.
            Assert.Equal(1f, Rows()[0].FindViewById<View>(Resource.Id.redeemTicket).Alpha);

            Rows()[0].FindViewById<View>(Resource.Id.redeemTicket).PerformClick();
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));

            Assert.Empty((JArray)Call(HttpMethod.Get, "/api/v1/user_tickets", Device()));
            // Redeeming removes the ticket from the player's list and adds 50 xp, which matches
            // the +50 row.
            Assert.Equal(50, (int)Store().FindUserByVendorId(Device())["xp"]);
            // The ticket is offered again, unclaimed.
            Assert.Equal(new[] { Resource.Drawable.large_plus }, Slots(Rows()[0]));
        }

        [Fact]
        public void WithNoOneSlotTicketOnOffer_AnInviteClaimsTheTicketOfItsOwnRow()
        {
            // The server offers the two- and three-slot tickets only, so the carousel's rows no longer
            // match the slot counts.
            var offer = ((System.Text.Json.Nodes.JsonObject)typeof(GameServer.GameStore).GetField("seed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Store()))["tickets"].AsArray();
            var oneSlot = offer[0];
            offer.RemoveAt(0);
            try
            {
                LaunchNewPlayer();
                OpenTickets();
                Assert.Equal(new[] { "+120", "+200" }, Rows().Select(r => r.FindViewById<TextView>(Resource.Id.ticketPurpose).Text));

                // Row 0 now holds the two-slot ticket, so the claim must follow the row's own
                // ticket and not its position.
                ShareFirstInvite(Rows()[0], Resource.Id.ticket2invite1);

                var owned = (JArray)Call(HttpMethod.Get, "/api/v1/user_tickets", Device());
                Assert.Equal(2, (int)owned.Single().SelectToken("ticket_props.invite_slots"));
            }
            finally
            {
                // Restoring the entry in finally keeps the three-ticket offer for other tests even
                // when an assertion above fails.
                offer.Insert(0, oneSlot);
            }
        }

        static void OpenTicketsFromSchedule()
        {
            Tap(Resource.Id.settings);
            Tap(Resource.Id.settings_item_help_and_settings);
            // Fails at once if the menu item did not bring the Tickets activity to the front.
            Assert.IsType<Tickets>(Host.FrontActivity);
        }
    }
}
