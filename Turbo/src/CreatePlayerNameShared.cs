/*
 * Creates a public entry on the server for the given game, with three zero athlete slots, no
 * players, audio and ads off, and an optional private leaderboard code. On a 200 response the
 * entry is stored in shared state and the game table is fetched into the audio sync. The entry's
 * access token is then published under "SaveAccessToken", and the stored entry is returned; a
 * missing response or any other status returns null.
 */
using System;
using Newtonsoft.Json.Linq;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using PubSubLib;
namespace Turbo
{
	public static class CreatePlayerNameShared
	{
		public static async Task<JObject> OnCreatePublicGameEntry ( JObject game, string privateLeaderboardCode = null ) {
			TurboState state = ApplicationState.TurboState;
			string game_table_id = game.SelectToken ( "id" ).ToString ();
			JArray athlete_ids = new JArray ();
			// The three zeros act as empty athlete slots in the new entry's athlete_ids.
			athlete_ids.Add ( 0 );
			athlete_ids.Add ( 0 );
			athlete_ids.Add ( 0 );

			JArray player_ids = new JArray();
			bool enable_audio = false;
			bool include_ads = false;
			var response = await RestInterface.CreatePublicEntry ( game_table_id, athlete_ids, state.DeviceId, player_ids, state.sport, enable_audio, include_ads, privateLeaderboardCode );

			if ( response == null ) {
				return null;
			}
			if ( (int)response [ "statusCode" ] == 200 ) {
				JObject gameEntry = (JObject)response.GetValue ( "body" );
				ApplicationState.TurboState.entriesGameData.SetEntryObject ( gameEntry );

				// Also fetch the game table
				JObject gameTable = await GameplayShared.GetGameTable();
				state.audioSync.SetStaticGameTable(gameTable);

				JObject obj = new JObject ();
				obj.Add ( "token", gameEntry.GetValue ( "access_token" ).ToString () );
				PubSub.Publish ( "SaveAccessToken", obj );
				// Returns whatever the entries store now holds, rather than the raw response body.
				return ApplicationState.TurboState.entriesGameData.GetEntryObject ();
			} 
			return null;
		}
	}
}
