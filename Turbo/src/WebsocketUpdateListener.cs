/*
 * Fans out websocket update events. For each message whose event is "update" in any letter case,
 * every entry of payload.updates is passed to each listener in list order, along with the
 * payload's rewrite flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using PubSubLib;

namespace Turbo {
    public class WebsocketUpdateListener : WebsocketListener {
        List<WebsocketUpdateListening> listeners;

        public WebsocketUpdateListener(List<WebsocketUpdateListening> listeners) {
            this.listeners = listeners;
        }

        public void ReceivedMessage(JObject obj) {
            // Empty messages and other event types are ignored. An update event is read as
            // carrying both payload.updates and payload.rewrite.
            if(((JContainer)obj).Count > 0) {
                var eventType = obj.SelectToken("event");
                if(eventType != null && ((JToken)eventType).ToString().ToLower() == "update") {
                    var updates = (JArray)obj.SelectToken("payload.updates");
                    var rewrite = (bool)obj.SelectToken("payload.rewrite");
                    foreach(var u in updates) {
                        var update = (JObject)u;
                        foreach(var listener in listeners) {
                            listener.PutMessage(update, rewrite);
                        }
                    }
                }
            }
        }
    }
}
