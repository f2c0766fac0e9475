/*
 * Sets up two one-shot tweak tool prompts and forwards level-up XP awards from the websocket
 * messages feed. On showTweakToolOffer it publishes a show_modal description offering the tool,
 * whose buttons raise showTweakTool or showTweakToolHowTo. On showTweakToolHowTo it publishes a
 * single-button explanation. ModalContent.Localize can turn these descriptions into display text.
 */
using Turbo;

using PubSubLib;
using Newtonsoft.Json.Linq;

namespace Turbo {
    public class UserGameData : WebsocketMessageUpdateReceiving, WebsocketUpdateReceiving {
        public UserGameData() {
            // Each handler unsubscribes by its own key after its first run. The lambdas capture
            // these variables, so they read the keys that Subscribe returned.
            var key1 = "";
            var key2 = "";
            key2 = PubSub.Subscribe("showTweakToolOffer", new System.Action<JObject>(obj => {
                var message = new JObject();
                message.Add("title_key", "tweak_tool_offer_title");
                message.Add("message_key", "tweak_tool_offer_message");
                message.Add("button_1_key", "button_yes");
                message.Add("button_2_key", "button_dont_adjust");
                message.Add("event_1", "showTweakTool");
                message.Add("event_2", "showTweakToolHowTo");
                PubSub.Publish("show_modal", message);
                PubSub.Unsubscribe(key2);
            }));
            key1 = PubSub.Subscribe("showTweakToolHowTo", new System.Action<JObject>(obj => {
                var message = new JObject();
                message.Add("title_key", "tweak_tool_offer_title");
                message.Add("message_key", "tweak_tool_how_to_access");
                message.Add("button_1_key", "button_got_it");
                PubSub.Publish("show_modal", message);
                PubSub.Unsubscribe(key1);
            }));   
        }
        /// <summary>
        /// Path-based updates are ignored.
        /// </summary>
        public void WebsocketUpdate(JToken body, string path) {
            
        }

        /// <summary>
        /// Publishes the data object on updateNewLevel only for xp_award messages that carry
        /// data.level_up, the shape LevelUpShared reads.
        /// </summary>
        public void WebsocketMessagesUpdate(JToken body) {
            if(string.Equals((string)body.SelectToken("type"), "xp_award") && !body.SelectToken("data.level_up").IsNullOrEmpty()) {
                PubSub.Publish("updateNewLevel", (JObject)body.SelectToken("data"));
            }
        }
    }
}
