/*
 * Turns a modal description holding string-key names and event names into display content. The
 * title, message and two button labels are localized by parsing each key as a StringKey and
 * passing it to the supplied localizer. The two button event names are copied unchanged.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Turbo {
    public static class ModalContent {
        /// <summary>
        /// A key that is absent or is not a StringKey name leaves its field out of the result. The
        /// button1Event and button2Event fields are always added, even when the source lacks them.
        /// </summary>
        public static JObject Localize(JObject json, Func<StringKey, string> localizer) {
            var titleKeyString = (string)json.SelectToken("title_key");
            var messageKeyString = (string)json.SelectToken("message_key");
            var button1KeyString = (string)json.SelectToken("button_1_key");
            var button2KeyString = (string)json.SelectToken("button_2_key");

            var result = new JObject();
            result.Add("button1Event", (string)json.SelectToken("event_1"));
            result.Add("button2Event", (string)json.SelectToken("event_2"));

            StringKey stringKey;
            if(titleKeyString != null && Enum.TryParse(titleKeyString, out stringKey)) {
                result.Add("title", localizer(stringKey));
            }
            if(messageKeyString != null && Enum.TryParse(messageKeyString, out stringKey)) {
                result.Add("message", localizer(stringKey));
            }
            if(button1KeyString != null && Enum.TryParse(button1KeyString, out stringKey)) {
                result.Add("button1Title", localizer(stringKey));
            }
            if(button2KeyString != null && Enum.TryParse(button2KeyString, out stringKey)) {
                result.Add("button2Title", localizer(stringKey));
            }

            return result;
        }
    }
}
