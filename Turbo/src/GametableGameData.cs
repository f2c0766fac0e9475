/*
 * Tracks the live state of one game table (period, clock, ticking flag, entry count, turbo rules
 * and the game-over flag) and turns it into display text such as the clock and status labels.
 * Team, venue and start-time details come from the static game table held by
 * ApplicationState.TurboState.audioSync, while live values come from objects passed to
 * SetGametableObject, SetGametableObjectNoDelay or WebsocketUpdate. WebsocketUpdate first runs
 * SetObjectValues, which updates clock fields and then checks for a new period, critical
 * conditions and end-game correction. It then checks for a quarter end and publishes
 * gametableGameDataUpdate and countdownClockForTurbo. A period change can reset the entries data's
 * remainingTurbos, and an injected IClock drives the start countdown and critical-condition
 * throttling.
 */
namespace Turbo
{
    using System;
    using NodaTime;
    using Newtonsoft.Json.Linq;

    public class GametableGameData : ClockTicking, GameTableProviding, WebsocketUpdateReceiving
    {
        internal int currentPeriod;
        private int entryCount;
        private bool clockTicking;
        private bool done;
        internal JObject gametableObject;
        private string period_change_turbo_behavior;
        private IClock clock;
        /// <summary>
        /// Unix time in whole seconds of the last critical_condition publish; 0 means nothing has
        /// been published yet.
        /// </summary>
        private double lastMessageDispatched;

        /// <summary>
        /// Uses the real system clock; the internal constructor takes any IClock so time-based
        /// results can be controlled.
        /// </summary>
        public GametableGameData() : this(SystemClock.Instance)
        {
        }

        /// <summary>
        /// -1 means no live clock value has been received yet; GetGameClock then shows "--:--" and
        /// GetGameStatus treats the game as not yet running.
        /// </summary>
        private double currentClock = -1;
        private double latestGameClock = -1;
        /// <summary>
        /// Raw turbo units kept until SetGametableObjectNoDelay reads game_type; GetStartingTurbos
        /// divides them by turboCost.
        /// </summary>
        private int startingTurbos = 5;
        private int turboCost = 1;
        /// <summary>
        /// Highest period whose quarterly stats overlay has been triggered; starting at -1 lets
        /// period 1 qualify.
        /// </summary>
        private int latestDisplayedQuarterlyStats = -1;

        internal GametableGameData(IClock clock)
        {
            this.clock = clock;
            gametableObject = new JObject();
        }

        public double GetCurrentClock()
        {
            return currentClock;
        }

        public double GetLatestGameClock() {
            return latestGameClock;
        }

        public string GetVenueId() {
            return (string)ApplicationState.TurboState.audioSync.GetStaticGameTable()?.SelectToken("venue.id");
        }

        public string GetExternalGameId()
        {
            return (string)ApplicationState.TurboState.audioSync.GetStaticGameTable()?.SelectToken("external_game_id");
        }

        public string GetGameClock()
        {
            if (ApplicationState.TurboState.audioSync.GetStaticGameTable() == null) {
                return "--:--";
            }

            if (currentClock <= -1) {
                return "--:--";
            }

            if (currentClock == 0)
            {
                return "0:00";
            }

            // Shows minutes and seconds, e.g. 125 seconds becomes "02:05".
            return TimeSpan.FromSeconds(currentClock).ToString(@"mm\:ss");
        }

        public string GetGameStatus()
        {
            if (ApplicationState.TurboState.audioSync.GetStaticGameTable() == null)
            {
                return "";
            }

            // No clock yet, period 0 and a start time already reached reads as PREGAME; if the
            // start is still ahead, the next check shows the countdown instead.
            if (currentClock == -1 && currentPeriod == 0 && GetSecondsToGameStart() <= 0)
            {
                return "PREGAME";
            }

            if (GetSecondsToGameStart() > 0)
            {
                return "starts in " + GetTimeToGameStart();
            }

            if (currentClock == -1)
            {
                return "";
            }

            if (currentClock == 0)
            {
                // Each break label also sends the quarter-end score and rank analytics every time
                // it is returned.
                if (currentPeriod == 1)
                {
                    AmplitudeEventProperties.QuarterEndScoreAndRank();
                    return "END OF 1ST QUARTER";
                }

                if (currentPeriod == 2)
                {
                    AmplitudeEventProperties.QuarterEndScoreAndRank();
                    return "HALFTIME";
                }

                if (currentPeriod == 3)
                {
                    AmplitudeEventProperties.QuarterEndScoreAndRank();
                    return "END OF 3RD QUARTER";
                }

                // Clock at 0 outside periods 1 to 3 is PREGAME only before the scheduled start;
                // afterwards it depends on the done flag.
                if (GetSecondsToGameStart() > 0) {
                    return "PREGAME";
                }

                if (done)
                {
                    AmplitudeEventProperties.QuarterEndScoreAndRank();
                    return "GAME OVER";
                }

                return "";
            }

            if (!clockTicking)
            {
                return "CLOCK STOPPED";
            }

            return "";
        }

        public int GetEntryCount()
        {
            return entryCount;
        }

        public bool GetClockTicking()
        {
            return clockTicking;
        }

        public int GetCurrentPeriod()
        {
            return currentPeriod;
        }

        public bool GetIsGameOver() 
        {
            return done;
        }

        public void SetIsGameOver(bool _done) 
        {
            done = _done;
        }

        public void SetLatestDisplayedQuarterlyStats(int ldqs) 
        {
            latestDisplayedQuarterlyStats = ldqs;
        }

        public int GetTurboCost()
        {
            return turboCost;
        }

        public int GetStartingTurbos()
        {
            int costPerTurbo = GetTurboCost();
            // Converts raw units to turbos, e.g. 10 units at cost 2 gives 5; a cost of 0 or less
            // returns the raw units.
            if (costPerTurbo > 0)
            {
                return startingTurbos / costPerTurbo;
            }

            return startingTurbos;
        }

        public string GetGameId()
        {
            return (string)ApplicationState.TurboState.audioSync.GetStaticGameTable().SelectToken("id");
        }

        public string GetHomeTeam()
        {
            return (string)ApplicationState.TurboState.audioSync.GetStaticGameTable().SelectToken("home_team.full_name");
        }

        public string GetAwayTeam()
        {
            return (string)ApplicationState.TurboState.audioSync.GetStaticGameTable().SelectToken("away_team.full_name");
        }

        public string GetHomeTeamShortName()
        {
            return SafeTeamNickName("home_team");
        }

        public string GetAwayTeamShortName()
        {
            return SafeTeamNickName("away_team");
        }
        private static string SafeTeamNickName(string team)
        {
            var staticGameTable = ApplicationState.TurboState.audioSync.GetStaticGameTable();
            if (staticGameTable == null)
            {
                return "";
            }

            // Without a nickname, the last word of the full name is used, e.g. "North City Hawks"
            // gives "Hawks".
            var nicknameToken = staticGameTable.SelectToken(team + ".nickname");
            if (nicknameToken.IsNullOrEmpty())
            {
                var split = staticGameTable.SelectToken(team + ".full_name").ToString().Split(' ');
                return split[split.Length - 1];
            }
            return nicknameToken.ToString();
        }

        public string GetTeamName(string external_team_id)
        {
            var gameTable = ApplicationState.TurboState.audioSync.GetStaticGameTable();
            // Any id that does not match the home team's id returns the away team's name.
            if ((string)gameTable.SelectToken("home_team.id") == external_team_id)
            {
                return gameTable.SelectToken("home_team.full_name").ToString();
            }

            return gameTable.SelectToken("away_team.full_name").ToString();
        }

        public int GetHomeTeamScore(JObject gameTable)
        {
            return (int)gameTable.SelectToken("extra.home_points");
        }

        public int GetAwayTeamScore(JObject gameTable)
        {
            return (int)gameTable.SelectToken("extra.visitor_points");
        }

        public string[] GetAllBroadcasters()
        {
            return ScheduleShared.GetAllBroadcasters(ApplicationState.TurboState.audioSync.GetStaticGameTable());
        }

        public string GetStartTime()
        {
            return GetScheduledStartInstant().ToString();
        }

        public double GetSecondsToGameStart()
        {
            // Ticks are 100-nanosecond units, so dividing by 10,000,000 as whole numbers truncates
            // toward zero, e.g. 1.9 seconds gives 1.
            return (GetScheduledStartInstant() - clock.GetCurrentInstant()).BclCompatibleTicks / 10000000;
        }

        public bool HasGameOfficiallyStarted() {
            return GetSecondsToGameStart() <= 0;
        }

        private Instant GetScheduledStartInstant()
        {
            try
            {
                // If the static table or its start time is missing or cannot be read as a date,
                // the catch returns the current instant, so the start counts as now or already
                // past.
                return ((DateTime)ApplicationState.TurboState.audioSync.GetStaticGameTable().SelectToken("scheduled_start_time")).FromDateTimeForceUtc();
            }
            catch (Exception)
            {
                return SystemClock.Instance.GetCurrentInstant();
            }
        }

        public string GetTimeToGameStart()
        {
            try
            {
                double start = GetSecondsToGameStart();
                TimeSpan span = TimeSpan.FromSeconds(start);
                if (start < 0)
                {
                    return "";
                }
                // Starts more than an hour away include hours, e.g. 3725 seconds gives "1:02:05";
                // shorter spans give "mm:ss".
                return start > 3600 ? span.ToString(@"h\:mm\:ss") : span.ToString(@"mm\:ss");
            }
            catch (Exception)
            {
                // ignored
            }

            return "";
        }

        /// <summary>
        /// Sets done, period and turbo rules directly from the object and forces clockTicking on.
        /// Only latestGameClock is updated, not currentClock, and no period or quarter-end checks
        /// run.
        /// </summary>
        public void SetGametableObjectNoDelay(JObject gametableObj)
        {
            done = (bool)gametableObj.SelectToken("done");
            clockTicking = true;
            currentPeriod = (int)gametableObj.SelectToken("current_period");
            startingTurbos = (int)gametableObj.SelectToken("game_type.starting_team_turbos");
            turboCost = (int)gametableObj.SelectToken("game_type.turbo_cost");
            period_change_turbo_behavior = (string)gametableObj.SelectToken("game_type.period_change_turbo_behavior");
            period_change_turbo_behavior = (string)gametableObj.SelectToken("game_type.period_change_turbo_behavior");
            entryCount = !gametableObj.SelectToken("entry_count").IsNullOrEmpty() ? (int)gametableObj.SelectToken("entry_count") : 0;
            // When current_clock is absent, the previous latestGameClock is kept.
            latestGameClock = gametableObj["current_clock"] != null ? (double)gametableObj.SelectToken("current_clock") : latestGameClock;

            CheckCriticalCondition(gametableObj);
        }

        public JObject SetGametableObject(JObject gametableObj, string delay = null)
        {
            // Stores the object and derives the live fields from it.
            gametableObject = gametableObj;
            SetObjectValues(gametableObject);
            return gametableObject;
        }

        private void SetObjectValues(JObject obj)
        {
            // A null or empty object leaves all state unchanged.
            if (obj != null && obj.HasValues)
            {
                entryCount = (obj["entry_count"] != null) ? (int)obj.SelectToken("entry_count") : 0;
                // A missing current_clock becomes 0 here, which CheckNewPeriod also treats as a
                // period boundary; latestGameClock instead keeps its previous value.
                currentClock = (obj["current_clock"] != null) ? (double)obj.SelectToken("current_clock") : 0;
                clockTicking = (obj["clock_ticking"] != null) ? (bool)obj.SelectToken("clock_ticking") : false;
                latestGameClock = (obj["current_clock"] != null) ? (double)obj.SelectToken("current_clock") : latestGameClock;
                // CheckNewPeriod compares the incoming period with the stored currentPeriod, so it
                // must run before anything else overwrites currentPeriod.
                CheckNewPeriod(obj);
                CheckCriticalCondition(obj);
                CheckForEndGameCorrection(obj);
            }
        }

        private void CheckForEndGameCorrection(JObject gameObj) {
            // Emit end game stats time correction event
            PubSubLib.PubSub.Publish("EndGameStatsTimeCorrection", gameObj);
        }

        /// <summary>
        /// Periods 1 to 3 at clock 0 publish showQuarterlyStats after 3.5 seconds; period 4 or
        /// later at clock 0 publishes it at once. latestDisplayedQuarterlyStats makes each period
        /// fire only once, even if many updates arrive with the clock at 0.
        /// </summary>
        private void CheckForEndOfQuarter(JObject gameObj)
        {
            // Trigger quarterly stats overlay, after 3.5 second delay, if named quarter is ending which have not been displayed yet.
            if (currentClock == 0 && currentPeriod > 0 && currentPeriod <= 3 && latestDisplayedQuarterlyStats < currentPeriod) {
                // show it
                latestDisplayedQuarterlyStats = currentPeriod;
                var cts = new System.Threading.CancellationTokenSource();
                System.Threading.Tasks.Task.Delay(3500, cts.Token).ContinueWith((System.Threading.Tasks.Task ignored) =>
                {
                    // the clock stops at 0, but the period quickly increments
                    // this will create the overlay that shows who won the quarter
                    PubSubLib.PubSub.Publish("showQuarterlyStats", null);
                });
            }
            // If the 4th quarter ends and the two teams are different scores then the game is over
            else if (currentClock == 0 && currentPeriod >= 4 && latestDisplayedQuarterlyStats < currentPeriod) {
                latestDisplayedQuarterlyStats = currentPeriod;
                int homeTeamScore = GetHomeTeamScore(gameObj);
                int awayTeamScore = GetAwayTeamScore(gameObj);
                // Scores are read from the incoming object; a tie leaves done unchanged, so the
                // game is not marked over.
                if (homeTeamScore != awayTeamScore) {
                    done = true;
                }
                PubSubLib.PubSub.Publish("showQuarterlyStats", null);
            }
        }

        private void CheckNewPeriod(JObject obj)
        {
            int period = !obj.SelectToken("current_period").IsNullOrEmpty() ? (int)obj.SelectToken("current_period") : 0;
            // A clock at or below 0 (or absent) resets turbos and publishes on every such update.
            // This is independent of the period check below, so a clock of 0 with a changed period
            // resets and publishes twice.
            if (((obj["current_clock"] != null) ? (double)obj.SelectToken("current_clock") : 0) <= 0)
            {
                ResetRemainingTurbos();
                PubSubLib.PubSub.Publish("gametableNewPeriodUpdate", null);
            }
            if (currentPeriod != period)
            {
                ResetRemainingTurbos();
                // The stored period is updated only after the reset, so ResetRemainingTurbos
                // always runs in response to the incoming period.
                currentPeriod = !obj.SelectToken("current_period").IsNullOrEmpty() ? (int)obj.SelectToken("current_period") : 0;
                PubSubLib.PubSub.Publish("gametableNewPeriodUpdate", null);
            }
        }

        private void CheckCriticalCondition(JObject obj)
        {
            if (!obj.SelectToken("critical_conditions").IsNullOrEmpty())
            {
                double currentTime = GetTimeSince1970(clock.GetCurrentInstant());
                double differenceTime = currentTime - lastMessageDispatched;
                // Publishing is throttled to one message per 60 seconds, e.g. sent at 1000 s,
                // dropped at 1030 s, sent again at 1061 s.
                if (lastMessageDispatched == 0 || differenceTime > 60)
                { // No last sent time, or over 60 seconds since last sent time.
                    // Packaging new category details so that we can recycle overview flipLeft logic.
                    JObject messageContentObj = new JObject();
                    // The whole critical_conditions token is sent as text and marked as not
                    // blocking, in the shape the overview flipLeft logic expects.
                    messageContentObj.Add("message", obj.SelectToken("critical_conditions").ToString());
                    messageContentObj.Add("blocks_proceeding", false);

                    JObject overviewObj = new JObject();
                    overviewObj.Add("critical_condition", messageContentObj);

                    PubSubLib.PubSub.Publish("critical_condition", overviewObj);    // For updating to the latest critical condition.
                    // The time is taken again after publishing and becomes the start of the next
                    // 60-second window.
                    lastMessageDispatched = GetTimeSince1970(clock.GetCurrentInstant());
                }
            }
        }

        private static double GetTimeSince1970(Instant instant)
        {
            // Whole seconds since the Unix epoch, truncated by integer division of 100-nanosecond
            // ticks.
            return instant.ToUnixTimeTicks() / 10000000;
        }

        private void ResetRemainingTurbos()
        {
            // Only the "reset" behavior restores turbos; any other value, or none, keeps the
            // current count.
            if (string.Equals(period_change_turbo_behavior, "reset"))
            {
                // Writes raw units; entries data divides by turbo cost when it reports remaining
                // turbos.
                ApplicationState.TurboState.entriesGameData.remainingTurbos = startingTurbos;
            }
        }

        public void WebsocketUpdate(JToken body, string path)
        {
            // The body is cast to JObject. Values must be set first so the quarter-end check sees
            // the updated clock and period.
            SetObjectValues((JObject)body);
            CheckForEndOfQuarter((JObject)body);
            PubSubLib.PubSub.Publish("gametableGameDataUpdate", null);
            PubSubLib.PubSub.Publish("countdownClockForTurbo", null);
        }
    }
}
