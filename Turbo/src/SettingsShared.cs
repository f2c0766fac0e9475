/*
 * Gives settings values drawn from shared state: the matchup text, whether the user may create
 * private leaderboards, a derived creator leaderboard code, and a server update of the entry's
 * leaderboard code.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Turbo
{
	public static class SettingsShared
	{
		public static string GetFormattedMatchup()
		{
			var game = ApplicationState.TurboState.gametableGameData;
			if (game == null)
			{
				return "";
			}
			// The result reads as away short name, then " @ ", then home short name.
			return game.GetAwayTeamShortName() + " @ " + game.GetHomeTeamShortName();
		}

		public static bool CanUserCreatePrivateLeaderboards() {
			TurboState state = ApplicationState.TurboState;
			// A missing permission flag is treated as false.
			return (bool) ( state.userInfo.SelectToken ( "allowed_to_create_private_leaderboards" ) ?? false );
		}
		public static string GetCreatorPrivateLeaderboardCode() {
			TurboState state = ApplicationState.TurboState;
			string userId = (string) ( state.userInfo.SelectToken ( "id" ) );
			string gameExternalId = ( state.gametableGameData?.GetExternalGameId() ?? "unkown" ) + userId;
			// The code is the hash of the external game id joined to the user id, cast to uint so
			// it is never negative. A hash of -1 becomes 4294967295. With no game table, a fixed
			// fallback text stands in for the game id.
			return ( (uint) ( gameExternalId.GetHashCode() ) ).ToString ();
		}

		public static async System.Threading.Tasks.Task<bool> UpdateEntryPrivateLeaderboard( string privateLeaderboardCode ) {
			TurboState state = ApplicationState.TurboState;
			var response = await RestInterface.UpdateEntryPrivateLeaderboard ( state.access_token, privateLeaderboardCode );
			// Returns true only after a 200 response, once the returned entry has been stored.
			if ( response != null && (int)response [ "statusCode" ] == 200 ) {
				JObject entry = (JObject)response.GetValue ( "body" );
				state.entriesGameData.SetEntryObject ( entry );
				return true;
			} 
			return false;
		}
	}
}
