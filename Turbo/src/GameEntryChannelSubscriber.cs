/*
 * Manages the websocket subscription to the current game entry's channel. It joins when the socket
 * opens or when it is added to an open socket, leaves on unsubscribe, and sends heartbeats keyed
 * by the game entry id. Joining and leaving go through one guarded Send that builds the payload
 * from the access token.
 */
using System;
using PubSubLib;

namespace Turbo{
    public class GameEntryChannelSubscriber : WebsocketChannelSubscribing {
        Sending sender;

        public GameEntryChannelSubscriber (Sending sender) {
            this.sender = sender;
        }

        public string GetIdentifier() {
            return "GameEntryChannelSubscriber";
        }

        /// <summary>
        /// The heartbeat is sent without the entry and token checks that Send applies.
        /// </summary>
        public void OnHeartbeat() {
            var key = ApplicationState.TurboState.entriesGameData.GetGameEntryId();
            var refCode = WebSocketInterfaceShared.GenerateRefCode();

            this.sender.Send(WebSocketInterfaceShared.GetHeartbeatGameEntryChannelObj(key, refCode).ToString());
        }

        public void OnSocketOpened() {
            this.Send(WebSocketInterfaceShared.GetGameEntryObj, "connect channel");
        }

        public void OnAddedToOpenSocket() {
            this.OnSocketOpened();
        }

        public void Unsubscribe() {
            this.Send(WebSocketInterfaceShared.LeaveGameEntryObj, "leaving channel");
        }

        /// <summary>
        /// The description argument is not used. Sending is skipped when the entry data holds no
        /// entries. Any exception, including one from the sender, is reported as a network
        /// disconnect and not rethrown.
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
