using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Turbo;
using Xunit;

// The program's state (ApplicationState, PubSub) is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Turbo.Tests
{
    /// <summary>
    /// Sets the hooks that the app's start sets on 003 (ApplicationState.TurboState, the localizer,
    /// Amplitude) for a test, pointed at the given server.
    /// </summary>
    static class TestState
    {
        public static TurboState Fresh(string serverAddress = null)
        {
            var state = new TurboState();
            state.DeviceId = "device-" + Guid.NewGuid().ToString("N");
            state.deviceOs = "android";
            state.server_address = serverAddress ?? ClosedAddress();
            ApplicationState.TurboState = state;
            ErrorHandling.LocalizerFunc = key => key.ToString();
            state.InitAmplitude(new Dictionary<string, object>());
            return state;
        }

        /// <summary>An address on this machine where nothing listens.</summary>
        public static string ClosedAddress()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port;
        }
    }

    /// <summary>
    /// Drives the app as the program joins it: the launcher's own entry, taps by id on the front
    /// activity and the dialogs over it, and what the screen shows. The app ends when the test
    /// ends (EndApp), as it would when the app's process ends, so that no earlier run's screens or
    /// socket act during a later test.
    /// </summary>
    public abstract class AppTests : IClassFixture<GameServerFixture>, IDisposable
    {
        protected readonly GameServerFixture server;

        protected AppTests(GameServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Runs the launcher, as `dotnet run --project stubs/AndroidHost` does, and gives what it printed. An app that
        /// an earlier run started ends first, as its process would: the work waiting on its looper is dropped, and its
        /// screens end, so that none of its subscriptions answers in this run.
        /// </summary>
        protected static string Launch(params string[] args)
        {
            // A launch stands for a new process of the app, where no error modal is open yet; a run that
            // ends with one behind a later screen (the server-down start) leaves ModalDialog's static flag set.
            typeof(Turbo.Droid.ModalDialog).GetField("errorModalCurrentlyOpen", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            // Nor does it know of any follows yet.
            ((HashSet<int>)typeof(ProfilesShared).GetField("peopleIAmFollowing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
            // Nor has it installed its loggers yet. The list is replaced rather than cleared: an earlier run's
            // timers, which no process end stops here, may be logging through the old one.
            var logger = typeof(Log).GetField("logger", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            logger.GetType().GetField("loggers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(logger, new List<ILog>());
            Android.OS.Looper.MainLooper.Clear();
            EndApp();
            var output = new System.IO.StringWriter();
            Assert.Equal(0, AndroidHost.Launcher.Run(args, output));
            return output.ToString();
        }

        /// <summary>A new player's device (HOME at a new folder), started against the test's server.</summary>
        protected string LaunchNewPlayer(params string[] args)
        {
            DroidRulesTests.TemporaryHome();
            var all = new List<string> { "--server", server.Address };
            all.AddRange(args);
            return Launch(all.ToArray());
        }

        protected static string AdvertisingId(string home)
        {
            return System.IO.File.ReadAllText(System.IO.Path.Combine(home, "Documents", ".advertising_id")).Trim();
        }

        /// <summary>The player joined a game on this device before: its entry's token is in the app's database.</summary>
        protected async System.Threading.Tasks.Task<JObject> StoreEntry(string home, string externalGameId, bool quickPlay)
        {
            Launch("--server", server.Address);
            EndApp();
            var state = TestState.Fresh(server.Address);
            state.DeviceId = AdvertisingId(home);
            var entry = await CreatePlayerNameShared.OnCreatePublicGameEntry(new JObject { { "id", externalGameId } });
            state.access_token = (string)entry["access_token"];
            if (quickPlay)
            {
                await QuickPlayShared.UpdateQuickplayGameEntry(true);
            }
            Turbo.Database.DatabaseInterface.UpdateAuthToken((string)entry["access_token"], true);
            return entry;
        }

        /// <summary>The view with the id on the front activity, or else on the newest dialog over it that has one.</summary>
        protected static Android.Views.View Find(int id)
        {
            var view = Android.App.AndroidHost.FrontActivity.FindViewById<Android.Views.View>(id);
            var dialogs = Android.App.AndroidHost.Dialogs;
            for (int i = dialogs.Count - 1; view == null && i >= 0; i--)
            {
                view = dialogs[i].Window.DecorView.FindViewById<Android.Views.View>(id);
            }
            Assert.True(view != null, "no view " + Android.App.AndroidHost.IdName(id) + " on " + Android.App.AndroidHost.FrontActivity.GetType().Name);
            return view;
        }

        /// <summary>Taps the view and runs the main looper until the app is idle.</summary>
        protected static void Tap(int id)
        {
            Find(id).PerformClick();
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
        }

        /// <summary>Taps the row of the list (a ListView or a RecyclerView) whose text view with the id shows the text.</summary>
        protected static void TapRow(int listId, int textId, string text)
        {
            var list = (Android.Views.ViewGroup)Find(listId);
            int position = Enumerable.Range(0, list.ChildCount).First(i => list.GetChildAt(i).FindViewById<Android.Widget.TextView>(textId)?.Text == text);
            if (list is Android.Widget.ListView listView)
            {
                listView.PerformItemClick(list.GetChildAt(position), position, position);
            }
            else
            {
                list.GetChildAt(position).PerformClick();
            }
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// Runs the main looper until the condition holds. Quicker than waiting for the app to be
        /// idle, and the only way on a screen whose clock ticks every second (the lobby, the store).
        /// </summary>
        protected static void RunUntil(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(15);
            while (!done() && DateTime.UtcNow < end)
            {
                Android.OS.Looper.MainLooper.Pump();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done(), "the app did not get there: " + Android.App.AndroidHost.DescribeVisibleTexts());
        }

        /// <summary>Taps the view with the id and runs the main looper until the condition holds.</summary>
        protected static void TapUntil(int id, Func<bool> done)
        {
            TapUntil(Find(id), done);
        }

        protected static void TapUntil(Android.Views.View view, Func<bool> done)
        {
            view.PerformClick();
            RunUntil(done);
        }

        protected static IReadOnlyList<(string Id, string Text)> Texts()
        {
            return Android.App.AndroidHost.VisibleTexts();
        }

        protected GameServer.GameStore Store()
        {
            return GameServer.GameServerHost.Store(server.App);
        }

        /// <summary>A call to the server as the given device (its vendor id is the bearer).</summary>
        protected JToken Call(HttpMethod method, string path, string device, JObject body = null)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(method, server.Address + path);
                request.Headers.Authorization = new AuthenticationHeaderValue("bearer", device);
                if (body != null)
                {
                    request.Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json");
                }
                var response = client.SendAsync(request).Result;
                Assert.True(response.IsSuccessStatusCode, path + ": " + response.StatusCode);
                return JToken.Parse(response.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>Closes the app's websocket, as the end of the app's process would.</summary>
        protected static void CloseAppSocket()
        {
            Turbo.Droid.DeviceState._turboMain?.webSocket?.Disconnect();
        }

        /// <summary>
        /// Ends the app as the end of its process would: its activities finish, bottom first so that
        /// no screen below comes back to the front on the way, so that no timer of theirs goes on
        /// and none hears later events; then its websocket closes.
        /// </summary>
        protected static void EndApp()
        {
            foreach (var activity in Android.App.AndroidHost.Activities)
            {
                activity.Finish();
            }
            Android.OS.Looper.MainLooper.Pump();
            CloseAppSocket();
        }

        public virtual void Dispose()
        {
            EndApp();
        }
    }

    /// <summary>Records what is published on the given channels until disposed.</summary>
    sealed class Published : IDisposable
    {
        public readonly List<KeyValuePair<string, JObject>> Events = new List<KeyValuePair<string, JObject>>();

        public Published(params string[] channels)
        {
            foreach (var channel in channels)
            {
                PubSub.Subscribe(this, channel, obj => { lock (Events) { Events.Add(new KeyValuePair<string, JObject>(channel, obj)); } });
            }
        }

        public List<JObject> Of(string channel)
        {
            lock (Events) { return Events.FindAll(e => e.Key == channel).ConvertAll(e => e.Value); }
        }

        public void Dispose()
        {
            PubSub.Unsubscribe(this);
        }
    }
}
