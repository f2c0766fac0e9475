/*
 * Reads display fields from leaderboard rows and republishes leaderboard pushes that arrive over
 * the websocket. The field getters go through GetValue, which substitutes a default when a token
 * is missing or empty. Athlete fields are looked up in athletesGameData by the row's
 * drafted_athlete_id. A row belongs to the user when its integer id equals the entry's game entry
 * id, and WebsocketUpdate routes array bodies to one of five PubSub topics by path and current
 * period.
 */
using System;
using Newtonsoft.Json.Linq;
using PubSubLib;

namespace Turbo
{
    public class LeaderboardGameData : WebsocketUpdateReceiving
	{
        public LeaderboardGameData()
		{
		}

		public string GetRank(JObject item) {
            return GetValue(item, "rank", "1").ToString();
        }

		public string GetName(JObject item) {
            return GetValue(item, "name.display", "").ToString();
        }

		public string GetAthleteId(JObject item) {
            return GetValue(item, "drafted_athlete_id", "").ToString();
        }

		public string GetAthleteName(JObject item) {
            // Uses the athlete id as a path into athletesObject. No match, or a match without
            // last_name, returns the placeholder text.
            JToken athlete = ApplicationState.TurboState.athletesGameData.athletesObject.SelectToken(GetAthleteId(item).ToString());
            if (athlete != null && !JsonExtensions.IsNullOrEmpty(athlete.SelectToken("last_name"))) {
                return GetValue((JObject)athlete, "last_name", "").ToString();
            }

            return "NO PLAYER SELECTED";
        }

		public string GetAthleteNumber(JObject item) {
            JToken athlete = ApplicationState.TurboState.athletesGameData.athletesObject.SelectToken(GetAthleteId(item).ToString());
            // Returns an empty string when there is no jersey_number.
            if (athlete != null && !JsonExtensions.IsNullOrEmpty(athlete.SelectToken("jersey_number"))) {
                return GetValue((JObject)athlete, "jersey_number", "0").ToString();
            }
            return "";
        }

        public String GetPoints(JObject item, int period) {
            try {
                // A missing or empty score gives an empty string; only an exception gives "0".
                return GetValue(item, "score", "").ToString();
            } catch (Exception e) {
                return "0";
            }
        }

        public String GetMyRank(JArray items) {
            int myGameEntryId = ApplicationState.TurboState.entriesGameData.GetGameEntryId();
            // Returns the rank of the first row that matches the user's entry and also records it
            // for analytics. With no match the result is "1". A row id that is not an integer
            // makes int.Parse throw.
            foreach(JObject obj in items) {
                if (myGameEntryId == int.Parse(GetValue(obj, "id", -1).ToString())) {
                    String myRank = GetRank(obj);
                    AmplitudeEventProperties.SetRank(myRank);
                    return myRank;
                }
            }

            return "1";
        }

        public Boolean IsItemMe(JObject item) {
            // A missing id falls back to -1 before it is parsed.
            return ApplicationState.TurboState.entriesGameData.GetGameEntryId() == int.Parse(GetValue(item, "id", -1).ToString());
        }

		// Helper methods

		private object GetValue(JObject obj, string token, object defaultd) {
            // JsonExtensions.IsNullOrEmpty decides the fallback, so tokens that are present but
            // empty also take the default. Dotted tokens such as name.display are read as JSON
            // paths.
            if (!JsonExtensions.IsNullOrEmpty(obj.SelectToken(token))) {
                return obj.SelectToken(token);
            } else return defaultd;
        }


		//Method for Messages coming in from ws channel
        public void WebsocketUpdate(JToken body, string path) {
            // Handles only JArray bodies. Other bodies, and paths that match none of the five
            // patterns, are dropped. Each pattern includes the current period, so at period 2 a
            // top update's path must contain "top?period=2". The array is published under a
            // leaderboard key.
            if (body.GetType().Equals(typeof(JArray)))
            {
                JToken leaderboard = body;
                if (path.Contains("me_private?period="+ApplicationState.TurboState.gametableGameData.GetCurrentPeriod()))
                {
                    var response = new JObject();
                    response.Add("leaderboard", leaderboard);
                    PubSub.Publish("updateMyPrivateLeaderboard", response);
                }
                else if (path.Contains("top_private?period="+ApplicationState.TurboState.gametableGameData.GetCurrentPeriod()))
                {
                    var response = new JObject();
                    response.Add("leaderboard", leaderboard);
                    PubSub.Publish("updateTopPrivateLeaderboard", response);
                }
                else if (path.Contains("me?period="+ApplicationState.TurboState.gametableGameData.GetCurrentPeriod()))
                {
                    var response = new JObject();
                    response.Add("leaderboard", leaderboard);
                    PubSub.Publish("updateMyLeaderboard", response);
                }

                else if (path.Contains("top?period="+ApplicationState.TurboState.gametableGameData.GetCurrentPeriod()))
                {
                    var response = new JObject();
                    response.Add("leaderboard", leaderboard);
                    PubSub.Publish("updateTopLeaderboard", response);
                }
                else if (path.Contains("following?period="+ApplicationState.TurboState.gametableGameData.GetCurrentPeriod()))
                {
                    var response = new JObject();
                    response.Add("leaderboard", leaderboard);
                    PubSub.Publish("updateFollowingLeaderboard", response);
                }

            }

        }
    }

}
