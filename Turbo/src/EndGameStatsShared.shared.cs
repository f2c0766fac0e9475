/*
 * Builds the texts and figures for the end-of-period and end-of-game screen from the shared
 * TurboState. Title, body and draft-button decisions read the current period and the pick for the
 * next period. Rank, points and the four-row quarterly table also query leaderboard items through
 * GameplayShared. CheckForEndPeriodTimeCorrection undoes a premature end state when live game data
 * shows the period is still running.
 */
using System;
using Newtonsoft.Json.Linq;
using PubSubLib;
using System.Threading.Tasks;


namespace Turbo
{
    public class EndGameStatsShared
    {
        public static bool IsGameOver()
        {
            return ApplicationState.TurboState.gametableGameData.GetIsGameOver();
        }

        public static string GetTitleMessage()
        {
            // A game-over state takes precedence over any period-specific text.
            if (IsGameOver())
            {
                return string.Format("END OF GAME");
            }

			var currentPeriod = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();
            // For current period 2 this gives "END OF 2nd".
            return string.Format("END OF {0}", currentPeriod + currentPeriod.Ordinal());
        }

        public static string GetBodyMessage()
        {
            if (IsGameOver())
            {
                return string.Format("Great game! Join the next game to play more.");
            }
            // The message concerns the pick for the following period. At current period 3 it looks
            // up period 4, and if there is no pick it reads "You don’t have a pick for the 4th
            // quarter."
            int nextPeriod = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod() + 1;
            var draft = ApplicationState.TurboState.athletesGameData.GetAthleteForPeriod(nextPeriod);
            if (draft == null)
            {
                return String.Format("You don’t have a pick for the {0} quarter.", nextPeriod + nextPeriod.Ordinal());
            }
            // The pick's in_play flag decides between offering a change and warning that the
            // athlete is on the bench.
            bool inPlay = (bool)draft.GetValue("in_play");
            if (inPlay)
            {
                return String.Format("You can change your next quarter’s draft.");
            }
            else
            {
                return String.Format("Your next quarter’s draft is on the bench, maybe you want to replace him.");
            }
        }

        public static async Task<string> GetEndGameRank()
        {
            int entryCount = ApplicationState.TurboState.gametableGameData.GetEntryCount();
            // The rank text has the form "rank / entries", such as "3 / 120". The leaderboard is
            // fetched with argument 5 here, while the per-quarter rows pass 1 to 4.
            JArray board = await GameplayShared.GetMyLeaderboardItems(5);
            string myRank = ApplicationState.TurboState.leaderboardGameData.GetMyRank(board);
            return string.Format("{0} / {1}", myRank, entryCount);
        }

        /// <summary>
        /// Kept in step with GetBodyMessage: the button shows when the next period has no pick or
        /// when its pick is not in play.
        /// </summary>
        public static bool ShowDraftButton()
        {
            int nextPeriod = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod()+ 1;
            var draft = ApplicationState.TurboState.athletesGameData.GetAthleteForPeriod(nextPeriod);
            if (draft == null)
            {
                return true;
            }
            bool inPlay = (bool)draft.GetValue("in_play");
            return !inPlay;
        }

        public static bool CheckForEndPeriodTimeCorrection(JObject gameObj, int endGameStatsPeriod)
        {
            // The checks are ordered so that null and empty tokens are rejected before the casts
            // run. A positive clock in the same period the stats were shown for means the period
            // has not ended. With endGameStatsPeriod 2, current_period 2 and current_clock 35, the
            // game is marked not over, the displayed stats step back to period 1 and true is
            // returned.
            if (gameObj != null
                && !gameObj.IsNullOrEmpty()
                && !gameObj.SelectToken("current_period").IsNullOrEmpty()
                && !gameObj.SelectToken("current_clock").IsNullOrEmpty()
                && (double)gameObj.SelectToken("current_clock") > 0
                && endGameStatsPeriod == (int)gameObj.SelectToken("current_period"))
            {
                var gameData =  ApplicationState.TurboState.gametableGameData;
                gameData.SetIsGameOver(false);
                gameData.SetLatestDisplayedQuarterlyStats(endGameStatsPeriod - 1);
                return true;
            }
            return false;
        }

        public static string GetEndGamePoints()
        {
            double points = ApplicationState.TurboState.entriesGameData.GetTotalScore();
            // "N2" uses the current culture, so 1234.5 shows as "1,234.50" under an English
            // culture.
            return string.Format("{0}", points.ToString("N2"));
        }

        public static async Task<JArray> GetQuarterlyStats()
        {
            TurboState turboState = ApplicationState.TurboState;
            JArray quarterlyStats = new JArray();

            // Periods are fetched one after another, which gives a fixed four-row table whether or
            // not the game reached them.
            for (var period = 1; period <= 4 ; period++)
            {
                quarterlyStats.Add(await GetPeriodStats(period));
            }

            return quarterlyStats;
        }

        private static async Task<JObject> GetPeriodStats(int period)
        {
            TurboState state = ApplicationState.TurboState;
            GametableGameData tableData = state.gametableGameData;
            var currentPeriod = tableData.GetCurrentPeriod();

            var stats = new JObject();

            // Only periods already reached are looked up, and the loop stops at the first row
            // identified as the current user.
            if (period <= currentPeriod)
            {
                var board = await GameplayShared.GetMyLeaderboardItems(period);
                foreach (var item in board)
                {
                    var userJ = (JObject)item;
                    if (state.leaderboardGameData.IsItemMe(userJ))
                    {
                        stats.Add("rowcolor", "#ffffff");
                        stats.Add("quarter", period +period.Ordinal());
                        stats.Add("rank", state.leaderboardGameData.GetRank(userJ));
                        stats.Add("points", state.leaderboardGameData.GetPoints(userJ, period));
                        break;
                    }
                }
            }
            // Periods not yet played, and played periods where the user is not found on the
            // leaderboard, get a grey row with "-" as rank and "0.0" as points.
            if (stats.SelectToken("rowcolor").IsNullOrEmpty())
            {
                stats.Add("rowcolor", "#6f7684");
                stats.Add("quarter", period + period.Ordinal());
                stats.Add("rank", "-");
                stats.Add("points", "0.0");
            }

            var gameDraft = state.athletesGameData.GetAthleteForPeriod(period);
            if (gameDraft != null)
            {
                var athleteId = gameDraft.SelectToken("external_athlete_id");
                var athleteTeamId = gameDraft.SelectToken("external_team_id");
                stats.Add("athleteId", athleteId.ToString());
                stats.Add("athleteTeamId", athleteTeamId.ToString());
            }
            else
            {
                // Null ids are still added so that every row has the same keys.
                stats.Add("athleteId", null);
                stats.Add("athleteTeamId", null);
            }

            return stats;
        }
    }
}
