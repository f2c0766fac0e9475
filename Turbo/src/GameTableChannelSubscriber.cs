/*
 * Manages the websocket subscription to the game table channel. It joins when the socket opens or
 * when it is added to an open socket, leaves on unsubscribe, and sends heartbeats keyed by the
 * game id from the game table data.
 */
using System;
using PubSubLib;

namespace Turbo {
    public class GameTableChannelSubscriber : WebsocketChannelSubscribing {
        Sending sender;

        public GameTableChannelSubscriber (Sending sender) {
            this.sender = sender;
        }

        public string GetIdentifier() {
            return "GameTableChannelSubscriber";
        }
        /// <summary>
        /// Heartbeats bypass the guard in Send and go out even when no entry or token is present.
        /// </summary>
        public void OnHeartbeat() {
            var key = ApplicationState.TurboState.gametableGameData.GetGameId();
            var refCode = WebSocketInterfaceShared.GenerateRefCode();

            this.sender.Send(WebSocketInterfaceShared.GetHeartbeatGameTableChannelObj(key, refCode).ToString());
        }

        public void OnSocketOpened() {
            this.Send(WebSocketInterfaceShared.GetGameTableObj, "connect channel");
        }

        public void OnAddedToOpenSocket() {
            this.OnSocketOpened();
        }

        public void Unsubscribe() {
            this.Send(WebSocketInterfaceShared.LeaveGameTableObj, "leave channel");
        }

        /// <summary>
        /// The guard reads entry data, so joining and leaving the table channel are skipped until
        /// at least one entry exists. The description argument is unused, and exceptions are
        /// reported as a network disconnect.
        /// </summary>
        void Send(Func<string, string> makeObject, string description){
            try {
                var state = ApplicationState.TurboState;
                var accesstoken = state.access_token;

                if((state.entriesGameData == null && accesstoken == null)
                        || state.entriesGameData.GetEntryObject().Count <= 0) {
                    return;
                }
                this.sender.Send(makeObject.Invoke(accesstoken));
            } catch(Exception e) {
                AmplitudeEventProperties.NetworkDisconnected(e.Message);
            }
        }
    }
}
