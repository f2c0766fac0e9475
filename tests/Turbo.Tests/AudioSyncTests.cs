using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Android.Runtime;
using Com.Welsadex.Sdk;
using Com.Welsadex.Sdk.Parser;
using Newtonsoft.Json.Linq;
using Turbo.Droid;
using Xunit;
using Host = Android.App.AndroidHost;

namespace Turbo.Tests
{
    /// <summary>
    /// Audio sync and the tweak tool in Gameplay, the debug options and analytics, from the
    /// program's start. The SDK behind the 001 binding never hears anything here: a test hands the
    /// registered callback a match as the SDK's Java side would, and the delay table (an outside
    /// address) as its answer would come.
    /// </summary>
    public class AudioSyncTests : AppTests
    {
        public AudioSyncTests(GameServerFixture server) : base(server)
        {
        }

        /// <summary>The match the SDK hands over: its raw JSON and the live match's offset in ms.</summary>
        class Match : MatchProvider
        {
            readonly string json;
            readonly long offset;

            public Match(string json, long offset) : base(JNIEnv.AllocObject("com/welsadex/sdk/parser/MatchProvider"), JniHandleOwnership.DoNotTransfer)
            {
                (this.json, this.offset) = (json, offset);
            }

            public override string RawJson => json;

            public override TvLiveMatch TvLiveMatch => new Live(offset);
        }

        class Live : TvLiveMatch
        {
            readonly long offset;

            public Live(long offset) : base(JNIEnv.AllocObject("com/welsadex/sdk/parser/TvLiveMatch"), JniHandleOwnership.DoNotTransfer)
            {
                this.offset = offset;
            }

            public override long Offset => offset;
        }

        /// <summary>The SDK starts a session on the callback the app registered, and hears the channel at the offset.</summary>
        static void Hear(string channelId, long offsetMillis)
        {
            var setup = JNIEnv.Calls.Last(c => c.Class == "com/welsadex/sdk/WelsadexSDK" && c.Name == "setup");
            IntPtr callback = setup.Args[1].L;
            var started = (Action<IntPtr, IntPtr, IntPtr>)JNIEnv.GetNativeCallback(typeof(DiscoveryCallback), "onSessionStarted", "(Lcom/welsadex/sdk/SessionType;)V");
            started(IntPtr.Zero, callback, SessionType.Foreground.Handle);
            var onMatch = (Action<IntPtr, IntPtr, IntPtr, IntPtr>)JNIEnv.GetNativeCallback(typeof(DiscoveryCallback), "onMatch", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/parser/MatchProvider;)V");
            var match = new Match(new JObject { { "ref_t", 1234.5 }, { "channel", "SPN" }, { "id", channelId }, { "type", "tv" } }.ToString(), offsetMillis);
            onMatch(IntPtr.Zero, callback, SessionType.Foreground.Handle, match.Handle);
        }

        /// <summary>The delay table as its address would answer: a default delay and the channel's broadcasters.</summary>
        static void GiveDelayTable()
        {
            var table = JObject.Parse("{'default':{'delay':8},'chan-7':{'broadcasters':[{'broadcaster':'SPN','delay':3}]}}");
            DeviceState._turboMain.audioSyncManager.audioSyncShared.InitWithDelayTimes(new JObject { { "statusCode", 200 }, { "body", new JObject { { "obj", table } } } });
        }

        /// <summary>A player whose quick-play entry in the live game is stored on this device comes to Gameplay.</summary>
        async Task ToGameplay(bool tweakToolEnabled = false)
        {
            var entry = await StoreEntry(DroidRulesTests.TemporaryHome(), "0021900101", true);
            if (tweakToolEnabled)
            {
                // The server lets this entry adjust its sync.
                var change = new JsonObject { ["path"] = "/entries/" + entry["id"], ["body"] = new JsonObject { ["tweak_tool_enabled"] = true } };
                Store().ApplyPushedUpdate("entries:" + entry["id"], new JsonObject { ["updates"] = new JsonArray(change) });
            }
            Launch("--server", server.Address);
            Assert.IsType<Gameplay>(Host.FrontActivity);
        }

        static bool Connected()
        {
            var socket = DeviceState._turboMain.webSocket;
            return socket.HasChannelSubscriber("GameEntryChannelSubscriber") && socket.HasChannelSubscriber("GameTableChannelSubscriber");
        }

        [Fact]
        public async Task AMatch_SetsTheAudioDelayAndConnectsTheGame()
        {
            await ToGameplay();
            // Gameplay waits for a sync: it turned the SDK's discovery on.
            Assert.Equal(Host.FrontActivity.Handle, JNIEnv.Calls.Last(c => c.Name == "enableForegroundDiscovery").Args[0].L);
            GiveDelayTable();
            Assert.Equal(8, ApplicationState.TurboState.AudioDelay);

            Hear("chan-7", 12500);

            RunUntil(Connected);
            Assert.Equal(15.5, ApplicationState.TurboState.AudioDelay);
            Assert.Equal("Audio Sync Successful!", ((Android.Widget.TextView)Find(Resource.Id.headerText)).Text);
        }

        [Fact]
        public async Task AMatch_IsRefusedWithoutTheDelayTable_AndOverSixtySeconds()
        {
            await ToGameplay();
            // As in a run here: the delay table's address can't be reached.
            Hear("chan-7", 12500);
            Assert.False(DeviceState._turboMain.audioSyncManager.audioSyncShared.ReceivedValidAudioSync());

            GiveDelayTable();
            using var published = new Published("show_error_message");
            Hear("chan-7", 61000);

            Assert.Equal("This games stream is over the max allowed time of 60 seconds.", (string)published.Of("show_error_message").Single()["custom_error"]);
            Assert.False(DeviceState._turboMain.audioSyncManager.audioSyncShared.ReceivedValidAudioSync());
            Assert.Equal(8, ApplicationState.TurboState.AudioDelay);
        }

        [Fact]
        public async Task TheTweakToolOffered_AfterASync_ChangesTheAudioDelayAndReconnects()
        {
            await ToGameplay(tweakToolEnabled: true);
            GiveDelayTable();
            using var published = new Published("SubscribeGameWebsocketChannels");
            Hear("chan-7", 12500);
            RunUntil(() => Texts().Contains(("modal_error_body", "Are the scores out of step with the broadcast?")));

            TapUntil(Resource.Id.btn_close_modal_error, () => Host.FrontActivity is TweakTool);
            Tap(Resource.Id.ministerwheelfwd);
            TapUntil(Resource.Id.startgame, () => Host.FrontActivity is Gameplay && published.Of("SubscribeGameWebsocketChannels").Count == 2);

            Assert.Equal(16, ApplicationState.TurboState.AudioDelay);
        }

        [Fact]
        public void ADebugOptionChanged_AppliesAtTheNextStart()
        {
            var home = DroidRulesTests.TemporaryHome();
            // The tester's device points at an address where no server listens.
            Launch("--server", TestState.ClosedAddress());
            var preferences = (Android.Content.MemorySharedPreferences)Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Host.Application);
            try
            {
                // The tester starts Debug Options by its intent, enters this server's address and port, and goes back.
                var options = Host.StartActivity(typeof(DebugOptions));
                RunUntil(() => Host.FrontActivity == options);
                preferences.Put("ip_address", "127.0.0.1");
                preferences.Put("port", new Uri(server.Address).Port.ToString());
                options.OnBackPressed();
                RunUntil(() => Host.FrontActivity != options);

                var output = Launch("--print-views");

                Assert.Equal(server.Address, ApplicationState.TurboState.server_address);
                Assert.DoesNotContain("Could not connect to the Server.", output);
                Assert.Contains("play: Play now", output);
            }
            finally
            {
                preferences.Put("ip_address", null);
                preferences.Put("port", null);
            }
        }

        [Fact]
        public void AnAppEvent_ReachesAmplitudeClientsLogEventThroughTheBinding()
        {
            LaunchNewPlayer();

            const string client = "com/amplitude/api/AmplitudeClient";
            var calls = JNIEnv.Calls;
            string Text(Android.Runtime.JValue value) => JNIEnv.GetString(value.L, JniHandleOwnership.DoNotTransfer);
            var initialize = calls.Last(c => c.Class == client && c.Name == "initialize");
            Assert.Equal("YOUR_AMPLITUDE_API_KEY", Text(initialize.Args[1]));
            var launch = calls.Last(c => c.Class == client && c.Name == "logEvent" && Text(c.Args[0]) == "App launch");
            var properties = calls.Single(c => c.Kind == "NewObject" && c.Target == launch.Args[1].L);
            Assert.Equal(server.Address, (string)JObject.Parse(Text(properties.Args[0]))["HTTP URL"]);
        }
    }
}
