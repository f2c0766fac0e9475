using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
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
