/*
 * Manages the websocket subscription to the current user's channel. It joins when the socket opens
 * or when it is added to an open socket, leaves on unsubscribe, and sends heartbeats keyed by the
 * user id.
 */
using System;
using PubSubLib;

namespace Turbo{
    public class UserChannelSubscriber : WebsocketChannelSubscribing {
        Sending sender;

        public UserChannelSubscriber (Sending sender) {
            this.sender = sender;
        }

        public string GetIdentifier() {
            return "UserChannelSubscriber";
        }


        /// <summary>
        /// Heartbeats skip the user and vendor id checks that guard joining and leaving.
        /// </summary>
        public void OnHeartbeat() {
            var key = UserShared.GetMyUserId();
            var refCode = WebSocketInterfaceShared.GenerateRefCode();

            this.sender.Send(WebSocketInterfaceShared.GetHeartbeatUsersChannelObj(key, refCode).ToString());
        }

        public void OnSocketOpened() {
            this.Send(WebSocketInterfaceShared.GetUsersObj, "connect channel");
        }

        public void OnAddedToOpenSocket() {
            this.OnSocketOpened();
        }

        public void Unsubscribe() {
            this.Send(WebSocketInterfaceShared.LeaveUsersObj, "leave channel");
        }

        /// <summary>
        /// Unlike the game entry and game table subscribers, this payload builder takes no access
        /// token. Sending needs both a user id and a vendor id. The description argument is unused,
        /// and exceptions are reported as a network disconnect.
        /// </summary>
        void Send(Func<string> makeObject, string description){
            try {
                if(UserShared.GetMyUserId() == null) {
                    return;
                }

                if(UserShared.GetMyVendorId() == null) {
                    return;
                }
                this.sender.Send(makeObject.Invoke());
            } catch(Exception e) {
                AmplitudeEventProperties.NetworkDisconnected(e.Message);
            }
        }
    }
}
