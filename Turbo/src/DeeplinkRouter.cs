/*
 * Routes an incoming link to the matching DeeplinkHandler action once a user is signed in. A link
 * can wait in DelayedDeepLink until RouteDelayedDeeplink finds a user id. HandlerForRoute then
 * expands short links, reduces the URI to a path-and-query string and picks a route by substring
 * tests. It hands the handler a case-insensitive dictionary built from path segments and query
 * pairs. A link that indexes a missing path segment is dropped without routing.
 */
using System;
using System.Collections.Generic;

namespace Turbo
{
    public class DeeplinkRouter
    {
        /// <summary>
        /// Holds a link waiting for sign-in; it is cleared as soon as it is routed, so a stored
        /// link is handled at most once.
        /// </summary>
        public static Uri DelayedDeepLink;

        /// <summary>
        /// Does nothing until both a stored link and a user id exist, so it must be called again
        /// after sign-in to deliver a waiting link.
        /// </summary>
        public static void RouteDelayedDeeplink()
        {
            if (DelayedDeepLink != null && UserShared.GetMyUserId() != null)
            {
                HandlerForRoute(DelayedDeepLink);
                // HandlerForRoute is async void and may return here before routing finishes, but
                // it has already received the URI, so clearing the field does not affect it.
                DelayedDeepLink = null;
            }
        }

        private async static void HandlerForRoute(Uri uri)
        {
            // Short links on this host are first expanded to their full URI, and routing continues
            // on the expanded result.
            if (uri.Host == "links.example")
            {
                uri = await SharedShare.UnfurlShortUrl(uri.AbsoluteUri);
            }

            string absoluteUri = NormalizedPathAndQuery(uri);
            try
            {
                // The tests run in this order because later ones are looser: "ticket_invite" also
                // contains "invite", and a private leaderboard invite also passes the plain
                // invite-and-game test. Matching is a case-sensitive substring search anywhere in
                // path or query, and a link that matches no test is ignored.
                if (absoluteUri.Contains("ticket_invite"))
                {
                    DeeplinkHandler.HandleTicketInvite(GetTicketInviteParams(absoluteUri));
                }
                else if (absoluteUri.Contains("invite") && absoluteUri.Contains("game") && absoluteUri.Contains("private_leaderboard"))
                {
                    DeeplinkHandler.HandleInviteToPrivateLeaderboardGame(GetParamsInviteToPrivateLeaderboardGame(absoluteUri));
                }
                else if (absoluteUri.Contains("invite") && absoluteUri.Contains("game"))
                {
					DeeplinkHandler.HandleInviteToGame(GetParamsInviteToGame(absoluteUri));
                }
                else if (absoluteUri.Contains("invite"))
                {
					DeeplinkHandler.HandleInviteToApp(GetParamsInviteToApp(absoluteUri));
                }
                else if (absoluteUri.Contains("profile") && absoluteUri.Contains("follow"))
                {
                    DeeplinkHandler.HandleMyProfile(GetParamsMyProfile(absoluteUri));
                }
                else if (absoluteUri.Contains("profile") && absoluteUri.Contains("view"))
                {
                    DeeplinkHandler.HandleTapOnLeaderboard(GetParamsTapOnLeaderboard(absoluteUri));
                }
				else if (absoluteUri.Contains("draft_link"))
				{
					DeeplinkHandler.HandleFinishDraft(GetParamsFinishDraft(absoluteUri));
				}
            }
            catch (IndexOutOfRangeException)
            {
                // A link with too few path segments is not routed.
            }
        }

        private static string NormalizedPathAndQuery(Uri uri)
        {
            // For the app's custom scheme, the first word after the scheme is parsed as the host,
            // so it is put back in front of the path. A custom-scheme link to invite/42 gives
            // "/invite/42", the same shape an https link yields.
            if(uri.Scheme == "com.meltania.inplay")
            {
                return "/" + uri.Host + uri.PathAndQuery;
            }

            return uri.PathAndQuery;
        }

        /// <summary>
        /// Adds the sixth path segment to the game invite values. Splitting
        /// "/invite/42/game/7/private_leaderboard/ABC" on '/' gives an empty first entry, so
        /// comps[2] is "42", comps[4] is "7" and comps[6] is "ABC".
        /// </summary>
        private static Dictionary<string, string> GetParamsInviteToPrivateLeaderboardGame(string param)
        {
            Dictionary<string, string> componentInfo = GetParamsInviteToGame(param);
            string[] comps = GetPathStringFromUrl(param).Split('/');
            componentInfo.Add("private_leaderboard_code", comps[6]);
            return componentInfo;
        }

        private static Dictionary<string, string> GetParamsInviteToGame(string param)
        {
            Dictionary<string, string> componentInfo = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string[] comps = GetPathStringFromUrl(param).Split('/');
            // Index 0 is the empty string before the leading slash. A path with too few segments
            // throws IndexOutOfRangeException, which HandlerForRoute catches.
            componentInfo.Add("user_id", comps[2]);
            componentInfo.Add("game_id", comps[4]);
            return componentInfo;
        }

        private static Dictionary<string, string> GetParamsInviteToApp(string param)
        {
            Dictionary<string, string> componentInfo = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string[] comps = GetPathStringFromUrl(param).Split('/');
            componentInfo.Add("user_id", comps[2]);
            return componentInfo;
        }

        private static Dictionary<string, string> GetParamsMyProfile(string param)
        {
            Dictionary<string, string> componentInfo = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string[] comps = GetPathStringFromUrl(param).Split('/');
            componentInfo.Add("user_id", comps[2]);
            return componentInfo;
        }

        /// <summary>
        /// Ticket invites carry all their values in the query string; path segments are not read.
        /// </summary>
        private static Dictionary<string, string> GetTicketInviteParams(string param)
        {
            string queryStrings = GetQueryParameterStringFromUrl(param);
            string[] comps = queryStrings.Split('&');
            return QueryStringToQueryPairs(comps);
        }

        private static Dictionary<string, string> GetParamsTapOnLeaderboard(string param)
        {
            string originalPath = GetPathStringFromUrl(param);
            string originalQuery = GetQueryParameterStringFromUrl(param);
            string[] pairs = originalQuery.Split('&');
            string[] pathComps = originalPath.Split('/');
            Dictionary<string, string> parameters = QueryStringToQueryPairs(pairs);
            // The path's user id is added after the query pairs, in a dictionary whose keys
            // compare without regard to case.
            parameters.Add("user_id", pathComps[2]);
            return parameters;
        }

		private static Dictionary<string, string> GetParamsFinishDraft(string param)
		{
			string originalPath = GetPathStringFromUrl(param);
			string originalQuery = GetQueryParameterStringFromUrl(param);
			string[] pairs = originalQuery.Split('&');
            // For a path like "/draft_link/7" this takes "7" as the game id.
            string identifier = originalPath.Split('/')[2];
			Dictionary<string, string> parameters = QueryStringToQueryPairs(pairs);
            parameters.Add("game_id", identifier);
			return parameters;
		}
        /// <summary>
        /// Splits each "key=value" item on '='. Items without '=' are skipped, a repeated key keeps
        /// its first value, and a value containing '=' is cut at that sign. No URL decoding is
        /// done.
        /// </summary>
        private static Dictionary<string, string> QueryStringToQueryPairs(string[] queries)
        {
            Dictionary<string, string> queryPairs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var query in queries)
            {
                string[] pair = query.Split('=');
                if (pair.Length >= 2 && !queryPairs.ContainsKey(pair[0]))
                {
                    queryPairs.Add(pair[0], pair[1]);
                }
            }
            return queryPairs;
        }

        private static string GetPathStringFromUrl(String url)
        {
            // Everything before the first '?' is the path; a string without '?' is returned whole.
            string[] urlComponents = url.Split('?');
            return urlComponents[0];
        }

        private static string GetQueryParameterStringFromUrl(String url)
        {
            string[] urlComponents = url.Split('?');
            if (urlComponents.Length > 1)
            {
                return urlComponents[1];
            }
            // With no '?' the path itself is returned and parsed as query text, so only '=' signs
            // inside path segments would produce pairs. Anything after a second '?' is dropped.
            return urlComponents[0];
        }
    }
}
