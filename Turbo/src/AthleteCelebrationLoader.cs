/*
 * Watches websocket updates for score messages that name an athlete, looks that athlete up in the
 * shared game data, and publishes the result on preloadAthleteActionImage for a subscriber to act
 * on.
 */
using System;
using Newtonsoft.Json.Linq;
using PubSubLib;

namespace Turbo {
    public class AthleteCelebrationLoader : WebsocketUpdateListening {

        public AthleteCelebrationLoader() {
            
        }

        /// <summary>
        /// The rewrite flag is ignored. A message passes only when its path contains /messages,
        /// body.type equals score and body.data.athlete_id is present.
        /// </summary>
        public void PutMessage(JObject message, bool rewrite) {
            if (((string)message.SelectToken("path")).Contains("/messages") &&
               string.Equals((string)message.SelectToken("body.type"), "score") &&
                   !message.SelectToken("body.data.athlete_id").IsNullOrEmpty()) {
                var athleteId = (string)message.SelectToken("body.data.athlete_id");
                var athlete = ApplicationState.TurboState.athletesGameData.GetAthleteById(athleteId);

                PubSub.Publish("preloadAthleteActionImage", athlete);
            }
        }
    }
}
