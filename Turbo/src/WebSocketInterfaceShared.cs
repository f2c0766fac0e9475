/*
 * Builds JSON text frames for a Phoenix channel connection and passes incoming messages to the
 * listeners. Each frame has topic, event, ref and payload fields. Joins and leaves target
 * entries:<entry id>, game_tables:<table id> or users:<user id>, with the ids read from
 * ApplicationState.TurboState's entry object or from UserShared. Heartbeats target the phoenix
 * topic, or the same channel topics with a ping event. Each ref is a per-channel prefix plus a
 * random hex number, and HijackHeartbeat records the refs of successful replies in heartbeatDict.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Collections.Concurrent;

namespace Turbo
{		
	public class WebSocketInterfaceShared
    {
        List<WebsocketListener> listeners;

        public WebSocketInterfaceShared(List<WebsocketListener> listeners) {
            this.listeners = listeners;
        }

        public void ReceivedMessage(JObject obj) {
            // Calls the listeners in list order on the caller's thread, and an exception from one
            // stops the rest.
            foreach (WebsocketListener listener in listeners) {
                listener.ReceivedMessage(obj);
            }
        }

		/// <summary>
		/// Only refCode varies here; the payload is always an empty object.
		/// </summary>
		public static JObject GetHeartbeatPhoenixObj(string refCode) {
            var obj = new JObject();
            obj.Add("topic", "phoenix");
            obj.Add("event", "heartbeat");
            obj.Add("ref", refCode);
            obj.Add("payload", new JObject());

            return obj;
        }

        public static JObject GetHeartbeatGameEntryChannelObj(long userEntryId, string refCode) {
            var obj = new JObject();
            obj.Add("topic", "entries:" + userEntryId);
            obj.Add("event", "ping");
            obj.Add("ref", refCode);
            obj.Add("payload", new JObject());

            return obj;
        }

        public static JObject GetHeartbeatGameTableChannelObj(string gameTable, string refCode) {
            var obj = new JObject();
            obj.Add("topic", "game_tables:" + gameTable);
            obj.Add("event", "ping");
            obj.Add("ref", refCode);
            obj.Add("payload", new JObject());

            return obj;
        }

        public static JObject GetHeartbeatUsersChannelObj(string userId, string refCode) {
            var obj = new JObject();
            obj.Add("topic", "users:" + userId);
            obj.Add("event", "ping");
            obj.Add("ref", refCode);
            obj.Add("payload", new JObject());

            return obj;
        }

        public static string GetGameEntryObj(string token) {
            var wsCall = GameEntryObj("phx_join");
            // A join frame carries the access token in its payload, and the matching leave frame
            // sends an empty payload on the same topic.
            wsCall.Add("payload", new JObject {
                {
                    "access_token", token
                }
            });

            return Encode(wsCall);
        }

        public static string LeaveGameEntryObj(string a) {
            var wsCall = GameEntryObj("phx_leave");
            wsCall.Add("payload", new JObject());

            return Encode(wsCall);
        }

        private static JObject GameEntryObj(string eventName) {
            // The entry object must already hold an id field, which becomes the channel suffix.
            string entryId = ApplicationState.TurboState.entriesGameData.GetEntryObject().GetValue("id").ToString();

            var wsCall = new JObject();
            wsCall.Add("event", eventName);
            wsCall.Add("ref", "game_entry_" + GenerateRefCode());
            wsCall.Add("topic", "entries:" + entryId);

            return wsCall;
        }

        public static string GetGameTableObj(string token) {
            var wsCall = GameTableObj("phx_join");
            wsCall.Add("payload", new JObject {
                {
                    "access_token", token
                }
            });

            return Encode(wsCall);
        }

        public static string LeaveGameTableObj(string a) {
            var wsCall = GameTableObj("phx_leave");
            wsCall.Add("payload", new JObject());

            return Encode(wsCall);
        }

        private static JObject GameTableObj(string eventName) {
            // Uses the entry's game_table_id, the same field that GameplayShared uses for its REST
            // calls, so both paths address the same table.
            string gameTableId = ApplicationState.TurboState.entriesGameData.GetEntryObject().GetValue("game_table_id").ToString();

            var wsCall = new JObject();
            wsCall.Add("event", eventName);
            wsCall.Add("ref", "game_table_" + GenerateRefCode());
            wsCall.Add("topic", "game_tables:" + gameTableId);

            return wsCall;
        }

        public static string GetUsersObj() {
            var wsCall = UsersObj("phx_join");
            // The users channel join sends the vendor id instead of an access token.
            wsCall.Add("payload", new JObject {
                {
                    "vendor_id", UserShared.GetMyVendorId()
                }
            });

            return Encode(wsCall);
        }

        public static string LeaveUsersObj() {
            var wsCall = UsersObj("phx_leave");
            wsCall.Add("payload", new JObject());

            return Encode(wsCall);
        }

        private static JObject UsersObj(string eventName) {
            TurboState state = ApplicationState.TurboState;
            
            string userId = UserShared.GetMyUserId();

            var wsCall = new JObject();
            wsCall.Add("event", eventName);
            wsCall.Add("ref", "users" + "_" + GenerateRefCode());
            wsCall.Add("topic", "users:" + userId);

            return wsCall;
        }

        public static void HijackHeartbeat(JObject o) {
            // Casting a missing token gives null, and string.Equals then returns false. So only
            // frames with event phx_reply and payload.status ok are recorded.
            var heartStatus = (string)(o.SelectToken("payload.status"));
            var evtStatus = (string)(o.SelectToken("event"));
            if (string.Equals(heartStatus, "ok") && string.Equals(evtStatus, "phx_reply")) {
                var reference = (string)(o.SelectToken("ref"));
                // The ref is stored as both key and value. TryAdd leaves an existing entry
                // unchanged, so repeated replies with the same ref are stored once.
                heartbeatDict.TryAdd(reference, reference);
            }
        }

        public static ConcurrentDictionary<string, string> heartbeatDict = new ConcurrentDictionary<string, string>();

        private static readonly Random random = new Random();

        public static string GenerateRefCode()
        {
            // Random.Next returns a non-negative int, which is formatted as uppercase hex. For
            // example, 255 becomes "FF", giving a ref such as "game_table_FF".
            return random.Next().ToString("X");
        }

        private static string Encode(JObject wsCall)
        {
            // JObject.ToString produces indented JSON, and the UTF-8 round trip returns that same
            // text.
            var bytes = System.Text.Encoding.UTF8.GetBytes(wsCall.ToString());
            return System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }
    }
}
