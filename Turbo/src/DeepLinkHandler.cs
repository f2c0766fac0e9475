/*
 * Turns parsed deep-link parameters into app actions. Invite and tap handlers follow the user
 * named by user_id, then either join a game through DeepLinkHandlerUtility.JoinPublicGame or open
 * that user's profile; the ticket handler passes on an invite code. Every handler except
 * HandleTicketInvite and HandleFinishDraft reads o["user_id"] with the indexer, so a link without
 * that key throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using PubSubLib;
using Newtonsoft.Json.Linq;

namespace Turbo
{
	public class DeeplinkHandler
	{
        internal static void HandleInviteToPrivateLeaderboardGame(Dictionary<string, string> o)
        {
            ProfilesShared.Follow(o["user_id"], false);

            DeepLinkHandlerUtility.JoinPublicGame(o);
        }


        internal static void HandleInviteToGame(Dictionary<string, string> o)
        {
            ProfilesShared.Follow(o["user_id"], false);
            DeepLinkHandlerUtility.JoinPublicGame(o);
        }

        internal static void HandleTicketInvite(Dictionary<string, string> o)
        {
            if(o.ContainsKey("invite_code"))
            {
                TicketsShared.OnInviteFulfilled(o["invite_code"]);
            }
        }

        internal static void HandleInviteToApp(Dictionary<string, string> o)
        {
            ProfilesShared.Follow(o["user_id"], true);
        }

        internal static async void HandleMyProfile(Dictionary<string, string> o)
        {
            string user_id = o["user_id"];
            // Only this handler awaits the follow, and it opens the profile only when the follow
            // returns non-null; the other handlers start the follow and move on without waiting.
            var resp = await ProfilesShared.Follow(user_id, false);
            if(resp != null)
            {
                RouteToProfilePage(user_id);
            }
        }

        internal static void HandleTapOnLeaderboard(Dictionary<string, string> o)
        {
            string user_id = o["user_id"];
            ProfilesShared.Follow(user_id, false);

            RouteToProfilePage(user_id);
        }

        internal static void RouteToProfilePage(string user_id)
        {
            // When GetUserById returns null nothing is shown; otherwise the profile event is
            // published from the task's continuation once the user loads.
            var userTask = ProfilesShared.GetUserById(user_id);
            if (userTask != null)
				userTask.ContinueWith(t =>
				{
					JObject followResult = userTask.Result;
					PubSub.Publish("show_user_profile", ProfilesShared.NormalizeUser(followResult));
				});
        }

		internal static void HandleFinishDraft(Dictionary<string, string> o)
		{
			DeepLinkHandlerUtility.JoinPublicGame(o);
		}
	}
}
