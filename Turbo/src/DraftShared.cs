/*
 * Supports the draft screen. It loads the game table's athletes into shared state, pairs each
 * athlete_ids slot of the stored entry with its athlete object, ranks candidates by average
 * fantasy points, and sends slot changes to the server. Status helpers sort an athlete into in
 * play, inactive, or neither, and pick a label, reason, color and image from that. Most methods
 * read or write ApplicationState.TurboState, and GetAllDraftInfo, UpdateAthletes and CreateGameIds
 * need an entry with an athlete_ids array already stored. Server calls return null when there is
 * no response or the status is not 200.
 */
using System;
using Newtonsoft.Json.Linq;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace Turbo
{
	public static class DraftShared
	{
		public static bool hasCalledTutorial = false;

		/// <summary>
		/// Starts as true until SetPreloadImages changes it.
		/// </summary>
		private static bool preloadDraftImages = true;

        public static bool PreloadImages(){
            return preloadDraftImages;
        }

        public static void SetPreloadImages( bool preload ){
            DraftShared.preloadDraftImages = preload;
        }

		/// <summary>
		/// Returns the text before the first comma: "Smith, John" gives "Smith", and a name with no
		/// comma comes back whole.
		/// </summary>
		public static string FormatLastName( string full_name ) {
			string[] name_pair = full_name.Split ( ',' );
			if ( name_pair.Length > 0 ) {
				return name_pair [ 0 ];
			} else {
				return full_name;
			}
		}

		/// <summary>
		/// Athletes are fetched only while the cached list is empty. When athlete_ids is empty,
		/// four null slots are appended to the stored entry's own array, because the indexer
		/// returns that array and not a copy.
		/// </summary>
		public static async Task<JObject> GetAllDraftInfo() {
			TurboState state = ApplicationState.TurboState;
			if ( state.athletesGameData.GetAthletesList ().Count <= 0 ) {
				await GetTeamAthletes();
			}

			JArray entryObject = (JArray)state.entriesGameData.GetEntryObject ()["athlete_ids"];
			if (entryObject.Count <= 0)
			{
				entryObject.Add(null);
				entryObject.Add(null);
				entryObject.Add(null);
				entryObject.Add(null);
			}
			return SortArray (Swap (entryObject));
		}

		/// <summary>
		/// Ranks teamList by average fantasy points, highest first. Athletes without a value use
		/// float.MinValue, so they go to the end, and OrderByDescending is stable, so ties keep
		/// their earlier order.
		/// </summary>
		private static JObject SortArray( JObject games ) {
			JArray fantasySortedGames = new JArray(
				( (JArray)games.SelectToken ( "teamList" ) ).OrderByDescending ( obj => !obj.SelectToken ( "all_time_stats.turbo_average_fantasy_points_per_game" ).IsNullOrEmpty () ? (float)obj.SelectToken ( "all_time_stats.turbo_average_fantasy_points_per_game" ) : float.MinValue )
			);
			games [ "teamList" ] = fantasySortedGames;
			return games;
		}

		/// <summary>
		/// Returns an object with gameList, one athlete per slot in slot order, and teamList, a
		/// deep clone of the cached athletes, so the later sort does not reorder the cache. A slot
		/// that is null, or whose integer id matches no athlete (for example 0), becomes an empty
		/// object.
		/// </summary>
		private static JObject Swap( JArray game_ids ) {
			JArray gameList = new JArray ();
			JArray teamList = (JArray)ApplicationState.TurboState.athletesGameData.GetAthletesList ().DeepClone();

			foreach ( JToken id in game_ids ) {
				JObject game = new JObject ();
				if ( id.Type == JTokenType.Integer ) {
					for ( int i = 0; i < teamList.Count; i++ ) {
						JObject curr = (JObject)teamList [ i ];
						// Empty athlete objects are skipped before their id is read.
						if ( curr.Count > 0 && (int)curr [ "id" ] == (int)id ) {
							game = curr;
							break;
						}
					}
				}
				gameList.Add ( game );
			}
			JObject temp = new JObject ();
			temp.Add ( "gameList", gameList );
			temp.Add ( "teamList", teamList );
			return temp;
		}

		/// <summary>
		/// Returns true if at least one slot holds a non-empty object. An empty list, or a list of
		/// empty objects, gives false.
		/// </summary>
		public static bool HasLineupItems(JArray lineupList)
		{
			if (lineupList.Count > 0)
			{
				foreach (var athlete in lineupList)
				{
					if (!((JObject)athlete).IsNullOrEmpty())
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A missing id counts as -1 on both sides, so an athlete without an id matches any lineup
		/// player that also lacks one.
		/// </summary>
		public static bool IsPlayerInLineup(JObject athlete, List<JObject> lineup)
		{
			int athlete_id = !athlete.SelectToken("id").IsNullOrEmpty() ? (int)athlete.SelectToken("id") : -1;
			foreach (JObject player in lineup)
			{
				var player_id = !player.SelectToken("id").IsNullOrEmpty() ? (int)player.SelectToken("id") : -1;
				if (player_id == athlete_id)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the position the athlete would take if added to the lineup and ranked by average
		/// fantasy points, highest first. With a lineup at 20 and 10 and an athlete at 15, the
		/// order is 20, 15, 10, giving 1. The athlete is appended last and the sort is stable, so
		/// ties place it after equal players. An existing entry with the same id is found first.
		/// </summary>
		public static int FindIndexInLineup( JObject athlete, JArray bottomLineup ) {
			// Get the players and sort them by fantasy points
			JArray freshLineUp = new JArray ( bottomLineup );
			freshLineUp.Add ( athlete );
			JArray fantasySortedGames = new JArray(
				freshLineUp.OrderByDescending ( obj => !obj.SelectToken ( "all_time_stats.turbo_average_fantasy_points_per_game" ).IsNullOrEmpty () ? (float)obj.SelectToken ( "all_time_stats.turbo_average_fantasy_points_per_game" ) : float.MinValue )
			);

			// Find the index of the new athletes if it exists
			int count = 0;
			foreach ( JObject player in fantasySortedGames ) {
				if ( (int)athlete.SelectToken ( "id" ) == (int)player.SelectToken ( "id" ) ) {
					return count;
				}
				count++;
			}
			return count;
		}

		public static async Task<JArray> GetTeamAthletes() {
			TurboState state = ApplicationState.TurboState;
			var response = await RestInterface.GetAthletesForGameTable ( state.entriesGameData.GetGameTableId () );
			if ( response == null ) {
				return null;
			}
			if ( (int)response [ "statusCode" ] == 200 ) {
				JArray gameDataList = (JArray)response.GetValue ( "body" );
				// Returns whatever SetAthletesList gives back for the body.
				return state.athletesGameData.SetAthletesList ( gameDataList );
			} 
			return null;
		}

		public static async Task<JArray> OnAthleteAdded ( JObject teamAthleteData, int quarter ) {
			TurboState state = ApplicationState.TurboState;
			return await UpdateAthletes ( teamAthleteData, quarter );
		}

		/// <summary>
		/// Sends the whole slot array as given. On success the new entry is stored and an empty
		/// array signals success.
		/// </summary>
		internal static async Task<JArray> UpdateAllAthletes ( JArray gameIds ) {
			TurboState state = ApplicationState.TurboState;
			var response = await RestInterface.UpdateEntry ( state.access_token, gameIds );
			if ( response == null ) {
				return null;
			}
			if ( (int)response [ "statusCode" ] == 200 ) {
				JObject gameEntry = (JObject)response.GetValue ( "body" );
				state.entriesGameData.SetEntryObject ( gameEntry );
				return new JArray ();
			} 
			return null;
		}

		/// <summary>
		/// Builds the slot array with one quarter replaced. On a 200 it stores the returned entry
		/// and records an analytics event with that quarter and the ids sent.
		/// </summary>
		private static async Task<JArray> UpdateAthletes(JObject teamAthleteData, int quarter)
		{
			TurboState state = ApplicationState.TurboState;
			string access_token = state.access_token;
			JArray gameIds = CreateGameIds(teamAthleteData, quarter);

			var response = await RestInterface.UpdateEntry(access_token, gameIds);
            if ( response == null ) {
                return null;
            }
			if ((int)response["statusCode"] == 200)
			{
				JObject gameEntry = (JObject)response.GetValue("body");
				state.entriesGameData.SetEntryObject(gameEntry);
                AmplitudeEventProperties.AthleteSelected ( quarter, gameIds );
				return new JArray ();
			}
			return null;
		}

		/// <summary>
		/// Returns the seconds left of the animation. For example, a start 1.5 s ago with
		/// animationTime 2.0 gives 0.5, and the result goes negative once the time has passed.
		/// </summary>
		public static double ReturnTimeDifference(DateTime startTime, double animationTime)
		{
			TimeSpan newTimer = DateTime.UtcNow - startTime;
			double timeDiff = newTimer.TotalMilliseconds / 1000.0;
			return animationTime - timeDiff;
		}

		/// <summary>
		/// Copies the stored slots, so the stored entry only changes after the server replies. The
		/// quarter is a zero-based slot index. A negative value leaves every slot unchanged, and an
		/// index past the end throws. For example, slots [5, null, 8, null] with quarter 1 and
		/// athlete id 12 give [5, 12, 8, null]; an empty athlete object sets that slot to null.
		/// </summary>
		private static JArray CreateGameIds(JObject teamAthleteData, int quarter)
		{
			JArray temp = new JArray();
			foreach (JToken a in (JArray)ApplicationState.TurboState.entriesGameData.GetEntryObject()["athlete_ids"])
			{
				temp.Add(a);
			}
			if (quarter >= 0)
			{
				if (((JContainer)teamAthleteData).Count > 0)
				{
					temp[quarter] = teamAthleteData["id"];
				}
				else
				{
					temp[quarter] = null;
				}
			}
			return temp;
		}

		/// <summary>
		/// A latest clock of exactly 0.0 means the current period is treated as over, so drafting
		/// targets the next one. Period 2 with the clock at 0 gives 3.
		/// </summary>
		public static int GetCurrentPeriodForDraft()
		{
			TurboState state = ApplicationState.TurboState;
			int currentPeriod = state.gametableGameData.GetCurrentPeriod();
			if (state.gametableGameData.GetLatestGameClock().Equals(0.0))
			{
				return currentPeriod + 1;
			}
			return currentPeriod;
		}

		public static bool CanUserDraft () {
			TurboState state = ApplicationState.TurboState;
			// Uses the game table held by the audio sync, which OnCreatePublicGameEntry stores.
			return ScheduleShared.CanUserDraft ( state.audioSync.GetStaticGameTable () );
		}
        
		public static string TimeUntilUserCanDraft () {
			TurboState state = ApplicationState.TurboState;
			return ScheduleShared.TimeUntilUserCanDraft ( state.audioSync.GetStaticGameTable () );
		}
		
		public static Boolean IsAthleteInPlay(JObject athlete) {
			TurboState state = ApplicationState.TurboState;
			return state.athletesGameData.IsOnCourt(athlete);
		}

		/// <summary>
		/// Only an explicit false "active" flag on an athlete that is not in play counts as
		/// inactive. A missing or empty flag counts as active.
		/// </summary>
		public static Boolean IsAthleteActive( JObject athlete ) {
			return IsAthleteInPlay ( athlete ) || athlete.SelectToken ( "active" ).IsNullOrEmpty() || (bool)athlete.SelectToken ( "active" );
		}

		public static Boolean AthleteHasStatus( JObject athlete ) {
			return IsAthleteInPlay ( athlete ) || !IsAthleteActive( athlete );
		}

		/// <summary>
		/// In play is checked first, and then reads on court or starter depending on whether the
		/// game has officially started. Inactive comes next, and anything else gets a single space.
		/// </summary>
		public static StringKey AthleteStatusDescription( JObject athlete ) {
			if ( IsAthleteInPlay ( athlete ) ) {
				TurboState state = ApplicationState.TurboState;
                if( state.gametableGameData.HasGameOfficiallyStarted() ){
                    return StringKey.draft_status_on_court;
                }else{
                    return StringKey.draft_status_starter;
                }
			}
            if( !IsAthleteActive( athlete ) )
			{
				return StringKey.draft_status_inactive;
			}
            return StringKey.single_space_string;//This is an extremely hacky way to get around a bug in the client where it scraps the LineWidth values and ignores them when we have an empty string here.
		}

        /// <summary>
        /// Returns null for athletes that are in play, active, or inactive without a reason.
        /// </summary>
        public static string AthleteStatusReason( JObject athlete ){
            //If we aren't in play and we are not active with a reason specified
            if( !IsAthleteInPlay(athlete) && !IsAthleteActive(athlete) && !athlete.SelectToken("not_playing_reason").IsNullOrEmpty() )
            {
                return (string) athlete.SelectToken("not_playing_reason");
            }

            return null;
        }

        /// <summary>
        /// In-play and active athletes share the first color, and only inactive athletes get the
        /// second.
        /// </summary>
        public static String AthleteStatusColor(JObject athlete)
        {
			if ( IsAthleteInPlay ( athlete ) )
			{
                return "#0e7ff9";
			}
            if( !IsAthleteActive( athlete ) )
			{
                return "#e11647";
			}
            return "#0e7ff9";
		}

		/// <summary>
		/// Only in-play athletes get an image name; every other athlete gets an empty string.
		/// </summary>
		public static string AthleteStatusImage (JObject athlete)
		{
			if ( IsAthleteInPlay ( athlete ) ) {
				return "draft_star";
			} 
            return "";
		}
    

	}
}
