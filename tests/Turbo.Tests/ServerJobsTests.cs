/*
 * Runs the app's shared service classes against the in-process game server and checks what they
 * return, what they leave in the app state and what they publish. One fixture server is shared by
 * the class. Each test starts with `TestState.Fresh`, which puts a new `TurboState` into the
 * static `ApplicationState` for a new device. Events are caught with `Published` on the `PubSub`
 * channels. Some tests also reach into the server's store (`GameServerHost.Store`) or post to its
 * control endpoint to set up what the app should then see.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GameServer;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Turbo;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>The game server stand-in, started in-process on 127.0.0.1 for a class of tests.</summary>
    public sealed class GameServerFixture : IDisposable
    {
        /// <summary>
        /// The server starts when xUnit builds the fixture, once for all tests of a class that
        /// takes it through `IClassFixture`, and keeps its data between those tests.
        /// </summary>
        public readonly WebApplication App = GameServerHost.Start();

        public string Address { get { return GameServerHost.Address(App); } }

        public void Dispose()
        {
            // `Dispose` is synchronous, so it waits for the stop; it runs after the class's last
            // test.
            App.StopAsync().Wait();
        }
    }

    public class ServerJobsTests : IClassFixture<GameServerFixture>
    {
        readonly GameServerFixture server;

        public ServerJobsTests(GameServerFixture server)
        {
            this.server = server;
        }

        /// <summary>A new device whose user exists on the server.</summary>
        async Task<TurboState> NewUser()
        {
            // A new random `DeviceId` makes each call of `NewUser` a user the server has not seen,
            // so tests don't share a user's follows, entries or currency.
            var state = TestState.Fresh(server.Address);
            // Tests after this read `state.userInfo` and the user id, so the user is fetched or
            // created here before any other call.
            Assert.NotNull(await UserShared.GetUser(null));
            return state;
        }

        /// <summary>Joins a game as the app does and keeps the entry's token as SaveAccessToken's subscriber would.</summary>
        static async Task<JObject> Join(TurboState state, string externalGameId, string privateLeaderboardCode = null)
        {
            var entry = await CreatePlayerNameShared.OnCreatePublicGameEntry(new JObject { { "id", externalGameId } }, privateLeaderboardCode);
            // Later calls for the game table, the turbo and the websocket join are made with
            // `state.access_token`, so without this they would carry no entry's token.
            state.access_token = (string)entry["access_token"];
            return entry;
        }

        [Fact]
        public async Task User_FirstRunCreatesIt_SecondRunFindsIt()
        {
            var state = TestState.Fresh(server.Address);
            // Subscribing before the calls means no event is missed; the using ends the
            // subscription when the test ends.
            using var published = new Published("CheckFacebookAccount");

            var created = await UserShared.GetUser(null);
            var found = await UserShared.GetUser(null);

            Assert.Equal(state.DeviceId, (string)created["vendor_id"]);
            // Over both calls, exactly one `CheckFacebookAccount` event is published.
            Assert.Single(published.Of("CheckFacebookAccount"));
            // Same id from both calls: the second run finds the user instead of making another.
            Assert.Equal((int)created["id"], (int)found["id"]);
            Assert.Equal((string)created["id"], UserShared.GetMyUserId());
        }

        [Fact]
        public async Task Games_AreListed()
        {
            await NewUser();

            var games = await SelectGameShared.Instance.GetGames();

            Assert.Contains(games, g => (string)g["id"] == "0021900102");
        }

        [Fact]
        public async Task JoiningAGame_StoresTheEntry_AndItReadsBack()
        {
            var state = await NewUser();
            using var published = new Published("SaveAccessToken");

            var entry = await Join(state, "0021900102");
            // With an empty `entriesGameData`, the entry id checked below can only have come from
            // `GameEntry` reading the entry back from the server.
            state.entriesGameData = new EntriesGameData();
            var readBack = await MainShared.GameEntry();

            Assert.Equal((string)entry["access_token"], (string)published.Of("SaveAccessToken")[0]["token"]);
            // Reading the entry back also fills the audio sync's static game table.
            Assert.NotNull(state.audioSync.GetStaticGameTable());
            Assert.Equal((int)entry["id"], (int)readBack["id"]);
            Assert.Equal(state.entriesGameData.GetGameEntryId(), (int)entry["id"]);
        }

        [Fact]
        public async Task Draft_LoadsTheAthletes_AndSavesALineup()
        {
            var state = await NewUser();
            await Join(state, "0021900102");

            await ConnectToAGame.LoadInitialDraftGameData(null);
            var draft = await DraftShared.GetAllDraftInfo();
            // Takes the first athlete of the team list and puts it in lineup slot 1, so index 1 is
            // checked both locally and in the draft info fetched again from the server.
            var athlete = (JObject)draft["teamList"][0];
            Assert.NotNull(await DraftShared.OnAthleteAdded(athlete, 1));

            Assert.Equal((int)athlete["id"], (int)state.entriesGameData.GetAthleteIds()[1]);
            Assert.Equal((int)athlete["id"], (int)(await DraftShared.GetAllDraftInfo())["gameList"][1]["id"]);
        }

        [Fact]
        public async Task Leaderboards_AreReadForEachGroup()
        {
            var me = await NewUser();
            var myEntry = await Join(me, "0021900101", "FRIENDS1");
            // Following user 2 is what puts that user's entry on the friends board below.
            await ProfilesShared.Follow("2");

            var global = await GameplayShared.GetLeaderboardItems(2, LeaderboardGroup.GLOBAL);
            var privateBoard = await GameplayShared.GetLeaderboardItems(2, LeaderboardGroup.PRIVATE);
            var friends = await GameplayShared.GetLeaderboardItems(2, LeaderboardGroup.FRIENDS);

            // `Assert.Superset` takes the expected superset first: every row on the global board
            // must be one of 1, 2, 3 or the new entry.
            Assert.Superset(new[] { 1, 2, 3, (int)myEntry["id"] }.ToHashSet(), global.Select(row => (int)row["id"]).ToHashSet());
            // The private board holds only the entries under the same code, here 2, 3 and the new
            // one.
            Assert.Equal(new[] { 2, 3, (int)myEntry["id"] }.ToHashSet(), privateBoard.Select(row => (int)row["id"]).ToHashSet());
            Assert.Equal(new[] { 2, (int)myEntry["id"] }.ToHashSet(), friends.Select(row => (int)row["id"]).ToHashSet());
        }

        [Fact]
        public async Task Turbo_SpendsOneOfTheRemainingTurbos()
        {
            var state = await NewUser();
            await Join(state, "0021900101");
            // The turbo works from the loaded game table, so it is set at once with no delay
            // before `OnTurbo`.
            state.gametableGameData.SetGametableObjectNoDelay(await GameplayShared.GetGameTable());
            int before = state.entriesGameData.GetRemainingTurbos();

            var turbo = await GameplayShared.OnTurbo();

            Assert.NotNull(turbo);
            // One turbo is spent: for example 3 remaining before gives 2 after.
            Assert.Equal(before - 1, state.entriesGameData.GetRemainingTurbos());
        }

        [Fact]
        public async Task Profiles_FollowUnfollowAndGameHistory()
        {
            var state = await NewUser();

            Assert.NotNull(await ProfilesShared.Follow("2"));
            // `AmIFollowingThisUser` answers at once, from what `Follow` and `Unfollow` left
            // locally, with no server call.
            Assert.True(ProfilesShared.AmIFollowingThisUser(2));
            Assert.Contains(await ProfilesShared.GetMyFollowing(), f => (int)f["user_id"] == 2);
            Assert.NotNull(await ProfilesShared.Unfollow("2"));
            Assert.False(ProfilesShared.AmIFollowingThisUser(2));
            Assert.DoesNotContain(await ProfilesShared.GetMyFollowing(), f => (int)f["user_id"] == 2);

            var history = await ProfilesShared.GetUserGameHistory("1");
            Assert.NotEmpty(history);
            // No stats for a user the server doesn't know: an empty graph.
            Assert.Empty((await ProfilesShared.GetUserGameHistoryGraph("999999", new System.Drawing.Point(300, 200))).GraphPoints);
        }

        [Fact]
        public async Task AnotherUsersProfile_KeepsItsFrame()
        {
            await NewUser();

            var other = await ProfilesShared.GetUserById("2");
            // `NormalizeUser` must keep the server's `selected_frame_props.image_url` as it is.
            var profile = ProfilesShared.NormalizeUser(other);

            Assert.Equal(2, (int)profile["user_id"]);
            Assert.Equal((string)other.SelectToken("selected_frame_props.image_url"), (string)profile.SelectToken("selected_frame_props.image_url"));
            Assert.NotNull((string)profile.SelectToken("selected_frame_props.image_url"));
            // A selected frame that is not among the player's frames matches none of them, the placeholders included.
            Assert.Null(ProfilesShared.GetMyUserFrameById(JObject.Parse("{\"selected_frame_props\":{\"id\":999}}"), await ProfilesShared.GetMyFrames()));
        }

        [Fact]
        public async Task Tickets_TemplatesAreOffered_ClaimedAndRedeemed()
        {
            await NewUser();

            var tickets = await TicketsShared.GetTickets();
            // Three ticket templates come back, ordered by invite slots 1, 2, 3; an unclaimed
            // template has no user ticket id.
            Assert.Equal(new[] { 1, 2, 3 }, tickets.Select(t => (int)t.SelectToken("ticket_props.invite_slots")));
            Assert.Null(TicketsShared.GetUserTicketId((JObject)tickets[0]));

            var claimed = await TicketsShared.CreateUserTicket((JObject)tickets[0]);
            Assert.NotNull(TicketsShared.GetUserTicketId(claimed));
            var again = await TicketsShared.GetTickets();
            // Claiming adds no fourth ticket: the claimed template comes back carrying the user
            // ticket id of the claim.
            Assert.Equal(3, again.Count);
            Assert.Equal(TicketsShared.GetUserTicketId(claimed), TicketsShared.GetUserTicketId((JObject)again[0]));
        }

        [Fact]
        public async Task Contests_CarryTheirPrizes()
        {
            await NewUser();

            var contests = await LongTermContestsShared.GetLongTermContests();

            Assert.NotEmpty(contests);
            Assert.Contains(contests, c => c["prizes"] is JArray prizes && prizes.Count > 0);
        }

        [Fact]
        public async Task Purchase_RejectedByTheStore_ThenOneMarkedPaidIsVerified()
        {
            var state = await NewUser();
            var store = new InAppBillingImplementation();
            const string pack = "com.nbadigital.inplay.gempack.handful";
            store.AddProduct(new InAppBillingProduct { ProductId = pack, Name = "Handful", LocalizedPrice = "$0.99", MicrosPrice = 990000 });
            InAppPurchasesShared.Billing = store;
            InAppPurchasesShared.VerifyPurchase = new GooglePlayVerifyPurchase();
            using var published = new Published("show_modal", "payment_confirmed");
            int gems = (int)state.userInfo["hard_currency"];

            // The store reports this purchase, but the server has not marked its token paid, so
            // verification fails: a `show_modal` is published and no `payment_confirmed`.
            store.Approve(pack, "token-unpaid");
            await InAppPurchasesShared.PurchaseProduct(pack);
            Assert.Equal("in_app_purchase_product_not_purchased", (string)published.Of("show_modal")[0]["message_key"]);
            Assert.Empty(published.Of("payment_confirmed"));

            store.Approve(pack, "token-paid");
            // Marking the token paid in the server's store lets the second purchase verify.
            GameServerHost.Store(server.App).MarkPaid("token-paid");
            await InAppPurchasesShared.PurchaseProduct(pack);
            Assert.Equal(pack, (string)published.Of("payment_confirmed")[0]["product_id"]);
            // The pack adds 5 hard currency to `userInfo`: for example 10 before gives 15 after.
            Assert.Equal(gems + 5, (int)state.userInfo["hard_currency"]);
        }

        [Fact]
        public async Task LeagueLogin_GoodAndBadPassword()
        {
            await NewUser();
            using var published = new Published("AccountLoggedIn", "AccountLoginFailed");

            // A wrong password publishes exactly one `AccountLoginFailed` and no
            // `AccountLoggedIn`.
            await MELTANIAAuthShared.TryLogin("fan@league.example", "wrong");
            Assert.Single(published.Of("AccountLoginFailed"));
            Assert.NotNull(await MELTANIAAuthShared.TryLogin("fan@league.example", "courtside-1"));
            Assert.Single(published.Of("AccountLoggedIn"));
        }

        static async Task<JObject> Receive(ClientWebSocket socket)
        {
            var buffer = new byte[65536];
            // Only one `ReceiveAsync` is made, so a message is parsed from that read alone; the
            // 5-second token makes a missing reply fail the test instead of hanging it.
            var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), new CancellationTokenSource(5000).Token);
            return JObject.Parse(Encoding.UTF8.GetString(buffer, 0, result.Count));
        }

        [Fact]
        public async Task Websocket_JoinAndHeartbeatAreAnswered_AndAPushedUpdateReachesTheGameTable()
        {
            var state = await NewUser();
            await Join(state, "0021900101");
            state.gametableGameData.SetGametableObjectNoDelay(await GameplayShared.GetGameTable());
            using var socket = new ClientWebSocket();
            // Replacing "http" with "ws" turns the server address into the socket's address.
            await socket.ConnectAsync(new Uri(server.Address.Replace("http", "ws") + "/api/v1/socket/websocket"), CancellationToken.None);

            // First the game-table join frame with the entry's token, then a heartbeat with ref
            // "hb-1"; each must be answered with a `phx_reply` before the next is sent.
            foreach (var frame in new[] { WebSocketInterfaceShared.GetGameTableObj(state.access_token), WebSocketInterfaceShared.GetHeartbeatPhoenixObj("hb-1").ToString() })
            {
                await socket.SendAsync(Encoding.UTF8.GetBytes(frame), WebSocketMessageType.Text, true, CancellationToken.None);
                var reply = await Receive(socket);
                Assert.Equal("phx_reply", (string)reply["event"]);
                // Every reply goes through `HijackHeartbeat`, and after the loop `heartbeatDict`
                // must hold the heartbeat's ref.
                WebSocketInterfaceShared.HijackHeartbeat(reply);
            }
            Assert.True(WebSocketInterfaceShared.heartbeatDict.ContainsKey("hb-1"));

            // A pushed update on topic `game_tables:<table id>` whose body sets period 3 and clock
            // 700 for that table.
            var push = "{\"topic\":\"game_tables:" + state.entriesGameData.GetGameTableId() + "\",\"payload\":{\"updates\":[{\"path\":\"/game_tables/" +
                state.entriesGameData.GetGameTableId() + "\",\"body\":{\"current_period\":3,\"current_clock\":700.0}}]}}";
            // The control endpoint makes the server send the push over the open socket; the frame
            // received is then handed to the app's websocket handler as the app would.
            var posted = await new HttpClient().PostAsync(server.Address + "/control/push", new StringContent(push, Encoding.UTF8, "application/json"));
            Assert.True(posted.IsSuccessStatusCode);
            state.websocket.ReceivedMessage(await Receive(socket));

            Assert.Equal(3, state.gametableGameData.GetCurrentPeriod());
        }

        static async Task Until(Func<bool> condition)
        {
            // Polls at most 100 times, 50 ms apart, so about 5 seconds; the assert after the loop
            // fails if the condition never held.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                await Task.Delay(50);
            }
            Assert.True(condition());
        }

        [Fact]
        public async Task Deeplinks_PrivateLeaderboardInviteJoinsTheGame_AndProfileViewShowsTheUser()
        {
            var state = await NewUser();
            using var published = new Published("SaveAccessToken", "rejoin_game", "show_user_profile");

            DeeplinkRouter.DelayedDeepLink = new Uri("com.meltania.inplay://invite/2/game/0021900101/private_leaderboard/FRIENDS1");
            // Routing happens in the background, so the test waits on the events it publishes
            // rather than on this call.
            DeeplinkRouter.RouteDelayedDeeplink();
            await Until(() => published.Of("rejoin_game").Count == 1);
            // The token published on `SaveAccessToken` finds the new entry in the server's store,
            // to show that the invite's private leaderboard code was attached.
            var entry = GameServerHost.Store(server.App).FindEntryByToken((string)published.Of("SaveAccessToken")[0]["token"]);
            Assert.Equal("FRIENDS1", (string)entry["private_leaderboard_code"]);
            // Routing the invite also ends with the player following user 2.
            await Until(() => ProfilesShared.AmIFollowingThisUser(2));

            DeeplinkRouter.DelayedDeepLink = new Uri("https://inplay.example/profile/3/view?source=leaderboard");
            DeeplinkRouter.RouteDelayedDeeplink();
            // The profile link publishes a single `show_user_profile`, carrying user 3.
            await Until(() => published.Of("show_user_profile").Count == 1);
            Assert.Equal(3, (int)published.Of("show_user_profile")[0]["user_id"]);
        }

        [Fact]
        public async Task ErrorStatus_IsPublishedAsShowErrorMessage()
        {
            var state = await NewUser();
            using var published = new Published("show_error_message");

            // Following a user the server doesn't know returns null and publishes exactly one
            // `show_error_message`, whose status must be a 4xx.
            Assert.Null(await ProfilesShared.Follow("999999"));

            var error = published.Of("show_error_message").Single();
            Assert.InRange((int)error["statusCode"], 400, 499);
            // `ReturnErrorMessage` turns the event into text; with the test's localizer, keys come
            // back as they are.
            Assert.NotEmpty(ErrorHandling.ReturnErrorMessage(error));
        }

        [Fact]
        public async Task ServerNotThere_GivesNoUserAndAConnectionMessage()
        {
            // With no address given, `Fresh` points the app at a local port where nothing listens.
            var state = TestState.Fresh();
            using var published = new Published("show_error_message");

            Assert.Null(await UserShared.GetUser(null));
            Assert.Null(state.userInfo);
            Assert.Null(await ProfilesShared.GetUserById("1"));
            // A failed connection gives no user and publishes this fixed `custom_error` text.
            Assert.Equal("Could not connect to the Server.", (string)published.Of("show_error_message")[0]["custom_error"]);
        }
    }
}
