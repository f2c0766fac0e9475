/*
 * Holds the current game's athletes twice: as the list passed to SetAthletesList, and as an object
 * keyed by each athlete's id. It answers questions about the athlete assigned to the current
 * period. The period comes from the shared gametable data and the lineup of ids from the shared
 * entries data. GetAthleteForPeriod maps one to the other, and the name, on-court and stats
 * helpers all go through it. WebsocketUpdate swaps an updated athlete into both collections. It
 * publishes athletesGameDataUpdate only when that athlete is the one for the current period.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using PubSubLib;

namespace Turbo
{
    public class AthletesGameData : WebsocketUpdateReceiving
    {

        /// <summary>
        /// Index of athletes keyed by id string, rebuilt by SetAthletesList; id lookups read it
        /// instead of scanning the list.
        /// </summary>
        internal JObject athletesObject;
        JArray athletesList;

        public AthletesGameData()
        {
            this.athletesList = new JArray();
            this.athletesObject = new JObject();
        }

		public JArray GetAthletesList()
		{
			return this.athletesList;
		}

        public JArray GetSortedAthletesList()
        {
            // Orders by all-time turbo average fantasy points, highest first. An athlete whose
            // value is missing or empty gets float.MinValue and so sorts after every athlete that
            // has one.
            return new JArray(athletesList.OrderByDescending(obj => !JsonExtensions.IsNullOrEmpty(obj.SelectToken("all_time_stats.turbo_average_fantasy_points_per_game")) ? (float)obj.SelectToken("all_time_stats.turbo_average_fantasy_points_per_game") : float.MinValue));
        }

        public String GetOnCourt()
        {
            int period = ApplicationState.TurboState.gametableGameData.currentPeriod;

            // Before the first period, and when no athlete fills the period's lineup slot, the
            // label is empty rather than a bench or court status.
            if (period == 0)
            {
                return "";
            }

            JObject athlete = this.GetAthleteForPeriod(period);

            if (athlete == null)
            {
                return "";
            }

            // Only an in_play value of false gives ON BENCH; any other athlete found is reported
            // ON COURT.
            if (athlete != null && !(bool)athlete.GetValue("in_play"))
            {
                return "ON BENCH";
            }
            else
            {
                return "ON COURT";
            }
        }

        public bool IsOnCourt(JObject athlete)
        {
            if (athlete == null)
            {
                return false;
            }

            return (bool)athlete.GetValue("in_play");
        }

        public JObject GetAthleteById(String athleteId)
        {
            // The id string is used as a JSON path into the index, so it selects the top-level key
            // written by SetAthletesList.
            return (JObject)this.athletesObject.SelectToken(athleteId);
        }

        public String GetAthleteFullName(JObject athlete)
        {
            return String.Format("{0} {1}", athlete.SelectToken("first_name").ToString(), athlete.SelectToken("last_name").ToString());
        }

        public JObject GetAthleteForPeriod(int period)
        {
            // Clamps the period to 1..4, so period 0 uses the first slot and later periods reuse
            // the fourth. For example, period 6 becomes 4 and reads lineup index 3.
            period = period == 0 ? 1 : period;
            period = period > 4 ? 4 : period;

            int athleteIndex = period - 1;

            JArray lineup = this.GetLineup();

            // A lineup shorter than the slot, a null slot, or an id absent from the index all give
            // null.
            if (lineup.Count <= athleteIndex)
            {
                return null;
            }

            JToken athleteId = lineup[athleteIndex];

            if (athleteId.Type == JTokenType.Null)
            {
                return null;
            }

            JToken athlete = this.athletesObject.SelectToken(athleteId.ToString());
        
            if (athlete == null || athlete.Type == JTokenType.Null)
            {
                return null;
            }

            return (JObject)athlete;
        }

        public String GetCurrentAthleteNameAndNumber()
        {
            JObject athlete = GetAthleteForPeriod(ApplicationState.TurboState.gametableGameData.currentPeriod);
            if (athlete != null)
            {
                return String.Format("#{0} {1}", athlete.SelectToken("jersey_number").ToString(), athlete.SelectToken("last_name").ToString());
            }
            else
            {
                return "NO PLAYER SELECTED";
            }
        }

        public String GetCurrentAthleteLastName()
        {
            JObject athlete = GetAthleteForPeriod(ApplicationState.TurboState.gametableGameData.currentPeriod);
            if (athlete != null)
            {
                return athlete.SelectToken("last_name").ToString();
            }
            else
            {
                return "NO PLAYER SELECTED";
            }
        }

        public JObject GetPlayerOnCourtStats()
        {
            JObject athlete = GetAthleteForPeriod(ApplicationState.TurboState.gametableGameData.currentPeriod);

            if (athlete == null)
            {
                return null;
            }

            JObject stats = new JObject();
            stats.Add("point", 0);
            stats.Add("assist", 0);
            stats.Add("steal", 0);
            stats.Add("block", 0);
            stats.Add("turnover", 0);
            stats.Add("rebound", 0);

            // Totals the six stats over every turbo_scoring entry. A point adds that element's
            // points value, and any other stat adds one per element. Point elements worth 2 and 3
            // plus one rebound give point 5 and rebound 1; keys outside the six are ignored.
            foreach (JObject scoring_obj in athlete["turbo_scoring"])
            {
                foreach (KeyValuePair<String,JToken> stat in stats)
                {

                    String statKey = stat.Key;
                    JToken statObjs = null;

                    if (scoring_obj.TryGetValue(statKey, out statObjs))
                    {

                        foreach (JToken statObj in statObjs)
                        {

                            int statCount = (int)stats[statKey];

                            if (statKey == "point")
                            {
                                statCount = statCount + (int)statObj["points"];
                            }
                            else
                            {
                                statCount = statCount + 1;
                            }
                            stats[statKey] = statCount;
                        }
                    }
                }

            }
            return stats;
        }

        public JArray SetAthletesList(JArray athletesLst)
        {
            this.athletesList = athletesLst;
            // The id index is cleared and rebuilt from the new list; null entries are skipped, and
            // a repeated id makes JObject.Add throw.
            this.athletesObject.RemoveAll();
            foreach (JObject athlete in athletesLst)
            {
				if (athlete != null)
				{
					this.athletesObject.Add(athlete.GetValue("id").ToString(), athlete);
				}
            }
            return this.athletesList;
        }

        public void WebsocketUpdate(JToken body, String path) 
        {
            // Only an object body with a non-empty id is applied; any other body is dropped.
            if(!body.IsNullOrEmpty() && body.GetType().Equals(typeof(JObject)))
            {
                JObject athlete = (JObject)body;

                if(!athlete.SelectToken("id").IsNullOrEmpty())
                {
                    int athleteId = (int)athlete.SelectToken("id");

                    //Find the athlete
                    JObject oldAthlete = (JObject)this.athletesObject.GetValue(athleteId.ToString());
                    // The new object replaces the old one in both the index and the list, so
                    // lookups by id and the list both return the update.
                    if(oldAthlete != null)
                        oldAthlete.Replace(athlete);
                    JObject listAthlete = this.athletesList.OfType<JObject>().FirstOrDefault(a => a.GetValue("id") != null && a.GetValue("id").ToString() == athleteId.ToString());
                    if(listAthlete != null)
                        listAthlete.Replace(athlete);

                    //Publish change in current player only
                    JObject curAthlete = this.GetAthleteForPeriod(ApplicationState.TurboState.gametableGameData.currentPeriod);

                    // Subscribers hear only about the current period's athlete; updates to other
                    // athletes change data without a publish.
                    if(curAthlete != null && ! curAthlete.SelectToken("id").IsNullOrEmpty() && 
                       (int)curAthlete.SelectToken("id") == athleteId )
                    {
                        PubSub.Publish ("athletesGameDataUpdate", null);
                    }
                }
            }
        }

        private JArray GetLineup()
        {
			try {
				// An empty lineup, or any exception while reading it, becomes four null slots, one
				// per period, so GetAthleteForPeriod returns null instead of failing.
				JArray lineup = ApplicationState.TurboState.entriesGameData.GetAthleteIds ();
				if (lineup.Count <= 0) {
					lineup.Add (null);
					lineup.Add (null);
					lineup.Add (null);
					lineup.Add (null);
				}
				return lineup;
			} catch (Exception ex) {
				JArray lst = new JArray ();
				lst.Add (null);
				lst.Add (null);
				lst.Add (null);
				lst.Add (null);
				return lst;
			}
        }
    }
}
