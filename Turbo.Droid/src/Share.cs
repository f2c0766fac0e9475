/*
 * Builds share messages for a ticket invite, the user's profile, and a public game with or without
 * a private leaderboard, then opens the Android chooser for each. Every share method follows the
 * same path: read the user and game ids from ApplicationState.TurboState, build an https link from
 * the localized host and a path, append an encoded custom-scheme deeplink and the localized
 * fallback query, shorten it with SharedShare.ShortenUrl, and put the text and subject on an
 * ACTION_SEND intent. Only the ticket invite share attaches a broadcast callback, which
 * ActionSendReceiver turns into a call on the Tickets screen.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Android.App;
using Android.Content;
using System.Net;

namespace Turbo.Droid
{
    public static class Share
    {
        /// <summary>
        /// The ticket and invite objects are used only for the callback ids; the link itself is
        /// built from inviteCode alone.
        /// </summary>
        internal static async Task ShareTicketInvite(Context context, string inviteCode, JObject ticket, JObject invite)
        {
            Intent intent = new Intent(Intent.ActionSend);
            var turboState = ApplicationState.TurboState;

            var userId = turboState.userInfo?.SelectToken("id")?.ToString();
            var host = Host();
            var fallback = Fallback();
            var subjectString = "";

            // Get the displayname
            var subjectUser = UserShared.GetLocalUserDisplayName();

            // For the share ticket we need the user's real displayName
            if (subjectUser == "anonymous") { subjectUser = "me"; }
            subjectString = string.Format(AndroidLocalizer.StringForKey(StringKey.share_ticket_invite_from_user), subjectUser);

            string pathAndQuery = "/ticket_invite?invite_code=" + inviteCode;
            string rawUrl = "https://" + host + pathAndQuery + "&" + DeeplinkQuery(pathAndQuery) + "&" + fallback;

            rawUrl = await SharedShare.ShortenUrl(rawUrl);

            var bodyString = new System.Text.StringBuilder();
            bodyString.AppendLine(subjectString);
            bodyString.AppendLine(rawUrl);


            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, bodyString.ToString());
            intent.PutExtra(Intent.ExtraSubject, subjectString);
            
            // The ticket and invite ids travel on an explicit broadcast to ActionSendReceiver.
            var callbackIntent = new Intent(context, typeof(ActionSendReceiver));
            callbackIntent.PutExtra("type", "share_ticket");
            callbackIntent.PutExtra("ticket_id", TicketsShared.GetUserTicketId(ticket));
            callbackIntent.PutExtra("invite_id", TicketsShared.GetInviteId(invite));
            // With request code 0 and UpdateCurrent, a later ticket share reuses this
            // PendingIntent and overwrites its extras, so only the latest ids are delivered.
            // Passing its IntentSender to CreateChooser makes Android fire the broadcast when the
            // user picks a target app, not when the message is actually sent.
            var pendingIntent = PendingIntent.GetBroadcast(context, 0, callbackIntent, PendingIntentFlags.UpdateCurrent);

            // Share it!
            context.StartActivity(Intent.CreateChooser(intent, AndroidLocalizer.StringForKey(StringKey.share_ticket_action_sheet_title), pendingIntent.IntentSender));
        }

        internal static async Task ShareMyProfile(Context context)
        {
            Intent intent = new Intent(Intent.ActionSend);

            var subject = AndroidLocalizer.StringForKey(StringKey.share_profile_subject);

            var turboState = ApplicationState.TurboState;

            var userId = turboState.userInfo?.SelectToken("id")?.ToString();

            var host = Host();
            var fallback = Fallback();

            var path = "/";

            if (userId != null)
            {
                path = "/profile/" + userId  + "/follow";
            }

            // This path carries no query yet, so '?' starts the query string, unlike the ticket
            // invite link.
            string rawUrl = "https://" + host + path + "?" + DeeplinkQuery(path) + "&" + fallback;

            rawUrl = await SharedShare.ShortenUrl(rawUrl);

            var bodyString = new System.Text.StringBuilder();
            bodyString.AppendLine(AndroidLocalizer.StringForKey(StringKey.share_profile_body));
            bodyString.AppendLine(rawUrl);


            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, bodyString.ToString());
            intent.PutExtra(Intent.ExtraSubject, subject);

            // Share it!
            context.StartActivity(Intent.CreateChooser(intent, AndroidLocalizer.StringForKey(StringKey.share_profile_screen_title)));
        }

        internal static async Task SharePublicGameWithPrivateLeaderboard(Context context, string privateLeaderboardCode)
        {
            Intent intent = new Intent(Intent.ActionSend);

            var subject = AndroidLocalizer.StringForKey(StringKey.android_share_private_leaderboard_subject);
            var turboState = ApplicationState.TurboState;

            var userId = turboState.userInfo?.SelectToken("id")?.ToString();
            var gametableId = turboState.gametableGameData?.GetExternalGameId();

            var host = Host();
            var fallback = Fallback();

            var path = "/";
            var bodyString = AndroidLocalizer.StringForKey(StringKey.share_public_game_body);

            // All three ids are needed for the private-leaderboard path and the matchup body; if
            // any is missing, the message falls back to the public game body and a root link,
            // while the subject stays the private-leaderboard one.
            if (userId != null && gametableId != null && privateLeaderboardCode != null)
            {
                path = "/invite/" + userId + "/game/" + gametableId + "/private_leaderboard/" + privateLeaderboardCode;
                var matchup = SettingsShared.GetFormattedMatchup().ToUpper();
                bodyString = string.Format(AndroidLocalizer.StringForKey(StringKey.share_private_leaderboard_body), matchup);
            }

            string rawUrl = "https://" + host + path + "?" + DeeplinkQuery(path) + "&" + fallback;

            rawUrl = await SharedShare.ShortenUrl(rawUrl);

            var messageString = new System.Text.StringBuilder();
            messageString.AppendLine(bodyString);
            messageString.AppendLine(rawUrl);

            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, messageString.ToString());
            intent.PutExtra(Intent.ExtraSubject, subject);

            // Share it!
            context.StartActivity(Intent.CreateChooser(intent, AndroidLocalizer.StringForKey(StringKey.android_share_private_leaderboard_title)));
        }

        internal static async Task SharePublicGame(Context context)
        {
            Intent intent = new Intent(Intent.ActionSend);

            var subject = AndroidLocalizer.StringForKey(StringKey.android_share_public_game_subject);
            var turboState = ApplicationState.TurboState;

            var userId = turboState.userInfo?.SelectToken("id")?.ToString();
            var gametableId = turboState.gametableGameData?.GetExternalGameId();

            var host = Host();
            var fallback = Fallback();

            var path = "/";

            // Both ids are required; otherwise the link points at the root path and the body text
            // is unchanged.
            if (userId != null && gametableId != null)
            {
                path = "/invite/" + userId + "/game/" + gametableId;
            }

            string rawUrl = "https://" + host + path + "?" + DeeplinkQuery(path) + "&" + fallback;

            rawUrl = await SharedShare.ShortenUrl(rawUrl);

            var bodyString = new System.Text.StringBuilder();
            bodyString.AppendLine(AndroidLocalizer.StringForKey(StringKey.share_public_game_body));
            bodyString.AppendLine(rawUrl);

            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, bodyString.ToString());
            intent.PutExtra(Intent.ExtraSubject, subject);

            // Share it!
            context.StartActivity(Intent.CreateChooser(intent, AndroidLocalizer.StringForKey(StringKey.android_share_public_game_title)));
        }

        /// <summary>
        /// Host and fallback both come from localized strings, so changing those resources changes
        /// every shared link.
        /// </summary>
        private static string Host()
        {
            return AndroidLocalizer.StringForKey(StringKey.share_profile_url_production);
        }

        private static string Fallback()
        {
            return AndroidLocalizer.StringForKey(StringKey.share_deeplink_fallback_production);
        }

        private static string DeeplinkQuery(string pathAndQuery)
        {
            var deeplink = "exampleapp:/" + pathAndQuery;
            var deeplinkQuery = "adjust_deeplink=" + WebUtility.UrlEncode(deeplink);
            return deeplinkQuery;
        }

    }
    
    // When the user sends an invite we want to ensure that the ticket carousel refreshes so this receiver
    // triggers that behavior.
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class ActionSendReceiver : BroadcastReceiver
    {
        /// <summary>
        /// Acts only on share_ticket broadcasts and only while a Tickets activity is the current
        /// one; any other broadcast, or the same one arriving on another screen, is dropped. The
        /// ids are read back with GetStringExtra.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        {
            var type = intent.GetStringExtra("type");

            if (type == "share_ticket" && DeviceState.currentActivity is Tickets)
            {
                var currentActivity = (Tickets)DeviceState.currentActivity;

                var ticketId = intent.GetStringExtra("ticket_id");
                var inviteId = intent.GetStringExtra("invite_id");

                currentActivity.OnSharedInvite(ticketId, inviteId);
            }
        }
    }

}
