/*
 * Runs the app end to end against the test game server to check the leaderboards in Gameplay and
 * the Profiles screen. Most tests start in one of two ways: OpenGameplay writes a device id file,
 * stores a quick-play entry and launches straight into Gameplay, while OpenNoorsProfile launches
 * as seed-device-4 and taps through the schedule and the settings menu to the user's own profile.
 * Assertions read the screen as id and text pairs, with Column collecting one view id's texts in
 * screen order. Some tests also check the server's state through Call. Two tests that change
 * seeded scores or follows on the server restore them in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Turbo.Droid;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>
    /// The leaderboard in Gameplay and the profiles. In the seeded game in progress (period 2), Ava
    /// (seed-device-1, user 1, entry seed-entry-1) is second; she follows user 2 (SwiftRimBoss on
    /// the boards, first), who shares a private board with user 3 (GoldenCourtAce, third). Noor
    /// (seed-device-4, user 4) has signed in with Facebook and plays no game.
    /// </summary>
    public class ProfilesTests : AppTests
    {
        /// <summary>
        /// The fixture carries the running game server, and every launch here passes its address
        /// with --server.
        /// </summary>
        public ProfilesTests(GameServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// Expression-bodied, so each read returns whichever activity is in front at that moment,
        /// after taps and launches have replaced it.
        /// </summary>
        static Android.App.Activity Front => Android.App.AndroidHost.FrontActivity;

        /// <summary>
        /// The player's device (a new one without a device id) with an entry in the game, stored in
        /// the app and played as quick play, so that the start opens Gameplay.
        /// </summary>
        async Task OpenGameplay(string deviceId, string externalGameId = "0021900101")
        {
            // The home returned here is where the device id file and the stored entry go, so the
            // launch below reads both.
            var home = DroidRulesTests.TemporaryHome();
            // With a null id no file is written, and the app starts as a device without a seeded
            // id.
            if (deviceId != null)
            {
                File.WriteAllText(Path.Combine(home, "Documents", ".advertising_id"), deviceId);
            }
            // Awaited before the launch so the entry is already stored when the app starts; the
            // game id defaults to 0021900101.
            await StoreEntry(home, externalGameId, true);
            Launch("--server", server.Address);
            // Fails at once if the start ended anywhere else, so later taps never run against the
            // wrong screen.
            Assert.IsType<Gameplay>(Front);
        }

        /// <summary>Noor's own profile, from the lobby's settings menu.</summary>
        void OpenNoorsProfile()
        {
            // A separate home, so that a device id written by an earlier start is not read again.
            var home = DroidRulesTests.TemporaryHome();
            // seed-device-4 plays no game, so the start stops in the lobby instead of opening
            // Gameplay.
            File.WriteAllText(Path.Combine(home, "Documents", ".advertising_id"), "seed-device-4");
            Launch("--server", server.Address);
            // Each TapUntil gets the condition that marks its step as done: play leads to
            // Schedule, settings opens a dialog, and the profile item opens Profiles once the user
            // name has loaded.
            TapUntil(Resource.Id.play, () => Front is Schedule);
            TapUntil(Resource.Id.settings, () => Android.App.AndroidHost.Dialogs.Count > 0);
            TapUntil(Resource.Id.settings_profile, () => Front is Profiles && Texts().Contains(("userName", "Noor Haddad")));
            // Gives the main looper ten more seconds so the rest of the profile, such as
            // currencies, frames and boosts, is on screen before a test reads it.
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// Texts yields id and text pairs in screen order, so filtering by one id gives a table
        /// column, for example the ranks 1, 2 and 3.
        /// </summary>
        static string[] Column(string id)
        {
            return Texts().Where(t => t.Id == id).Select(t => t.Text).ToArray();
        }

        /// <summary>
        /// Finds the row whose name text matches and returns the background resource of its
        /// presence dot, for comparison with the gray and green drawables; First throws if no row
        /// has that name.
        /// </summary>
        static int PresenceDotOf(string name)
        {
            var list = (ViewGroup)Find(Resource.Id.profiles_list_view);
            var row = Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt).First(r => r.FindViewById<TextView>(Resource.Id.profileCellNameText).Text == name);
            return row.FindViewById<View>(Resource.Id.followingPresenceDot).BackgroundResource;
        }

        [Fact]
        public async Task GlobalBoard_ListsTheEntriesInScoreOrder_WithTheUsersRankAndPoints()
        {
            await OpenGameplay("seed-device-1");

            Assert.Equal(new[] { "1", "2", "3" }, Column("leaderboard_row_rank"));
            Assert.Equal(new[] { "SwiftRimBoss", "you", "GoldenCourtAce" }, Column("leaderboard_row_user"));
            // Whole scores show without a decimal part, while 16.5 keeps its half point.
            Assert.Equal(new[] { "19", "16.5", "12" }, Column("leaderboard_row_points"));
            Assert.Equal(new[] { "Level: 5", "Level: 3", "Level: 1" }, Column("leaderboard_row_level"));
            Assert.Contains(("my_rank", "2"), Texts());
            Assert.Contains(("my_rank_outof", "/3"), Texts());
            // The player's 16.5 points are split into a whole part, 16, and a two-digit decimal
            // part, .50.
            Assert.Contains(("my_points_whole", "16"), Texts());
            Assert.Contains(("my_points_decimal", ".50"), Texts());
            // The rank slider ranks the player on the game's public board.
            Assert.Contains(("rankLabel", "2nd"), Texts());
        }

        [Fact]
        public async Task FriendsAndPeriodTabs_ShowThoseBoards()
        {
            await OpenGameplay("seed-device-1");

            Tap(Resource.Id.friendsBtn);
            // The friends board holds only the player and the user the player follows.
            Assert.Equal(new[] { "SwiftRimBoss", "you" }, Column("leaderboard_row_user"));

            Tap(Resource.Id.globalBtn);
            Tap(Resource.Id.leaderboardDay);
            // The day tab reorders the same three users by different points, which puts the player
            // first with 22.
            Assert.Equal(new[] { "you", "GoldenCourtAce", "SwiftRimBoss" }, Column("leaderboard_row_user"));
            Assert.Equal(new[] { "22", "15.5", "12" }, Column("leaderboard_row_points"));
            // The whole game's board, without the athletes of a period.
            Tap(Resource.Id.leaderboardBoosted);
            // The expected values are each user's points from the two tabs above added up: 16.5 +
            // 22 = 38.5, 19 + 12 = 31 and 12 + 15.5 = 27.5.
            Assert.Equal(new[] { "38.5", "31", "27.5" }, Column("leaderboard_row_points"));
            Assert.Empty(Column("leaderboard_row_athlete"));
        }

        [Fact]
        public async Task PrivateBoard_IsShownFirst_ToAPlayerOnOne_WhileTheRankSliderKeepsThePublicRank()
        {
            // seed-device-3 is user 3, who shares a private board with user 2, so the private tab
            // is present and is shown first.
            await OpenGameplay("seed-device-3");

            Assert.Contains(Texts(), t => t.Id == "privateBtn");
            Assert.Equal(new[] { "SwiftRimBoss", "you" }, Column("leaderboard_row_user"));
            Assert.Equal(new[] { "1", "2" }, Column("leaderboard_row_rank"));
            // my_rank follows the private board on screen (2 of 2), while the rank label ranks the
            // player on the public board.
            Assert.Contains(("my_rank", "2"), Texts());
            // The slider runs down the whole game's entries: third of three.
            Assert.Contains(("rankLabel", "3rd"), Texts());
        }

        [Fact]
        public async Task FriendsBoard_OfAPlayerWhoseFriendsDontPlay_AsksToAddFriends()
        {
            // No device id and the game 0021900102, so the player has no friends playing that
            // game.
            await OpenGameplay(null, "0021900102");

            Tap(Resource.Id.friendsBtn);

            Assert.Empty(Column("leaderboard_row_user"));
            Assert.Contains(("leaderboardEmptyMessage", "Add friends"), Texts());
        }

        [Fact]
        public async Task Board_FollowsTheLeaderboardUpdatesPushedOverTheWebsocket()
        {
            await OpenGameplay("seed-device-1");

            // Ava's entry has gone ahead in period 2: the top and the "me" boards as the server pushes them.
            var rows = new JArray(
                new JObject { { "id", 1 }, { "rank", 1 }, { "score", 24.0 }, { "name", new JObject { { "display", "TurboDunkRider" } } } },
                new JObject { { "id", 2 }, { "rank", 2 }, { "score", 19.0 }, { "name", new JObject { { "display", "SwiftRimBoss" } } } },
                new JObject { { "id", 3 }, { "rank", 3 }, { "score", 12.0 }, { "name", new JObject { { "display", "GoldenCourtAce" } } } });
            // Timestamps are milliseconds times 1000, and the second update gets one more so the
            // two carry distinct, increasing values.
            var updates = new JArray(
                new JObject { { "path", "/leaderboards/period/top?period=2" }, { "timestamp", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1000 }, { "body", rows } },
                new JObject { { "path", "/leaderboards/period/me?period=2" }, { "timestamp", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1000 + 1 }, { "body", rows } });
            // The message goes straight to the app's websocket handler as an update on topic
            // entries:1, with rewrite false, without passing through the server.
            ApplicationState.TurboState.websocket.ReceivedMessage(new JObject { { "topic", "entries:1" }, { "event", "update" }, { "payload", new JObject { { "rewrite", false }, { "updates", updates } } } });

            // Waits for the board to redraw; the row with id 1 is expected to show as "you", the
            // player's own entry.
            RunUntil(() => Column("leaderboard_row_user").FirstOrDefault() == "you");
            Assert.Equal(new[] { "you", "SwiftRimBoss", "GoldenCourtAce" }, Column("leaderboard_row_user"));
            Assert.Contains(("my_rank", "1"), Texts());
            Assert.Contains(("rankLabel", "1st"), Texts());
        }

        [Fact]
        public async Task RefreshedLeaderboard_ReloadsTheBoardFromTheServer()
        {
            await OpenGameplay("seed-device-1");
            // GoldenCourtAce's entry scores 10 more points in period 2.
            Call(HttpMethod.Post, "/control/push", null, JObject.Parse("{\"topic\":\"entries:3\",\"payload\":{\"updates\":[{\"path\":\"/entries/3\",\"body\":{\"score\":{\"period_scores\":[15.5,22.0,0,0]}}}]}}"));
            // The try begins after the push, so the finally always sets period 2 back even when an
            // assertion fails.
            try
            {
                // Publishing show_refreshed_leaderboard makes the board load again from the
                // server, which now has user 3's period 2 score at 22 instead of 12.
                PubSubLib.PubSub.Publish("show_refreshed_leaderboard", null);
                RunUntil(() => Column("leaderboard_row_user").FirstOrDefault() == "GoldenCourtAce");
                Assert.Equal(new[] { "GoldenCourtAce", "SwiftRimBoss", "you" }, Column("leaderboard_row_user"));
                Assert.Contains(("my_rank", "3"), Texts());
            }
            finally
            {
                // Restores period 2 to 12.0 so later tests see the seeded board.
                Call(HttpMethod.Post, "/control/push", null, JObject.Parse("{\"topic\":\"entries:3\",\"payload\":{\"updates\":[{\"path\":\"/entries/3\",\"body\":{\"score\":{\"period_scores\":[15.5,12.0,0,0]}}}]}}"));
            }
        }

        [Fact]
        public async Task LeaderboardRow_OpensThatUsersProfile_WithTheStatsAndPrizeHistory()
        {
            await OpenGameplay("seed-device-1");

            // TapRow taps the board row whose user text is SwiftRimBoss, which opens that user's
            // profile.
            TapRow(Resource.Id.leaderboardListview, Resource.Id.leaderboard_row_user, "SwiftRimBoss");

            Assert.IsType<Profiles>(Front);
            Assert.Contains(("userName", "SwiftRimBoss"), Texts());
            Assert.Contains(("userXp", "1100"), Texts());
            Assert.Contains(("currentlevel_label", "Level 5"), Texts());
            Assert.Contains(("nextlevel_label", "Level 6"), Texts());
            // Another user's currencies are not shown.
            Assert.DoesNotContain(Texts(), t => t.Id == "softCurrency");
            // After the history graph, the games newest first, the finished one with each prize it gave.
            Assert.Equal(new[] { "31 pts", "74 pts", "74 pts", "74 pts", "74 pts", "74 pts" }, Column("txtViewPrizeScore"));
            // Only one game has a placing, so there is a single position text.
            Assert.Equal(new[] { "1ST" }, Column("txtViewPosition"));
            // The titles and points line up index by index, for example Q1 with 20 pts, and each
            // starts with an empty text.
            Assert.Equal(new[] { "", "Q1", "Q2", "Q3", "Q4" }, Column("txtViewPeriodTitle"));
            Assert.Equal(new[] { "", "20 pts", "18 pts", "17 pts", "19 pts" }, Column("txtViewPointsScore"));
            var prizes = (ViewGroup)Find(Resource.Id.prizehistory_list_view);
            // Looks for the first prize row with a visible see-more view; rows without that view
            // give null, which the ?. comparison treats as not visible.
            var redeem = Enumerable.Range(0, prizes.ChildCount).Select(i => prizes.GetChildAt(i).FindViewById<View>(Resource.Id.txtViewSeeMore)).First(v => v?.Visibility == ViewStates.Visible);
            // Waits until the app sends an intent, then checks that its data is the prize's redeem
            // address.
            TapUntil(redeem, () => Android.App.AndroidHost.SentIntents.Count > 0);
            Assert.Equal("https://prizes.example/redeem", Android.App.AndroidHost.SentIntents.Last().Data.ToString());
        }

        [Fact]
        public async Task FollowingAUserFromTheProfile_ShowsInTheFollowingList_AndOnTheServer()
        {
            await OpenGameplay("seed-device-1");
            TapRow(Resource.Id.leaderboardListview, Resource.Id.leaderboard_row_user, "GoldenCourtAce");
            try
            {
                Assert.Contains(("followuserbtn", "follow"), Texts());
                Tap(Resource.Id.followuserbtn);

                Assert.Contains(("followuserbtn", "unfollow"), Texts());
                // The stats tab it was on is shown again.
                Assert.Equal(Android.Views.ViewStates.Visible, Find(Resource.Id.statsview).Visibility);
                // Checks the server as well: user 1's following list now holds user 3.
                Assert.Contains(3, Following(1));
                Tap(Resource.Id.followersbtn);
                // User 3's followers tab now lists the player by full name.
                Assert.Contains(("profileCellNameText", "Ava Reed"), Texts());
                Tap(Resource.Id.closebtn);
                // The player's own row opens the player's own profile, whose following tab lists
                // both followed users in that order.
                TapRow(Resource.Id.leaderboardListview, Resource.Id.leaderboard_row_user, "you");
                Tap(Resource.Id.followingbtn);
                Assert.Equal(new[] { "SwiftRimBoss", "GoldenCourtAce" }, Column("profileCellNameText"));

                // Unfollowing from the user's profile, opened from the list, takes it back.
                TapRow(Resource.Id.profiles_list_view, Resource.Id.profileCellNameText, "GoldenCourtAce");
                Assert.Contains(("userName", "GoldenCourtAce"), Texts());
                Tap(Resource.Id.followuserbtn);
                Assert.Contains(("followuserbtn", "follow"), Texts());
                Assert.DoesNotContain(3, Following(1));
            }
            finally
            {
                // Unfollows user 3 through the API as seed-device-1, so the seeded follows are
                // back even if the test stopped midway.
                Call(HttpMethod.Patch, "/api/v1/users/unfollow/3", "seed-device-1");
            }
        }

        [Fact]
        public async Task FollowedUsers_CanBeNudged_AndShowWhetherTheyAreOnline()
        {
            await OpenGameplay("seed-device-1");
            TapRow(Resource.Id.leaderboardListview, Resource.Id.leaderboard_row_user, "you");
            Tap(Resource.Id.followingbtn);
            // Seen today, not online now.
            Assert.Equal(Resource.Drawable.presence_dot_gray, PresenceDotOf("SwiftRimBoss"));

            // Nudging hides the nudge text, and the server then reports the followed user as not
            // nudgeable.
            Tap(Resource.Id.nudgeUserText);
            Assert.DoesNotContain(Texts(), t => t.Id == "nudgeUserText");
            Assert.False((bool)Call(HttpMethod.Get, "/api/v1/users/following", "seed-device-1")[0]["nudgeable"]);
            Assert.Equal(new[] { "Today" }, Column("tvTimestampView"));

            // SwiftRimBoss's device joins its users: topic.
            using var socket = new ClientWebSocket();
            // Replacing "http" with "ws" in the server address gives the websocket scheme, and
            // "https" becomes "wss".
            await socket.ConnectAsync(new Uri(server.Address.Replace("http", "ws") + "/api/v1/socket/websocket"), CancellationToken.None);
            // A phx_join on users:2 with that device's vendor id makes user 2 present, which
            // should turn the dot green and remove the last-seen timestamp.
            var join = "{\"topic\":\"users:2\",\"event\":\"phx_join\",\"payload\":{\"vendor_id\":\"seed-device-2\"},\"ref\":\"1\"}";
            await socket.SendAsync(Encoding.UTF8.GetBytes(join), WebSocketMessageType.Text, true, CancellationToken.None);
            RunUntil(() => PresenceDotOf("SwiftRimBoss") == Resource.Drawable.presence_dot_green);
            Assert.DoesNotContain(Texts(), t => t.Id == "tvTimestampView");
            await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);

            // With the server gone, the followers tab shows an empty list, not the followed user left over.
            ApplicationState.TurboState.server_address = TestState.ClosedAddress();
            // The server address now points where nothing listens, so the followers request fails.
            Tap(Resource.Id.followersbtn);
            RunUntil(() => Find(Resource.Id.profiles_list_view).Visibility == ViewStates.Visible);
            // One more pump after the list shows lets any late list update land before the list is
            // checked to be empty.
            Android.OS.Looper.MainLooper.Pump();
            Assert.Empty(Column("profileCellNameText"));
        }

        [Fact]
        public void OwnProfile_ShowsLevelCurrenciesAndActiveBoosts()
        {
            // Noor has bought and started the double XP boost.
            var boost = Call(HttpMethod.Post, "/api/v1/users/items", "seed-device-4", JObject.Parse("{\"type\":\"boost\",\"params\":{\"id\":1}}"));
            // Uses the bought item by the id the purchase returned, so the boost is active before
            // the profile loads.
            Call(HttpMethod.Post, "/api/v1/users/items/" + boost["id"] + "/use", "seed-device-4");

            OpenNoorsProfile();

            Assert.Contains(("userLevel", "You are level 2"), Texts());
            Assert.Contains(("userXp", "500"), Texts());
            Assert.Contains(("softCurrency", "250"), Texts());
            Assert.Contains(("hardCurrency", "20"), Texts());
            // The active double XP boost shows as the blue icon, and the gold icon stays gone.
            Assert.Equal(ViewStates.Visible, Find(Resource.Id.blue_boost_active_icon).Visibility);
            Assert.Equal(ViewStates.Gone, Find(Resource.Id.gold_boost_active_icon).Visibility);
            // Signed in: no login buttons.
            Assert.DoesNotContain(Texts(), t => t.Id == "facebookbtn");
        }

        [Fact]
        public void ChoosingAFrame_AndItsTeamVariant_IsSavedOnTheServer()
        {
            OpenNoorsProfile();

            var frames = (ViewGroup)Find(Resource.Id.frame_recycler_view);
            // Clicks the second frame, then runs the looper so the save reaches the server before
            // the stored user is checked for frame id 2.
            frames.GetChildAt(1).PerformClick();
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
            Assert.Equal(2, (int)Store().FindUserByVendorId("seed-device-4")["selected_frame_props"]["id"]);

            // Its team variants: the Redwoods' one.
            var variants = (ListView)Find(Resource.Id.frameteamvariant_list_view);
            // The chosen frame has four team variants; clicking the one at position 1 saves its
            // external team id on the user.
            Assert.Equal(4, variants.ChildCount);
            variants.PerformItemClick(variants.GetChildAt(1), 1, 1);
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
            Assert.Equal("1610612744", (string)Store().FindUserByVendorId("seed-device-4")["selected_frame_props"]["variant"]["external_team_id"]);
        }

        [Fact]
        public void SharingTheProfile_OpensTheShareSheetWithItsLink()
        {
            OpenNoorsProfile();

            // Tapping the user name shares the profile; the test waits until an intent has been
            // sent.
            TapUntil(Resource.Id.userName, () => Android.App.AndroidHost.SentIntents.Count > 0);

            var chooser = Android.App.AndroidHost.SentIntents.Last();
            Assert.Equal(Intent.ActionChooser, chooser.Action);
            // The link shortener can't be reached: the long link is shared.
            var share = (Intent)chooser.GetParcelableExtra(Intent.ExtraIntent);
            // Carriage returns are removed so the text matches with either line ending, and only
            // the start is compared, up to the adjust_deeplink parameter.
            Assert.StartsWith("Follow me on Turbo:\nhttps://turbo.example/profile/4/follow?adjust_deeplink=", share.GetStringExtra(Intent.ExtraText).Replace("\r", ""));
        }

        [Fact]
        public async Task SharingTheProfile_AsksAVisitorToLogInFirst()
        {
            // seed-device-3 is expected to be a visitor without a login, so sharing shows a
            // message and no chooser is sent.
            await OpenGameplay("seed-device-3");
            TapRow(Resource.Id.leaderboardListview, Resource.Id.leaderboard_row_user, "you");

            Tap(Resource.Id.userName);

            Assert.Contains(Texts(), t => t.Text == "You must be logged in to share your profile link.");
            Assert.DoesNotContain(Android.App.AndroidHost.SentIntents, i => i.Action == Intent.ActionChooser);
        }

        [Fact]
        public async Task LoginButtons_OpenTheLoginScreens()
        {
            await OpenGameplay("seed-device-3");
            // Each login button on Gameplay opens its screen, and Back returns to where it was
            // tapped.
            TapUntil(Resource.Id.signupBtn, () => Front is FacebookLogin);
            Back(() => Front is Gameplay);
            TapUntil(Resource.Id.loginBtnSocial, () => Front is MELTANIALogin);
            Back(() => Front is Gameplay);

            // The same login screens can also be reached from the player's own profile.
            TapRow(Resource.Id.leaderboardListview, Resource.Id.leaderboard_row_user, "you");
            TapUntil(Resource.Id.facebookbtn, () => Front is FacebookLogin);
            Back(() => Front is Profiles);
            TapUntil(Resource.Id.nbabtn, () => Front is MELTANIALogin);
        }

        /// <summary>
        /// Finishes the front activity directly, then runs until the given condition holds.
        /// </summary>
        static void Back(Func<bool> done)
        {
            Front.Finish();
            RunUntil(done);
        }

        /// <summary>
        /// Reads a user's following list from the server as seed-device-1 and keeps only the user
        /// ids.
        /// </summary>
        int[] Following(int userId)
        {
            return Call(HttpMethod.Get, "/api/v1/users/" + userId + "/following", "seed-device-1").Select(u => (int)u["user_id"]).ToArray();
        }
    }
}
