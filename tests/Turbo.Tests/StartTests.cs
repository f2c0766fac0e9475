/*
 * Starts the whole app through the launcher against the fixture's game server, with --print-views,
 * and then checks the printed screens, the visible texts and the server's stored records. The
 * scenarios cover a first run, joining a listed game, starting with a stored entry that is in
 * draft or in play, and starting while the server is down. AppTests ends the app after each test,
 * so no screen or socket from one run acts in the next.
 */
using System;
using System.Threading.Tasks;
using GameServer;
using Newtonsoft.Json.Linq;
using Turbo;
using Turbo.Database;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>The program's start through the launcher's own entry, as `dotnet run --project stubs/AndroidHost` does.</summary>
    public class StartTests : AppTests
    {
        /// <summary>
        /// xUnit passes in the class fixture's game server, which all tests in the class share.
        /// </summary>
        public StartTests(GameServerFixture server) : base(server)
        {
        }

        [Fact]
        public void FirstRun_CreatesTheUser_AndComesToOnboarding()
        {
            // The launch writes the device's advertising id under this home, and that id must
            // match the new user's vendor id on the server.
            var home = DroidRulesTests.TemporaryHome();

            var output = Launch("--server", server.Address, "--print-views");

            Assert.Contains("activity: TurboMain", output);
            Assert.Contains("activity: Onboarding", output);
            Assert.Contains("play: Play now", output);
            Assert.NotNull(Store().FindUserByVendorId(AdvertisingId(home)));
        }

        [Fact]
        public void PlayNow_ListsTheGames_AndJoiningOneComesToDraft()
        {
            LaunchNewPlayer();

            Tap(Turbo.Droid.Resource.Id.play);
            Assert.Contains(("scheduleHome2", "Gulls"), Android.App.AndroidHost.VisibleTexts());
            Assert.Contains(("scheduleAway2", "Flares"), Android.App.AndroidHost.VisibleTexts());

            Tap(Turbo.Droid.Resource.Id.fullgame_button_text);
            Assert.Contains(Android.App.AndroidHost.Activities, activity => activity is Turbo.Droid.Draft);
            // The auth token the app saved locally is the access token of an entry the server
            // stores, so joining created that entry.
            Assert.Equal(DatabaseInterface.GetAuthToken(), Store().FindEntryByToken(DatabaseInterface.GetAuthToken())["access_token"].ToString());
        }

        [Fact]
        public async Task StoredEntryInDraft_ComesToDraftWithItsGame()
        {
            // false keeps the stored entry out of quick play, so it is still in draft when the app
            // starts.
            var entry = await StoreEntry(DroidRulesTests.TemporaryHome(), "0021900102", false);

            var output = Launch("--server", server.Address, "--print-views");

            Assert.Contains("activity: Draft", output);
            Assert.DoesNotContain("activity: Onboarding", output);
            // The game table the audio sync holds is the stored entry's table.
            Assert.Equal((int)entry["game_table_id"], (int)ApplicationState.TurboState.audioSync.GetStaticGameTable()["id"]);
        }

        [Fact]
        public async Task StoredEntryInPlay_ComesToGameplayWithItsLeaderboard()
        {
            await StoreEntry(DroidRulesTests.TemporaryHome(), "0021900101", true);

            var output = Launch("--server", server.Address, "--print-views");

            Assert.Contains("activity: Gameplay", output);
            Assert.Contains("leaderboard_row_user: you", output);

            // A game table update as the websocket delivers it reaches the turbo panel's clock.
            ApplicationState.TurboState.websocket.ReceivedMessage(JObject.Parse(
                "{\"topic\":\"game_tables:1\",\"event\":\"update\",\"payload\":{\"rewrite\":false,\"updates\":[{\"path\":\"/game_tables/1\"," +
                "\"timestamp\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1000 + ",\"body\":{\"current_period\":2,\"current_clock\":300.0,\"clock_ticking\":true}}]}}"));
            // Runs the main looper for up to 5 seconds so that the screen work posted by the
            // update takes place.
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(5));
            // A clock of 300 seconds shows as 05:00.
            Assert.Contains(("turbo_clock", "05:00"), Android.App.AndroidHost.VisibleTexts());
        }

        [Fact]
        public void ServerDown_ShowsTheConnectionError()
        {
            DroidRulesTests.TemporaryHome();

            // Nothing listens at this address, so the start's get request fails, an error message
            // is published and shown, and the app still reaches onboarding.
            var output = Launch("--server", TestState.ClosedAddress(), "--print-views");

            Assert.Contains("Get Request: exception", output);
            Assert.Contains("PubSub Event: show_error_message", output);
            Assert.Contains("Could not connect to the Server.", output);
            Assert.Contains("activity: Onboarding", output);
        }
    }
}
