/*
 * Turns a matchup JSON object into display values: team names, cities, ids and scores, broadcaster
 * text, countdowns, draft availability and prize tables. Most members take the JObject and read
 * fields by path with SelectToken. The only mutable shared state is the AlwaysAllowDraft switch
 * and two static string sets. Time-based members compare against SystemClock's current instant, so
 * repeated calls can give different results. Prize data flows from BuildPrizeArray through
 * GetFormatttedPrizes, once for the game list and once for the first period list, into
 * BuildFinalPrizeArray, which pairs the two by row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using NodaTime;
using Newtonsoft.Json.Linq;
using Turbo;

namespace Turbo
{
    public static class ScheduleShared
    {
        /// <summary>
        /// Process-wide switch; when true, CanUserDraft returns true whatever the draft time.
        /// </summary>
        public static bool AlwaysAllowDraft = false;
        public static HashSet<string> ReminderSubscriptions = new HashSet<string>();

        public static string GetHomeTeamName(JObject matchup)
        {
            return SafeTeamNickName(matchup, "home_team");
        }

        public static string GetAwayTeamName(JObject matchup)
        {
            return SafeTeamNickName(matchup, "away_team");
        }

        /// <summary>
        /// Prefers nickname; when IsNullOrEmpty flags it, falls back to the last space-separated
        /// word of full_name, so "Los Angeles Lakers" gives "Lakers".
        /// </summary>
        private static string SafeTeamNickName(JObject matchup, string team)
        {
            var name = matchup.SelectToken(team + ".nickname");
            if (name.IsNullOrEmpty())
            {
                var split = matchup.SelectToken(team + ".full_name").ToString().Split(' ');
                return split[split.Length - 1];
            }

            return name.ToString();
        }

        /// <summary>
        /// Removes every occurrence of the nickname from full_name and keeps the spaces around it:
        /// "Los Angeles Lakers" with nickname "Lakers" gives "Los Angeles " with a trailing space.
        /// </summary>
        public static string GetHomeTeamCity(JObject matchup)
        {
            var full = matchup.SelectToken("home_team.full_name").ToString();
            var name = SafeTeamNickName(matchup, "home_team");
            return full.Replace(name, "");
        }

        public static string GetAwayTeamCity(JObject matchup)
        {
            var full = matchup.SelectToken("away_team.full_name").ToString();
            var name = SafeTeamNickName(matchup, "away_team");
            return full.Replace(name, "");
        }

        public static long GetHomeTeamId(JObject matchup)
        {
            return (long) matchup.SelectToken("home_team.id");
        }

        public static long GetAwayTeamId(JObject matchup)
        {
            return (long) matchup.SelectToken("away_team.id");
        }

        /// <summary>
        /// A missing or empty score reads as 0, as it does for the away score below.
        /// </summary>
        public static long GetHomeTeamLiveScore(JObject matchup)
        {
            return matchup.SelectToken("home_team.score").IsNullOrEmpty()
                ? 0
                : (long) matchup.SelectToken("home_team.score");
        }

        public static long GetAwayTeamLiveScore(JObject matchup)
        {
            return matchup.SelectToken("away_team.score").IsNullOrEmpty()
                ? 0
                : (long) matchup.SelectToken("away_team.score");
        }

        public static string GetMatchupId(JObject matchup)
        {
            return matchup.SelectToken("id").ToString();
        }

        /// <summary>
        /// Preference order is a single "broadcaster" value, then the first national, home and away
        /// entry of "broadcasters"; "N/A" marks no match at each stage and is the final fallback.
        /// </summary>
        public static string GetBroadcaster(JObject matchup)
        {
            var broadcaster = matchup.SelectToken("broadcaster");
            if (!broadcaster.IsNullOrEmpty()) return matchup.SelectToken("broadcaster").ToString();

            broadcaster = matchup.SelectToken("broadcasters");
            if (!broadcaster.IsNullOrEmpty())
            {
                var broadcasters = (JArray) broadcaster;
                var nat = BroadcasterFrom(broadcasters, "natl");
                if (nat != "N/A") return nat;

                var home = BroadcasterFrom(broadcasters, "home");
                if (home != "N/A") return home;

                var away = BroadcasterFrom(broadcasters, "away");
                return away;
            }

            return "N/A";
        }

        public static string[] GetAllBroadcasters(JObject matchup) {
            
            // The array is sized to every entry, but i advances only on a hit, so skipped entries
            // leave null slots at the end: three entries with one lacking disp give two
            // lower-cased names, then null.
            var broadcasterList = new string[0];
            var broadcaster = matchup.SelectToken("broadcasters");
            if (!broadcaster.IsNullOrEmpty())
            {
                var broadcasters = (JArray) broadcaster;
                var i = 0;
                broadcasterList = new string[broadcasters.Count];

                foreach (var t in broadcasters)
                {
                    if (!t.IsNullOrEmpty() && !t.SelectToken("disp").IsNullOrEmpty()) {
                        broadcasterList[i] = t.SelectToken("disp").ToString().ToLower();
                        i++;
                    }
                }

            }

            return broadcasterList;
        }

        /// <summary>
        /// Each name is upper-cased and prefixed with a newline, so "espn" and "tnt" become
        /// "\nESPN\nTNT" with a leading break; no broadcasters give an empty string.
        /// </summary>
        public static string GetBroadcasters(JObject matchup)
        {
            var broadcasterString = "";
            var broadcasterList = GetAllBroadcasters(matchup);
            foreach (var t in broadcasterList)
            {
                if (t == null) continue;
                broadcasterString += "\n" + t.ToUpper();
            }

            return broadcasterString;
        }

        public static string GetGameStartTime(JObject matchup)
        {
            return SelectGameShared.FormatGameTime(InstantExtensions.FromDateTimeForceUtc((DateTime) matchup.SelectToken("scheduled_start_time")));
        }

        /// <summary>
        /// True once the current instant passes scheduled_start_time, and from then on.
        /// </summary>
        public static bool IsGameLive(JObject matchup)
        {
            var startTime = InstantExtensions.FromDateTimeForceUtc((DateTime) matchup.SelectToken("scheduled_start_time"));
            return SystemClock.Instance.GetCurrentInstant() > startTime;
        }

        public static bool CanUserDraft(JObject matchup)
        {
            var draftTime = InstantExtensions.FromDateTimeForceUtc((DateTime) matchup.SelectToken("draft_start_time"));
            return AlwaysAllowDraft || (SystemClock.Instance.GetCurrentInstant() > draftTime);
        }

        /// <summary>
        /// Start minus now, which goes negative once the start has passed.
        /// </summary>
        public static string TimeUntilGameStart(JObject matchup)
        {
            var startTime = InstantExtensions.FromDateTimeForceUtc((DateTime) matchup.SelectToken("scheduled_start_time"));
            return FormatDuration(startTime.Minus(SystemClock.Instance.GetCurrentInstant()));
        }

        public static string TimeUntilUserCanDraft(JObject matchup)
        {
            var draftTime = InstantExtensions.FromDateTimeForceUtc((DateTime) matchup.SelectToken("draft_start_time"));
            return FormatDuration(draftTime.Minus(SystemClock.Instance.GetCurrentInstant()));
        }

        /// <summary>
        /// The distance below the target centre is tan(36°) times half the background width. Adding
        /// it to the centre Y and dividing by the background height gives a fraction from the top,
        /// and the method returns the fraction below that point. Example: background at Y 0, 100
        /// wide and 200 high, target centre Y 50: 0.7265 × 50 ≈ 36.3, (50 + 36.3) / 200 ≈ 0.43, so
        /// it returns about 0.57. The result is not clamped to 0 through 1.
        /// </summary>
        public static float CalculateCutPolyBottomPortionToIntersect(RectangleF backgroundFrame, RectangleF targetFrame)
        {
            var targetCenter = targetFrame.Center();
            var polyHeightBelowCenter =
                Math.Tan(Math.PI / 5) * (backgroundFrame.Width / 2); // PI / 5 represents 36 <- triangle angle

            var target = (targetCenter.Y + polyHeightBelowCenter - backgroundFrame.Y) / backgroundFrame.Height;
            return (float) (1 - target);
        }
        /// <summary>
        /// Team ids are stored as strings, so lookups are exact string matches.
        /// </summary>
        public static HashSet<string> AlternateTeamLogos = new HashSet<string>{   "1610612741","1610612744","1610612748","1610612751","1610612757"
            ,"1610612759","1610612745","1610612753","1610612762"};

        public static bool TeamHasAlerternateLogo(String teamId)
        {
            return AlternateTeamLogos.Contains(teamId);
        }

        /// <summary>
        /// Only the hours, minutes and seconds components are kept, so days are dropped: 1 day 2 h
        /// 3 min 4 s prints "02:03:04", and a negative 1 h 30 min prints "-01:30:00".
        /// </summary>
        private static string FormatDuration(Duration duration)
        {
            var span = duration.ToTimeSpan();
            var seconds = new TimeSpan(span.Hours, span.Minutes, span.Seconds);

            return $"{seconds:c}";
        }

        /// <summary>
        /// If either colour is pure white or black, the other one wins, with primary checked first;
        /// case is ignored, but only the six-digit forms match. Otherwise the colour with lower or
        /// equal ColorsShared.Brightness wins, and a tie goes to primary.
        /// </summary>
        public static string GetAwayTeamBackgroundColor(string primaryColor, string secondaryColor)
        {
            if (primaryColor.ToLower() == "#ffffff") return secondaryColor;
            if (secondaryColor.ToLower() == "#ffffff") return primaryColor;
            if (primaryColor.ToLower() == "#000000") return secondaryColor;
            if (secondaryColor.ToLower() == "#000000") return primaryColor;

            if (ColorsShared.Brightness(primaryColor) <= ColorsShared.Brightness(secondaryColor))
                return primaryColor;
            return secondaryColor;
        }

        /// <summary>
        /// Returns disp from the first entry whose lower-cased scope equals the given scope and
        /// that has a disp; "N/A" means no entry matched.
        /// </summary>
        private static string BroadcasterFrom(JArray broadcasters, string scope)
        {
            foreach (var t in broadcasters)
            {
                if (t.IsNullOrEmpty()) continue;

                var broadcaster = (JObject) t;
                var broadcasterScope = broadcaster.SelectToken("scope");
                if (broadcasterScope.IsNullOrEmpty()) continue;

                if (broadcasterScope.ToString()?.ToLower() != scope ||
                    broadcaster.SelectToken("disp").IsNullOrEmpty()) continue;

                return broadcaster.SelectToken("disp").ToString();
            }

            return "N/A";
        }

        /// <summary>
        /// Only the first list inside prizes.period feeds the quarter column.
        /// </summary>
        public static JArray BuildPrizeArray(JObject matchup) {
            if (matchup.SelectToken("prizes").IsNullOrEmpty()) return new JArray();
            var prize = (JObject)matchup.SelectToken("prizes");
            var quarterArray = GetFormatttedPrizes((JArray)((JArray)prize.SelectToken("period"))[0]);
            var gameArray = GetFormatttedPrizes((JArray)prize.SelectToken("game"));
            return BuildFinalPrizeArray(gameArray, quarterArray);
        }

        static JArray GetFormatttedPrizes(JArray arr) {

            var newArray = new JArray();
            var currentPlace = 1;
            // JArray.Add enumerates this lazy query once, so the lambda runs group by group in
            // order of first appearance, and currentPlace advances as it goes. Example with
            // descriptions "$500", "$200", "$200", "$100": place 1 gets 500; place 2 has a count
            // of 2, so it becomes the range 2 to 3 at 200 and currentPlace moves to 4; place 4
            // gets 100.
            newArray.Add(arr.GroupBy(a => a.SelectToken("description")).Select(group => group.First()).Select(token => {
                    // Counts entries whose description is deep-equal to the group's first entry,
                    // so entries sharing a description widen the range even if they differ elsewhere.
                    var count = arr.Count(dup => JToken.DeepEquals(dup.SelectToken("description"), token.SelectToken("description")));
                    // The first run of digits and thousands separators is kept, so "$1,000" yields "1,000".
                    var value = Regex.Match(token.SelectToken("description").ToString(), @"\d[\d,]*").Value;
                    var desc = $"{currentPlace}{currentPlace.Ordinal()} place: ${value}";
                    var lastPlace = currentPlace;
                    if (count > 1) {
                        lastPlace = currentPlace + (count - 1);
                        desc = $"{currentPlace}{currentPlace.Ordinal()} - {lastPlace}{lastPlace.Ordinal()} place: ${value}";
                    }
                    currentPlace = lastPlace + 1;
                    return desc;
                }));
            return newArray;
        }


        /// <summary>
        /// Rows run to the length of the longer list, and the shorter side is padded with "": three
        /// game lines and two quarter lines give a third row with an empty quarter.
        /// </summary>
        static JArray BuildFinalPrizeArray(JArray gameArray, JArray quarterArray) {
            var finalArray = new JArray();
            var maxIteration = gameArray.Count > quarterArray.Count ? gameArray.Count : quarterArray.Count;
            for (var i = 0; i < maxIteration; i++)
            { 
                string game = gameArray.getValue(i);
                string quarter = quarterArray.getValue(i);
                var prizeEntry = new JObject { {"game", game}, {"quarter", quarter} };
                finalArray.Add(prizeEntry);
            }
            return finalArray;
        }

        /// <summary>
        /// An index at or past Count gives "" instead of throwing.
        /// </summary>
        static string getValue(this JArray arr, int index)
        {
            return index >= arr.Count ? "" : (string)arr[index];
        }
    }
}
