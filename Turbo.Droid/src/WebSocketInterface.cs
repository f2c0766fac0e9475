/*
 * Keeps one WebSocketSharp connection shared by channel subscribers keyed by identifier: the first
 * subscriber added connects, and removing the last disconnects. Connect replaces any previous
 * socket, wires its events, sets TLS protocols and the system proxy, opens it and starts a 20 s
 * heartbeat loop. Incoming messages are parsed as JSON and go to the shared heartbeat handler,
 * then to the application's websocket. Errors, failed connects and closes not marked by shutdown
 * wait an exponential backoff delay and reconnect through ResetAudioSyncDelay.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Newtonsoft.Json.Linq;
using WebSocketSharp;

namespace Turbo.Droid {
    public class WebSocketInterface : Sending {
        /// <summary>
        /// Bit flags OR'd together in Connect and cast to SslProtocols, enabling TLS 1.0, 1.1 and
        /// 1.2 at once.
        /// </summary>
        private enum SslProtocolsTls {
            Tls = 192,
            Tls11 = 768,
            Tls12 = 3072
        };
        /// <summary>
        /// One subscriber per identifier; the open and heartbeat handlers enumerate this while
        /// subscribers may be added or removed, which a ConcurrentDictionary allows.
        /// </summary>
        private ConcurrentDictionary<string, WebsocketChannelSubscribing> channelSubscribers = new ConcurrentDictionary<string, WebsocketChannelSubscribing>();
        private WebSocketSharp.WebSocket sharp;
        /// <summary>
        /// True after a deliberate close: OnClose then skips reconnecting and the heartbeat loop
        /// stops rescheduling; Connect resets it to false.
        /// </summary>
        internal bool shutdown;
        /// <summary>
        /// Bumped by each Connect; a loop started as 3 that wakes after a reconnect has set 4
        /// returns without pinging.
        /// </summary>
        private volatile int heartbeatGeneration;
        public void Send(string message) {
            this.sharp.Send(message);
        }

        internal void AddChannelSubscriber(WebsocketChannelSubscribing subscriber) {
            // Connect runs synchronously up to its catch block, so the check below sees the new
            // socket's state.
            if (this.sharp == null) {
                this.Connect();
            }

            // A duplicate identifier is ignored. A new subscriber is told now only if the socket
            // is open; otherwise OnOpen calls OnSocketOpened for it later.
            if (this.channelSubscribers.TryAdd(subscriber.GetIdentifier(), subscriber) && this.IsConnected()) {
                subscriber.OnAddedToOpenSocket();
            }
        }

        internal bool HasChannelSubscriber(string identifier) {
            return this.channelSubscribers.ContainsKey(identifier);
        }

        internal bool HasAnyChannelSubscribers() {
            return !this.channelSubscribers.IsEmpty;
        }

        internal void RemoveChannelSubscriber(string identifier) {
            WebsocketChannelSubscribing subscriberToRemove;
            this.channelSubscribers.TryRemove(identifier, out subscriberToRemove);
            if (subscriberToRemove != null) {
                subscriberToRemove.Unsubscribe();
            }

            // With the last subscriber gone, the socket closes with shutdown set, so it is not
            // reopened.
            if (this.channelSubscribers.Count == 0) {
                this.Disconnect();
            }
        }

        internal bool IsConnected() {
            return this.sharp != null && this.sharp.IsAlive;
        }

        internal bool Disconnect() {
            try {
                Console.WriteLine("websocket: Close");
                // Set before Close so the OnClose handler sees a deliberate close.
                this.shutdown = true;
                if (this.sharp != null) {
                    this.sharp.Close();
                    this.sharp = null;
                }
            } catch (Exception e) {
                Console.WriteLine("Websocket:Close - " + e.Message);
            }

            // Returns true whether or not closing threw.
            return true;
        }

        internal void ResetAudioSyncDelay(bool _shutdown = true) {
            try {
                WebSocketInterfaceShared.heartbeatDict.Clear();
                // Set before Connect closes the old socket; if that close raises the old socket's
                // OnClose, true keeps it from scheduling another reconnect.
                this.shutdown = _shutdown;
                this.Connect();
            } catch (Exception e) {
                Console.WriteLine("ResetAudioSyncDelay: " + e.Message);
            }
        }

        internal async void Connect() {
            try {
                if (this.sharp != null) {
                    this.sharp.Close();
                }

                this.shutdown = false;
                this.sharp = new WebSocketSharp.WebSocket(ApplicationState.TurboState.wssUrl);
                this.SocketEventListeners();
                var secType = (System.Security.Authentication.SslProtocols) (SslProtocolsTls.Tls | SslProtocolsTls.Tls11 | SslProtocolsTls.Tls12);
                // Only a wss:// socket has an SSL configuration; a ws:// one (a debug server) throws on it.
                if (this.sharp.IsSecure) {
                    this.sharp.SslConfiguration.EnabledSslProtocols = secType;
                }
                // When Android reports a default proxy, its host and port become an http proxy URL
                // with empty credentials.
                var connectivityManager = (ConnectivityManager) Android.App.Application.Context.GetSystemService("connectivity");
                if (connectivityManager.DefaultProxy != null) {
                    var proxyAddress = string.Format("http://{0}:{1}", connectivityManager.DefaultProxy.Host, connectivityManager.DefaultProxy.Port);
                    Console.WriteLine(string.Format("Proxy Enabled - {0}", proxyAddress));
                    this.sharp.SetProxy(proxyAddress, "", "");
                }
                this.sharp.Connect();
                WebSocketInterfaceShared.heartbeatDict = new ConcurrentDictionary<string, string>();
                // Not awaited; it starts a self-rescheduling loop that runs every 20 s until
                // shutdown is set or a newer connection starts its own loop.
                this.heartbeatGeneration++;
                this.Heartbeat(this.heartbeatGeneration);
            } catch (Exception e) {
                Console.WriteLine("Connect: " + e.Message);
                // If anything above throws, wait the backoff delay and rebuild the connection.
                await Task.Delay(ExponentialBackoff.GetExponentialWaitTime());
                this.ResetAudioSyncDelay();
            }
        }

        private async void SocketEventListeners() {
            try {
                this.sharp.OnMessage += (sender, e) => {
                    // Each message must parse as a JSON object; the heartbeat handler sees it
                    // before the application does.
                    JObject jData = JObject.Parse(e.Data.ToString());
                    WebSocketInterfaceShared.HijackHeartbeat(jData);
                    ApplicationState.TurboState.websocket.ReceivedMessage(jData); };
                this.sharp.OnOpen += (sender, e) => {
                    Console.WriteLine("Websocket: On Open");
                    // Subscribers added before the socket opened are notified here.
                    foreach (KeyValuePair<string, WebsocketChannelSubscribing> subscriber in channelSubscribers) {
                        subscriber.Value.OnSocketOpened();
                    }
                     ExponentialBackoff.failedAttempts = 1;
                    this.shutdown = false; };
                this.sharp.OnClose += async (sender, e) => {
                    Console.WriteLine("Websocket: On Close");
                    if (!this.shutdown) {
                        await Task.Delay(ExponentialBackoff.GetExponentialWaitTime());
                        this.ResetAudioSyncDelay();
                    } };
                this.sharp.OnError += async (sender, e) => {
                    AmplitudeEventProperties.NetworkDisconnected(e.Message);
                    await Task.Delay(ExponentialBackoff.GetExponentialWaitTime());
                    // Errors always reconnect, passing false so shutdown stays false during the
                    // reconnect.
                    this.ResetAudioSyncDelay(false); };
            } catch (Exception err) {
                // If wiring the handlers throws, Connect is retried after a backoff delay.
                await Task.Delay(ExponentialBackoff.GetExponentialWaitTime());
                this.Connect();
          }
        }

        /// <summary>
        /// Each pass waits 20 s, pings the server, then notifies subscribers. Errors are reported
        /// and the loop keeps going unless shutdown is set or a newer loop has started.
        /// </summary>
        private async Task Heartbeat(int generation)  {
            try {
                await Task.Delay(20000);
                // Checked after the delay, because a reconnect during the wait starts a newer
                // loop.
                if (generation != this.heartbeatGeneration) {
                    return;
                }
                this.HeartbeatPhoenix();
                foreach (KeyValuePair<string, WebsocketChannelSubscribing> subscriber in channelSubscribers) {
                    subscriber.Value.OnHeartbeat();
                }

                if (!this.shutdown) {
                    // Not awaited: the next pass yields at its delay, so the loop runs as a chain
                    // of tasks instead of growing the stack.
                    this.Heartbeat(generation);
                }
            } catch (Exception e) {
                AmplitudeEventProperties.NetworkDisconnected(e.Message);
                // After an error the loop goes on only while its connection is current and not
                // shut down.
                if (!this.shutdown && generation == this.heartbeatGeneration) {
                    this.Heartbeat(generation);
                }
            }
        }

        private void HeartbeatPhoenix() {
            // Does nothing while disconnected; each heartbeat gets a fresh ref code.
            if (this.sharp != null) {
                string refCode = WebSocketInterfaceShared.GenerateRefCode();
                this.sharp.Send(WebSocketInterfaceShared.GetHeartbeatPhoenixObj(refCode).ToString());
            }
        }
    }
}
