/*
 * Receives discovery callbacks from the Welsadex SDK and republishes each new match over PubSub.
 * OnSessionStarted creates the set of seen ref_t values, OnMatch checks and fills it, and
 * OnSessionEnded clears it and drops it. As a result, repeated ref_t values are filtered only
 * within a single session. The other callbacks only log.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Com.Welsadex.Sdk;
using Com.Welsadex.Sdk.Parser;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid
{
    /// <summary>
    /// Turns Welsadex matches into "audio_sync" messages and drops repeats within one session.
    /// </summary>
    public class WelsadexCallback : Com.Welsadex.Sdk.DiscoveryCallback
    {
        /// <summary>
        /// Null outside a session; OnMatch then throws on it, and its catch block logs the error,
        /// so nothing is published.
        /// </summary>
        HashSet<string> olderMatchesFilter;

        public override void OnSessionEnded(SessionType p0)
        {
            Console.WriteLine("OnSessionEnded: " + p0);
            if (olderMatchesFilter != null)
            {
                olderMatchesFilter.Clear();
            }
            olderMatchesFilter = null;
        }

        public override void OnReady()
        {
            Console.WriteLine("OnReady");
        }

        public override void OnSessionStarted(SessionType p0)
        {
            Console.WriteLine("OnSessionStarted: " + p0);
            olderMatchesFilter = new HashSet<string>();
        }

        /// <summary>
        /// Parses the match's raw JSON, uses ref_t as the duplicate key, and publishes an object
        /// with offset, ref_t, channel, channel_id, type, brand, program and program_id. Any
        /// exception from parsing or lookups is caught and logged.
        /// </summary>
        public override void OnMatch(SessionType sessionType, MatchProvider matchResult)
        {
            Console.WriteLine("MATCHED");
            Console.WriteLine("OnMatch: " + matchResult.RawJson);

            try
            {
                JObject match = JObject.Parse(matchResult.RawJson);
                // SelectToken returns null when ref_t is absent, so ToString throws and the match
                // is dropped in the catch block; every published match therefore carries ref_t.
                String t = match.SelectToken("ref_t").ToString();
                // Example: two matches with ref_t "A" in one session are published once; after a
                // new session starts, "A" is accepted again.
                if(olderMatchesFilter.Contains(t))
                {
                    Console.WriteLine("Welsadex: matched delay data, DO NOT USE, already arrived from an earlier source");
                    Console.WriteLine(t);
                    return;
                }
                olderMatchesFilter.Add(t);
                JObject data = new JObject();

                long welsadexOffset = 0;

                if (matchResult != null &&
                    matchResult.TvLiveMatch != null)
                {
                    // The offset comes from the live TV match and stays 0 when the match has no
                    // TvLiveMatch.
                    welsadexOffset = matchResult.TvLiveMatch.Offset;
                }
                   
                // Each following field copies its JSON token unless IsNullOrEmpty reports it
                // empty, in which case a default is used: 0 for ref_t and an empty string for the
                // rest. The source key id is published as channel_id.
                data.Add("offset", welsadexOffset);

                if (!match.SelectToken("ref_t").IsNullOrEmpty())
                {
                    data.Add("ref_t", match.SelectToken("ref_t"));
                }
                else
                {
                    data.Add("ref_t", 0);
                }

                if (!match.SelectToken("channel").IsNullOrEmpty())
                {
                    data.Add("channel", match.SelectToken("channel"));
                }
                else
                {
                    data.Add("channel", "");
                }

                if (!match.SelectToken("id").IsNullOrEmpty())
                {
                    data.Add("channel_id", match.SelectToken("id"));
                }
                else
                {
                    data.Add("channel_id", "");
                }

                if (!match.SelectToken("type").IsNullOrEmpty())
                {
                    data.Add("type", match.SelectToken("type"));
                }
                else
                {
                    data.Add("type", "");
                }

                if (!match.SelectToken("brand").IsNullOrEmpty())
                {
                    data.Add("brand", match.SelectToken("brand"));
                }
                else
                {
                    data.Add("brand", "");
                }
                if (!match.SelectToken("program").IsNullOrEmpty())
                {
                    data.Add("program", match.SelectToken("program"));
                }
                else
                {
                    data.Add("program", "");
                }
                if (!match.SelectToken("program_id").IsNullOrEmpty())
                {
                    data.Add("program_id", match.SelectToken("program_id"));
                }
                else
                {
                    data.Add("program_id", "");
                }

                // Subscribers to audio_sync receive the assembled object as their payload.
                PubSubLib.PubSub.Publish("audio_sync", data);
            }
            catch (Exception e)
            {
                Console.WriteLine("CustomDiscoveryReceiver: " + e.Message);
            }
        }

        public override void OnFailure(SessionType p0, FailureType p1)
        {
            Console.WriteLine("OnFailure: " + p0 + " - " + p1);
        }
    }
}
