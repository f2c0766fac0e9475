/*
 * Resolves a game deep link against the current session and then enters the game, brings the app
 * to the front, or asks the user to confirm a switch through a modal. JoinPublicGame fetches the
 * game list, checks the linked id, then tries the session checks in order. The confirm methods
 * subscribe a one-shot handler to the modal's event before publishing the modal. The two static
 * tokens hold the latest pending subscription per event, so a repeated link replaces a handler
 * rather than adding one. EnterGame creates the entry and then sends the link's q1 to q4 athletes.
 */
using System;
using System.Collections.Generic;
using PubSubLib;
using Newtonsoft.Json.Linq;

namespace Turbo
{
	public class DeepLinkHandlerUtility
	{
		/// <summary>
		/// Shared by both leaderboard dialogs, since they subscribe to the same
		/// join_private_leaderboard event.
		/// </summary>
		private static string pendingLeaderboardToken;
		private static string pendingGameToken;

		internal static void JoinPublicGame(Dictionary<string, string> o)
		{
			string game_id = o["game_id"];
			SelectGameShared.Instance.GetGames().ContinueWith (t => {
				if (ValidGameExists (t.Result, game_id)) {
					JObject game = new JObject ();
					game.Add ("id", game_id);

					string privateLeaderboardCode;
					// Left null when the link has no code; every same-game check requires a code,
					// so such a link falls through to the different-game check.
					o.TryGetValue ("private_leaderboard_code", out privateLeaderboardCode);

					// Order matters: the same-game checks run first, so the different-game check
					// only sees links that have no code or that name a different game. Example:
					// for the same game with no code, the first three checks fail,
					// IsUserInADifferentGame is false because the ids match, and the link enters
					// the game.
					if (IsUserInSameGameWithSamePrivateLeaderboard (privateLeaderboardCode, game_id)) {
						PubSub.Publish ("bring_android_app_to_front", null);
					} else if (IsUserInSameGameWithDifferentPrivateLeaderboard (privateLeaderboardCode, game_id)) {
						ConfirmSwitchingLeaderboard (privateLeaderboardCode);
					} else if (IsUserInSameGameWithoutPrivateLeaderboard (privateLeaderboardCode, game_id)) {
						ConfirmJoiningPrivateLeaderboard (privateLeaderboardCode);
					} else if (IsUserInADifferentGame (game_id)) {
						ConfirmSwitchingToADifferentGame (game, privateLeaderboardCode, o);
					} else {
						EnterGame (game, privateLeaderboardCode, o);
					}

				} else {
					ShowInvalidGameMessage ();
				}
			});
		}

		private static bool IsUserInSameGameWithSamePrivateLeaderboard (string privateLeaderboardCode, string externalGameId)
		{
			var stateHolder = ApplicationState.TurboState;
			// HasPrivateLeaderboard is not checked here; a matching code alone is enough to treat
			// the link as already applied.
			return privateLeaderboardCode != null &&
				stateHolder.gametableGameData != null &&
				stateHolder.access_token != null &&
				stateHolder.gametableGameData.GetExternalGameId () == externalGameId &&
				stateHolder.entriesGameData.PrivateLeaderboardCode == privateLeaderboardCode;
		}

		private static bool IsUserInSameGameWithDifferentPrivateLeaderboard (string privateLeaderboardCode, string externalGameId)
		{
			var stateHolder = ApplicationState.TurboState;
			return privateLeaderboardCode != null &&
				stateHolder.gametableGameData != null && 
				stateHolder.access_token != null && 
				stateHolder.gametableGameData.GetExternalGameId () == externalGameId && 
				stateHolder.entriesGameData.HasPrivateLeaderboard() &&
				stateHolder.entriesGameData.PrivateLeaderboardCode != privateLeaderboardCode;
		}

		private static void ConfirmSwitchingLeaderboard(string privateLeaderboardCode)
		{
			JObject switchingLeaderBoardBody = new JObject ();
			string joinToken = null;

            switchingLeaderBoardBody.Add("title_key", "dialog_title_default");
            switchingLeaderBoardBody.Add("message_key", "deeplink_confirm_switch_private_leaderboard");
            switchingLeaderBoardBody.Add("button_1_key", "button_yes");
            switchingLeaderBoardBody.Add("button_2_key", "button_no");
            switchingLeaderBoardBody.Add("event_1", "join_private_leaderboard");
			// The handler unsubscribes itself after its first run, so only one confirmation is
			// handled. If the user picks "no", the subscription stays until a later dialog
			// replaces it.
			if (pendingLeaderboardToken != null)
				PubSub.Unsubscribe (pendingLeaderboardToken);
			joinToken = PubSub.Subscribe ("join_private_leaderboard", async (JObject obj) => {
				// Chained with ContinueWith, so the branch runs on a task continuation rather than
				// the caller's thread; t.Result holds the fetched games array.
				if(await SettingsShared.UpdateEntryPrivateLeaderboard(privateLeaderboardCode))
				{
					PubSub.Publish ("show_refreshed_leaderboard", null);
				}
				PubSub.Unsubscribe (joinToken);
			});
			pendingLeaderboardToken = joinToken;

			PubSub.Publish ("show_deeplink_modal", switchingLeaderBoardBody);
		}

		private static bool IsUserInSameGameWithoutPrivateLeaderboard(string privateLeaderboardCode, string externalGameId)
		{
			var stateHolder = ApplicationState.TurboState;
			return privateLeaderboardCode != null &&
				stateHolder.gametableGameData != null &&
				stateHolder.access_token != null &&
				stateHolder.gametableGameData.GetExternalGameId () == externalGameId &&
				!stateHolder.entriesGameData.HasPrivateLeaderboard();
		}

		private static void ConfirmJoiningPrivateLeaderboard(string privateLeaderboardCode)
		{
			JObject joiningPrivateLeaderboardBody = new JObject ();
			string joinToken = null;

            joiningPrivateLeaderboardBody.Add("title_key", "dialog_title_default");
            joiningPrivateLeaderboardBody.Add("message_key", "deeplink_confirm_join_private_leaderboard");
            joiningPrivateLeaderboardBody.Add("button_1_key", "button_yes");
            joiningPrivateLeaderboardBody.Add("button_2_key", "button_no");
			joiningPrivateLeaderboardBody.Add("event_1", "join_private_leaderboard");
			// Subscribes to the same event name as the switch dialog. A pending subscription from
			// either dialog is removed before this one is added.
			if (pendingLeaderboardToken != null)
				PubSub.Unsubscribe (pendingLeaderboardToken);
			joinToken = PubSub.Subscribe ("join_private_leaderboard", async (JObject obj) => {
				if(await SettingsShared.UpdateEntryPrivateLeaderboard(privateLeaderboardCode))
				{
					PubSub.Publish ("show_refreshed_leaderboard", null);
				}
				PubSub.Unsubscribe (joinToken);
			});
			pendingLeaderboardToken = joinToken;

			PubSub.Publish ("show_deeplink_modal", joiningPrivateLeaderboardBody);
		}

		private static bool IsUserInADifferentGame (string externalGameId)
		{
			var stateHolder = ApplicationState.TurboState;
			// A known current external id is required, so a session whose game data has none falls
			// through to EnterGame.
			return stateHolder.gametableGameData != null && 
				stateHolder.access_token != null && 
				stateHolder.gametableGameData.GetExternalGameId () != null && 
				stateHolder.gametableGameData.GetExternalGameId () != externalGameId;
		}

		/// <summary>
		/// The athletes parameter receives the whole deep-link dictionary; EnterGame later reads
		/// only its q1 to q4 keys.
		/// </summary>
		private static void ConfirmSwitchingToADifferentGame(JObject game, string privateLeaderboardCode, Dictionary<string, string> athletes)
		{
			JObject joiningDifferantGameBody = new JObject ();
			string joinToken = null;

            joiningDifferantGameBody.Add("title_key", "dialog_title_default");
            joiningDifferantGameBody.Add("message_key", "deeplink_confirm_joining_new_game");
            joiningDifferantGameBody.Add("button_1_key", "button_yes");
            joiningDifferantGameBody.Add("button_2_key", "button_no");
			joiningDifferantGameBody.Add("event_1", "join_new_game");
			if (pendingGameToken != null)
				PubSub.Unsubscribe (pendingGameToken);
			// Unlike the leaderboard handlers, this one makes no server call; it enters the
			// captured game with the captured code and link parameters, then removes itself.
			joinToken = PubSub.Subscribe ("join_new_game", (JObject obj) => {
				EnterGame(game, privateLeaderboardCode, athletes);
				PubSub.Unsubscribe (joinToken);
			});
			pendingGameToken = joinToken;

			PubSub.Publish ("show_deeplink_modal", joiningDifferantGameBody);
		}

		private static void EnterGame(JObject game, string privateLeaderboardCode, Dictionary<string, string> athletes)
		{
			// An entry counts as created only when the result is a non-null token with child
			// values; otherwise the not-found modal is shown. rejoin_game is published without
			// waiting for AddAthletes to finish, since AddAthletes is async void.
			CreatePlayerNameShared.OnCreatePublicGameEntry(game, privateLeaderboardCode).ContinueWith(g => {
				if (g.Result != null && g.Result.HasValues) {
					AddAthletes(athletes);
					PubSub.Publish ("rejoin_game", null);
				} else {
					ShowInvalidGameMessage ();
				}
			});
		}

		/// <summary>
		/// Matches by comparing each game's id token as a string, and an empty list returns false.
		/// Each element is cast to JObject.
		/// </summary>
		internal static bool ValidGameExists(JArray games, string game_id)
		{
			foreach (var g in games) {
				JObject game = (JObject)g;

				if((string)game.SelectToken("id") == game_id)
					return true;
			}
			return false;
		}

		private static void ShowInvalidGameMessage()
		{
			JObject modelBody = new JObject ();
            modelBody.Add("title_key", "dialog_title_default");
            modelBody.Add("message_key", "deeplink_game_not_found");
            modelBody.Add("button_1_key", "button_yes");
            modelBody.Add("button_2_key", "button_no");
            // Uses the same modal channel as the confirm dialogs, but its first button raises
            // go_to_schedule instead of a join event.
            modelBody.Add("event_1", "go_to_schedule");
			PubSub.Publish ("show_deeplink_modal", modelBody);
		}

		private static async void AddAthletes(Dictionary<string, string> athletes)
		{
			// Builds a fixed four-slot array so each value keeps its position even when keys are
			// missing. Example: a link with q1 and q3 gives [q1, null, q3, null].
			JArray athleteIdArray = new JArray ();

			if (athletes.ContainsKey("q1"))
				athleteIdArray.Add(athletes ["q1"]);
			else
				athleteIdArray.Add(null);

			if (athletes.ContainsKey("q2"))
				athleteIdArray.Add(athletes ["q2"]);
			else
				athleteIdArray.Add(null);

			if (athletes.ContainsKey("q3"))
				athleteIdArray.Add(athletes ["q3"]);
			else
				athleteIdArray.Add(null);

            if (athletes.ContainsKey("q4"))
                athleteIdArray.Add(athletes["q4"]);
            else
                athleteIdArray.Add(null);

			if (athleteIdArray.Count > 0) {
				await DraftShared.UpdateAllAthletes (athleteIdArray);
			}
		}
	}
}
