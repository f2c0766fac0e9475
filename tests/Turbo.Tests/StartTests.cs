using System;
using System.IO;
using System.Threading.Tasks;
using GameServer;
using Newtonsoft.Json.Linq;
using Turbo;
using Turbo.Database;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>The program's start through the launcher's own entry, as `dotnet run --project stubs/AndroidHost` does.</summary>
    public class StartTests : IClassFixture<GameServerFixture>
    {
        readonly GameServerFixture server;

        public StartTests(GameServerFixture server)
        {
            this.server = server;
        }

        static string Launch(params string[] args)
        {
            var output = new StringWriter();
            Assert.Equal(0, AndroidHost.Launcher.Run(args, output));
            return output.ToString();
        }

        static string AdvertisingId(string home)
        {
            return File.ReadAllText(Path.Combine(home, "Documents", ".advertising_id")).Trim();
        }

        [Fact]
        public void FirstRun_CreatesTheUser_AndComesToOnboarding()
        {
            var home = DroidRulesTests.TemporaryHome();

            var output = Launch("--server", server.Address, "--print-views");

            Assert.Contains("activity: TurboMain", output);
            Assert.Contains("activity: Onboarding", output);
            Assert.Contains("play: Play now", output);
            Assert.NotNull(GameServerHost.Store(server.App).FindUserByVendorId(AdvertisingId(home)));
        }

        [Fact]
        public async Task StoredEntryInDraft_ComesToDraftWithItsGame()
        {
            var home = DroidRulesTests.TemporaryHome();
            Launch("--server", server.Address);
            // The player joined a game on this device before: its entry's token is in the app's database.
            var state = TestState.Fresh(server.Address);
            state.DeviceId = AdvertisingId(home);
            var entry = await CreatePlayerNameShared.OnCreatePublicGameEntry(new JObject { { "id", "0021900102" } });
            DatabaseInterface.UpdateAuthToken((string)entry["access_token"], true);

            var output = Launch("--server", server.Address, "--print-views");

            Assert.Contains("activity: Draft", output);
            Assert.DoesNotContain("activity: Onboarding", output);
            Assert.Equal((int)entry["game_table_id"], (int)ApplicationState.TurboState.audioSync.GetStaticGameTable()["id"]);
        }

        [Fact]
        public void ServerDown_ShowsTheConnectionError()
        {
            DroidRulesTests.TemporaryHome();

            var output = Launch("--server", TestState.ClosedAddress(), "--print-views");

            Assert.Contains("Get Request: exception", output);
            Assert.Contains("PubSub Event: show_error_message", output);
            Assert.Contains("Could not connect to the Server.", output);
            Assert.Contains("activity: Onboarding", output);
        }
    }
}
