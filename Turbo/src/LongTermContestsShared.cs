/*
 * Loads long-term contest and prize data from the REST layer and turns it into display values.
 * Every fetch treats a response as valid only when it is non-null and its "statusCode" equals 200.
 * On failure it returns an empty JArray, or null for the single tournament. GetLongTermContests
 * attaches each matching prize to its contest. The remaining static helpers sort, group and format
 * contest JSON for display and compare contest start and end times with the system clock.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using NodaTime;
using Newtonsoft.Json.Linq;
using PubSubLib;

namespace Turbo
{
	public class LongTermContestsShared
	{
		public static async Task<JArray> GetSeasonContestsCurrentAndComplete()
		{
			// Contests come first in the result and the raw prize objects follow. Prizes are
			// requested here and again inside GetLongTermContests.
			var currentContests = await GetLongTermContests();
			var prizes = await GetContestPrizes();
			var firstItems = new JArray();

			// Add current contests
			foreach (JObject currentContest in currentContests)
			{
				firstItems.Add(currentContest);
			}

			// Add contest prizes
			foreach (JObject prize in prizes)
			{
				firstItems.Add(prize);
			}

			return firstItems;
		}

		public static async Task<JArray> GetLongTermContests()
		{
			var contestsDirectObject = await RestInterface.GetLongTermContests(ApplicationState.TurboState.DeviceId);
			if (contestsDirectObject != null && contestsDirectObject["statusCode"] != null && (int)contestsDirectObject["statusCode"] == 200)
			{
				var contests = (JArray)contestsDirectObject.GetValue("body");
				var prizes = await GetContestPrizes();

				// Add prize to matching contest object
				foreach (JObject c in contests)
				{
					// Compares every contest with every prize by "contest.id". If two prizes match
					// one contest, the second JObject.Add throws because "prize" already exists.
					foreach (JObject prize in prizes)
					{
						var cid = c.SelectToken("contest.id").ToString();
						var pid = prize.SelectToken("contest.id").ToString();
						if (cid != null && pid != null && cid == pid)
						{
							c.Add("prize", prize["prize"]);
						}
					}
				}

				return contests;
			}

			// Returning an empty array lets callers loop over the result without a null check.
			return new JArray();
		}

        public static async Task<JObject> GetSeasonTournament()
        {
            var response = await RestInterface.GetLongTermContests(ApplicationState.TurboState.DeviceId);
            if (response != null && response["statusCode"] != null && (int)response["statusCode"] == 200)
            {
                var contests = (JArray)response.GetValue("body");
                if (contests.Count() > 0)
                {
                    // The first contest in the body is treated as the season tournament. A failed
                    // request and an empty body both return null.
                    return (JObject)contests[0];
                }
            }

            return null;
        }

        public static async Task<JArray> GetPrizes()
		{
			var responseObject = await RestInterface.GetPrizes(ApplicationState.TurboState.DeviceId);
			if (responseObject != null && responseObject["statusCode"] != null && (int)responseObject["statusCode"] == 200)
			{
				var body = (JArray)responseObject.GetValue("body");
				return body;
			}

			return new JArray();
		}

		public static async Task<JArray> GetContestPrizes()
		{
			var responseObject = await RestInterface.GetContestPrizes(ApplicationState.TurboState.DeviceId);
			if (responseObject != null && responseObject["statusCode"] != null && (int)responseObject["statusCode"] == 200)
			{
				var body = (JArray)responseObject.GetValue("body");
				return body;
			}

			return new JArray();
		}

		public static JArray GetContestPointsList(JObject contest)
		{
			var turboState = ApplicationState.TurboState;

			var items = new JArray();
			var breakdownScores = contest.SelectToken("user_status.score_breakdown");
			// Sorts the score breakdown from highest to lowest score and keeps at most five
			// entries. For example, seven entries give the top five, and three entries give all
			// three.
			var itemList = new JArray(((JArray)breakdownScores).OrderByDescending(obj => obj.SelectToken("score")));
			var numItems = 1;
			foreach (JObject item in itemList)
			{
				items.Add(item);

				if(numItems >= 5)
				{
					break;
				}
				numItems += 1;
			}

			return items;
		}

		public static JArray GetOrderedPrizes(JArray prizes)
		{
			// Prizes are sorted by "index", and runs of adjacent prizes with the same description
			// become one rank range. Descriptions A, A, B give "RANK 1-2" for A and "RANK 3" for
			// B. The range counts list positions after sorting, not the index values.
			var orderedPrizes = new JArray(prizes.OrderBy(obj => obj.SelectToken("index")));
			var items = new JArray();
			var numItems = 1;
			foreach (JObject prize in orderedPrizes)
			{
				var lastItem = (JObject)items.Last;
				if (lastItem != null && lastItem["description"].ToString() == prize["description"].ToString())
				{
					lastItem["end_idx"] = numItems;

					// Add the range text
					lastItem["rank"] = "RANK " + lastItem["start_idx"] + "-" + lastItem["end_idx"];
				}
				else
				{
					prize.Add("start_idx", numItems);
					prize.Add("end_idx", numItems);

					// Add the range text
					prize.Add("rank", "RANK " + numItems);

					items.Add(prize);
				}
					
				numItems += 1;
			}

			return items;
		}

		/// <summary>
		/// The device's zone comes from this provider each time a date is formatted.
		/// </summary>
		public static IDateTimeZoneProvider DateTimeZones = DateTimeZoneProviders.Tzdb;
		public static string FormatMatchupGametime(JObject contest)
		{
			var zone = DateTimeZones.GetSystemDefault();
			var game1Instant = ((DateTime)contest.SelectToken("scheduled_start_time")).FromDateTimeForceUtc();
			var localDate = game1Instant.InZone(zone).Date;
			var homeTeam = (string)contest.SelectToken("home_team.alias");
			var awayTeam = (string)contest.SelectToken("away_team.alias");
			// Produces month/day without leading zeros, then the away alias, "@", and the home
			// alias. The date is taken in the device's local time zone.
			return @"" + localDate.Month + @"/" + localDate.Day + @" " + awayTeam + @"@" + homeTeam;
		}

		public static string FormatGameType(string gameType)
		{
			if(gameType == "period")
			{
				return "Quarterly Tournament";
			}

			// Only the exact string "period" gives the quarterly label. Any other value, null
			// included, falls through to this one.
			return "Game Tournament";
		}

		public static string FormatMatchup(JObject o)
		{
			var homeTeam = (string)o.SelectToken("game_table.home_team.full_name");
			var awayTeam = (string)o.SelectToken("game_table.away_team.full_name");
			// A missing name is concatenated as an empty string, not as the word "null".
			return homeTeam + " vs. " + awayTeam;
		}

		public static Tuple<string, string> GetContestState(JObject contest, System.Func<StringKey, string> localizer)
		{
			if(contest != null)
			{
				// A prize outranks timing, so a winning contest shows the winner text even after
				// it ends. After that come not started, ended and ongoing. Each result pairs text
				// with a colour name.
				if (contest["prize"] != null)
				{
					return new Tuple<string, string>(localizer(StringKey.longterm_contest_winner), "green");
				}

				if(!HasContestStarted((JObject)contest.SelectToken("contest")))
				{
					return new Tuple<string, string>(localizer(StringKey.longterm_contest_not_started), "red");
				}

				if (HasContestEnded((JObject)contest.SelectToken("contest")))
				{
					return new Tuple<string, string>(localizer(StringKey.longterm_contest_over), "red");
				}
				
				return new Tuple<string, string>(localizer(StringKey.longterm_contest_ongoing), "green");
			}

			return new Tuple<string, string>("", "red");
		}

		public static string FormatEndGametime(Instant endDate)
		{
			var zone = DateTimeZones.GetSystemDefault();
			var localDate = endDate.InZone(zone).LocalDateTime;
			var time = localDate.ToString("h:mm tt", System.Globalization.CultureInfo.CurrentCulture);
			return @"Ends on " + localDate.Month + @"/" + localDate.Day + @"/" + localDate.Year + @" at " + time;
		}

		public static bool HasContestStarted(JObject contest)
		{
			if (contest != null)
			{
				var endDate = ((DateTime)contest.SelectToken("start_time")).FromDateTimeForceUtc();
				// A strict comparison, so the exact start instant still counts as not started. It
				// reads SystemClock directly, not the clock field used for analytics.
				return SystemClock.Instance.GetCurrentInstant() > endDate;
			}

			return false;
		}

		public static bool HasContestEnded(JObject contest)
		{
			if(contest != null)
			{
				var endDate = ((DateTime)contest.SelectToken("end_time")).FromDateTimeForceUtc();
				return SystemClock.Instance.GetCurrentInstant() > endDate;
			}

			return false;
		}
	}
}
