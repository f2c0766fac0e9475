/*
 * Static game-flow helpers that read ApplicationState.TurboState, which must be set first. The
 * game table and leaderboard helpers call RestInterface and unwrap the response body only when
 * statusCode is 200; otherwise they return null for game tables or an empty JArray for
 * leaderboards. The turbo and clock checks read the entry and game table data objects, and OnTurbo
 * writes the server's reply back into the entry data. GetLeaderboardItems combines a top list with
 * a small window around the user's own row through MergeLeaderboardItems.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using NodaTime;
using Newtonsoft.Json.Linq;
using PubSubLib;
namespace Turbo
{
    public static class GameplayShared
    { 
        private static bool preloadGameplayImages = true;

        /// <summary>
        /// TurboState.resetAll calls this with false.
        /// </summary>
        public static void SetPreloadImages(bool preload)
        {
            preloadGameplayImages = preload;
        }

        public static bool OutOfTurbos() {
            TurboState state = ApplicationState.TurboState;

            // A zero or negative remaining count counts as out of turbos.
            if (state.entriesGameData.GetRemainingTurbos() <= 0) {
                return true;
            }

            return false;
        }

        public static async Task<JObject> GetGameTable() {

            TurboState state = ApplicationState.TurboState;

            // When the entry object is empty, no request is made. Otherwise the table id comes
            // from the entry's game_table_id field.
            if (!state.entriesGameData.GetEntryObject().HasValues) {
                return null;
            }

            string gameTableId = state.entriesGameData.GetEntryObject().GetValue("game_table_id").ToString();
            string accessToken = state.access_token;

            JObject response = await RestInterface.GetGameTableById(gameTableId, accessToken);

            if (response != null && (int)response["statusCode"] == 200) {
                return (JObject)response.GetValue("body");
            }

            return null;
        }

        public static Boolean IsUserInPrivateLeaderboard() {
            return ApplicationState.TurboState.entriesGameData.HasPrivateLeaderboard();
        }

        /// <summary>
        /// A missing id or token, a null response or a non-200 status all report the game as over.
        /// Otherwise the body's done flag is returned.
        /// </summary>
        public static async Task<bool> IsGameTableGameOver(string gametableId, string accessToken) {
            if (gametableId != null && accessToken != null) {
                JObject response = await RestInterface.GetGameTableById(gametableId, accessToken);

                if (response != null && (int)response["statusCode"] == 200) {
                    return (bool)((JObject)response.GetValue("body")).SelectToken("done");
                }
            }
            return true;
        }

        /// <summary>
        /// Does the same lookup as GetGameTable but passes delay through to RestInterface. Any
        /// exception from the request or its parsing is swallowed and yields null.
        /// </summary>
        public static async Task<JObject> GetGameTableUpdates(String delay) {

            TurboState state = ApplicationState.TurboState;

            if (!state.entriesGameData.GetEntryObject().HasValues) {
                return null;
            }

            string gameTableId = state.entriesGameData.GetEntryObject().GetValue("game_table_id").ToString();
            string accessToken = state.access_token;

			try{
				JObject response = await RestInterface.GetGameTableById(gameTableId, accessToken, delay);

				if (response == null) {
					return null;
				}

				if ((int)response["statusCode"] == 200) {
					
					return (JObject)response.GetValue("body");
				}
        	} catch (Exception c) {

        	}
            return null;
        }

        public static Boolean IsGameClockStopped() {
            if (ApplicationState.TurboState.gametableGameData.GetClockTicking()) {
                return false;
            }

            return true;
        }

        public static Boolean IsTurboActive() {
            if (ApplicationState.TurboState.entriesGameData.GetActiveTurboValid()) {
                return true;
            }

            return false;
        }

        public static Boolean HaveValidAudioSync(ReceiveAudioSyncShared audioSyncShared) {
            // Returns true when a valid audio sync was received or the debug bypass is on, and
            // false only when both are off.
            if (!audioSyncShared.ReceivedValidAudioSync() && !audioSyncShared.BypassAudioSyncForDebug()) {
                return false;
            }

            return true;
        }

        public static async Task<JObject> OnTurbo() {
            JObject turbo = null;

            string accessToken = ApplicationState.TurboState.access_token;

            // Requests a turbo for "team". On a 200 reply the body updates the remaining turbo
            // count and an analytics event is logged. Otherwise null is returned and the state is
            // left unchanged.
            var response = await RestInterface.GoTurbo("team", accessToken);

            if (response != null && (int)response["statusCode"] == 200) {
                turbo = new JObject();

                turbo = (JObject)response.GetValue("body");
                ApplicationState.TurboState.entriesGameData.SetRemainingTurbos(turbo);
                AmplitudeEventProperties.TurboActivated();
            } 

            return turbo;
        }

        /// <summary>
        /// Keeps every top item in order. If the user's row is not among them, it finds the user's
        /// position mypos in myItems (0 if absent) and appends rows at indices mypos-1 to mypos+1,
        /// skipping ids already in the top list. Example: myItems ids [A, B, Me, C, D] give mypos 2
        /// and add B, Me and C; if B is already in the top list, only Me and C are added.
        /// </summary>
        public static JArray MergeLeaderboardItems(JArray topItems, JArray myItems) {

            TurboState state = ApplicationState.TurboState;

            JArray response = new JArray();

            Boolean foundMe = false;

            List<String> topIds = new List<string>();

            foreach(JObject item in topItems) {
                // IsItemMe parses each row's id with int.Parse, so every row needs an integer id.
                if (state.leaderboardGameData.IsItemMe(item)) {
                    foundMe = true;
                }

                topIds.Add(item.SelectToken("id").ToString());

                response.Add(item);
            }

            if (foundMe == false) {

                int i = 0;
                int mypos = 0;
                foreach(JObject item in myItems) {
                    if (state.leaderboardGameData.IsItemMe(item)) {
                        mypos = i;
                        break;
                    }
                    i++;
                }

                i = 0;
                foreach(JObject item in myItems) {
                
                    // i still advances for skipped rows, so the window stays tied to the original
                    // positions in myItems.
                    if (topIds.Contains(item.SelectToken("id").ToString())) {
						
						i++;
						continue;
					}

                    if (i > mypos - 2 && i < mypos + 2) {
                        response.Add(item);
                    }
                    i++;
                }

            }

            return response;
        }

        public static async Task<JArray> GetLeaderboardItems(int period, LeaderboardGroup group) {

            TurboState state = ApplicationState.TurboState;

            JArray response = new JArray();

            // The private and global groups merge a top list with the user's neighbourhood. Any
            // other group returns the following list unmerged.
            if (group == LeaderboardGroup.PRIVATE) {
                JArray topItems = await GetLeaderboardItemsAtLocation(period, "top_private");
                JArray myItems = await GetLeaderboardItemsAtLocation(period, "me_private");
                response = MergeLeaderboardItems(topItems, myItems);
            }
            else if (group == LeaderboardGroup.GLOBAL) {
                JArray topItems = await GetLeaderboardItemsAtLocation(period, "top");
                JArray myItems = await GetMyLeaderboardItems(period);
                response = MergeLeaderboardItems(topItems, myItems);
                
            } else {
                response = await GetLeaderboardItemsAtLocation(period, "following");
            }

            return response;
        }

        public static async Task<JArray> GetMyLeaderboardItems(int period) {
            return await GetLeaderboardItemsAtLocation(period, "me");
        }

        static async Task<JArray> GetLeaderboardItemsAtLocation(int period, string location) {
            TurboState state = ApplicationState.TurboState;

            string accessToken = ApplicationState.TurboState.access_token;
            // Periods 0 and 5 or higher use the game scope, and all other values, including
            // negatives, use the period scope. Example: period 3 gives "period" and period 5 gives
            // "game".
            string scope = (period >= 5 || period == 0) ? "game" : "period";
            // A null response, a non-200 status or an exception each yields an empty array.
            try{
                JObject response = await RestInterface.GetLeaderboard(accessToken, scope, location, period);

                if (response == null) {
                    return new JArray();
                }

                if ((int)response["statusCode"] == 200) {
                
                    return (JArray)response.GetValue("body");
                }
        	} catch(Exception e) {
        	    return new JArray();
        	}
			return new JArray();
        }
    }
}
