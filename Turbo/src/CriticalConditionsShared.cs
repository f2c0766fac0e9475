/*
 * Polls the server for a critical condition for this device's platform and turns it into
 * critical_condition notifications, either a condition to show or a request to remove a blocking
 * modal. The constructor starts the loop, which first runs three seconds later and then every two
 * minutes. The isBlockingProceeding field carries state between polls. Once a blocking condition
 * has been shown, later conditions are dropped until one arrives that clears it. A failed request
 * or a missing platform entry changes nothing.
 */
using System;

using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json.Linq;

using PubSubLib;

namespace Turbo {
    public class CriticalConditionsShared {
        internal bool isBlockingProceeding;
        public CriticalConditionsShared() {
            this.PollCriticalConditions();
        }

        public void PollCriticalConditions() {
            // The token source stays local to this method, so nothing else can reach it to stop
            // the loop.
            var cts = new CancellationTokenSource();
            Action<Task> repeatAction = null;

            // Each run starts a poll and then schedules itself again after 120000 ms. Poll is
            // async void, so the delay starts without waiting for the request.
            repeatAction = ignored1 => {
                Poll();
                Task.Delay(120000, cts.Token).ContinueWith((ignored2) => repeatAction(ignored2));
            };

            Task.Delay(3000, cts.Token).ContinueWith(ignored => repeatAction(ignored));
        }

        internal async void Poll() {
            var criticalCondition = await GetCriticalCondition(ApplicationState.TurboState.deviceOs);
            if(criticalCondition != null && !criticalCondition.IsNullOrEmpty()) {
                // Because && binds tighter than ||, this clears the modal when a blocking state is
                // lifted by blocks_proceeding false, or whenever the condition has no message,
                // whatever the current state.
                if(this.isBlockingProceeding && !criticalCondition.SelectToken("blocks_proceeding").IsNullOrEmpty() && (bool)criticalCondition.SelectToken("blocks_proceeding") == false || criticalCondition.SelectToken("message").IsNullOrEmpty()) {
                    this.isBlockingProceeding = false;
                    var obj = new JObject();
                    obj.Add("remove_blocking_modal", true); 
                    PubSub.Publish("critical_condition", obj);
                } else if(!criticalCondition.SelectToken("message").IsNullOrEmpty()) {
                    // A non-blocking condition with a message is published on every poll. A
                    // blocking one is published once and sets the flag. While the flag is set,
                    // later messages hit the return below.
                    if(!this.isBlockingProceeding && !criticalCondition.SelectToken("blocks_proceeding").IsNullOrEmpty() && (bool)criticalCondition.SelectToken("blocks_proceeding") == true && !criticalCondition.SelectToken("message").IsNullOrEmpty()) {
                        this.isBlockingProceeding = true;
                    } else if(this.isBlockingProceeding) {
                        return;
                    }
                    var obj = new JObject();
                    obj.Add("critical_condition", criticalCondition); 
                    PubSub.Publish("critical_condition", obj);
                }
            }
        }

        /// <summary>
        /// Returns the object under the platform key of a status-200 response body, or null when
        /// the response, status, body or platform entry is missing.
        /// </summary>
        static async Task<JObject> GetCriticalCondition(string platform) {
            var response = await RestInterface.GetCriticalConditions();
            if(response != null && !response.SelectToken("statusCode").IsNullOrEmpty() && (int)response.SelectToken("statusCode") == 200) {
                var body = (JObject)response.GetValue("body");
                if(body != null && !body.SelectToken(platform).IsNullOrEmpty()) {
                    return (JObject)body.SelectToken(platform);
                }
            }
            return null;
        }
    }
}
