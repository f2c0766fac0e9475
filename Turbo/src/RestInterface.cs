/*
 * Wraps the game's HTTP JSON API and a few static JSON files in one class of static async calls.
 * Every public wrapper builds a path or absolute URL, plus an optional JSON body, and hands it to
 * one of four private senders (GET, POST, PATCH, or an unauthenticated absolute GET). Each sender
 * returns a JObject envelope holding "statusCode" and "body". It returns null when sending or
 * parsing throws. For non-2xx replies, a sender may publish the envelope on the
 * "show_error_message" PubSub channel, and it reports the failure to Amplitude. ReturnErrorMessage
 * builds the text for those analytics reports from the envelope.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Threading;
using PubSubLib;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Uniforms.Amplitude;

namespace Turbo
{
    /// <summary>
    /// Stateless static facade. The only shared inputs are
    /// ApplicationState.TurboState.server_address, which prefixes relative paths, and
    /// TurboState.AudioDelay, which GoTurbo reads.
    /// </summary>
    public class RestInterface
    {
        /// <summary>
        /// Sends a GET to server_address + uri and wraps the reply as {statusCode, body}. A null
        /// authBearer sends no Authorization header. When publishError is false, non-2xx replies
        /// are still reported to analytics but are not shown to the user. Callers can tell the
        /// cases apart: null means a transport or parse failure, and an envelope with a non-2xx
        /// statusCode means the server rejected the call.
        /// </summary>
        static async Task<JObject> GetRequest(string uri, string authBearer, bool publishError = true, int timeout=15)
        {
            var cancellationTokenSource = new CancellationTokenSource() ;
            var client = new HttpClient(){};

            try
            {
                // uri is concatenated straight onto server_address with no separator handling, so
                // every wrapper passes a path that starts with a slash.
                var request = new HttpRequestMessage(HttpMethod.Get, ApplicationState.TurboState.server_address + uri);

                if (authBearer != null)
                {
                    // The header is put on this request message rather than on the client, so it
                    // applies only to this call.
                    request.Headers.Add("Authorization","bearer " + authBearer);
                }

                var resp = await client.SendAsync(request,HttpCompletionOption.ResponseContentRead,cancellationTokenSource.Token);

                // This log line runs only after the response has arrived, so a request that throws
                // while sending is never logged as "Calling".
                Log.As.Info("Calling: " + ApplicationState.TurboState.server_address + uri);

                JObject response = new JObject();
                // GetHashCode on the HttpStatusCode enum yields its underlying numeric value, so
                // NotFound becomes 404 in the envelope.
                response.Add("statusCode",resp.StatusCode.GetHashCode());

                // An empty or non-JSON body makes JToken.Parse throw. That exception lands in the
                // general catch below, so the caller gets null even when the status was 2xx.
                var responseBody = JToken.Parse(await resp.Content.ReadAsStringAsync());
                // Arrays and objects are kept as their own JSON types. A bare scalar body such as
                // "ok" is not an array, goes to JObject.Parse, throws, and also ends in the
                // general catch.
                if (responseBody is JArray)
                {
                    response.Add("body",JArray.Parse(responseBody.ToString()));
                }
                else
                {
                    response.Add("body",JObject.Parse(responseBody.ToString()));
                }
                
                int statusCode = resp.StatusCode.GetHashCode();
                // Only 200 to 299 counts as success. A 304 or 404, for example, takes the error
                // path but is still returned to the caller.
                if (statusCode < 200 || statusCode > 299)
                {
                    if (publishError)
                    {
                        // Subscribers receive the whole envelope, so they can read body.errors
                        // themselves.
                        PubSub.Publish("show_error_message", response);
                    }
                    
                    // Analytics reporting does not depend on publishError; every non-2xx reply is
                    // recorded with the URI and a summary from ReturnErrorMessage.
                    AmplitudeEventProperties.RestRequestError(uri, ReturnErrorMessage(response));
                }
                return response;
                
            }
            catch (WebException ex)
            {
                Log.As.Error($"GetRequest - WebException: {uri}", ex);

                // Only a ConnectFailure shows the user-facing message. Other WebException statuses
                // are logged and fall through to return null.
                if (ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    //Send error mesage if there is a connection error
                    ErrorHandling.PublishCustomErrorMessage("Could not connect to the Server.");
                    AmplitudeEventProperties.RestRequestError(uri, ex.Message);
                }
            }
            catch (AggregateException ex)
            {
                Log.As.Error($"GetRequest - AggregateException: {uri}", ex);
                // Each inner exception is logged separately, so the messages of multiple failures
                // wrapped together are all kept.
                foreach (var inner in ex.InnerExceptions)
                {
                    Log.As.Info(inner.Message);
                }
            }
            catch (Exception ex)
            {
                // This catches everything else, including JSON parse errors from the response
                // body. The user sees the same "Could not connect" message whatever the cause.
                Log.As.Info("Get Request: exception - " + ex.ToString());
                //Send error mesage if there is a connection error
                ErrorHandling.PublishCustomErrorMessage("Could not connect to the Server.");
                AmplitudeEventProperties.RestRequestError(uri, ex.Message);
            }
            // Reached after any handled exception. A null result always means no usable envelope
            // exists.
            return null;
        }
        /// <summary>
        /// POSTs entity as a UTF-8 JSON body to server_address + uri. It builds the same
        /// {statusCode, body} envelope, and handles errors and publishError the same way as
        /// GetRequest.
        /// </summary>
        static async Task<JObject> PostRequest(string uri, JObject entity, string authBearer, bool publishError = true)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource() ;
            // The client is created per call, so the Authorization header added to its defaults
            // applies only to this request.
            var client = new HttpClient(){};
            
            if (authBearer != null)
            {
                client.DefaultRequestHeaders.Add("Authorization","bearer " + authBearer);
            }

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, ApplicationState.TurboState.server_address + uri);

                // Unlike GetRequest, this logs before sending, so failed calls are also recorded.
                Log.As.Info("Calling: " + ApplicationState.TurboState.server_address + uri);

                // JObject.ToString produces indented JSON text. The server receives it as is,
                // whitespace included.
                var json = entity.ToString();

                byte[] utf8bytes = Encoding.UTF8.GetBytes(json);

                request.Content = new ByteArrayContent(utf8bytes);
                // ByteArrayContent carries no content type of its own, so it is set explicitly so
                // that the body is read as JSON.
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                var resp = await client.SendAsync(request,HttpCompletionOption.ResponseContentRead,cancellationTokenSource.Token);
             
                JObject response = new JObject();
                // Same conversion as GetRequest: the enum's hash gives the numeric status, for
                // example 201 for Created.
                response.Add("statusCode",resp.StatusCode.GetHashCode());

                // An empty reply body, which some POST endpoints may return, throws here and
                // yields null from the general catch.
                var responseBody = JToken.Parse(await resp.Content.ReadAsStringAsync());
                if (responseBody is JArray)
                {
                    response.Add("body",JArray.Parse(responseBody.ToString()));
                }
                else
                {
                    response.Add("body",JObject.Parse(responseBody.ToString()));
                }
                
                int statusCode = resp.StatusCode.GetHashCode();
                // Non-2xx replies are returned as envelopes, not null, so callers must check
                // statusCode themselves.
                if (statusCode < 200 || statusCode > 299)
                {
                    if (publishError)
                    {
                        PubSub.Publish("show_error_message", response);
                    }

                    AmplitudeEventProperties.RestRequestError(uri, ReturnErrorMessage(response));
                }
                
                return response;
                
            }
            catch (WebException ex)
            {
                Log.As.Error($"POST - WebException: {uri}", ex);

                if (ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    //Send error mesage if there is a connection error
                    ErrorHandling.PublishCustomErrorMessage("Could not connect to the Server.");
                    AmplitudeEventProperties.RestRequestError(uri, ex.Message);
                }
                // The WebException and AggregateException handlers return null at once. Only the
                // general handler reaches the final return.
                return null;
            }
            catch (AggregateException ex)
            {
                Log.As.Error($"POST - AggregateException: {uri}", ex);
                foreach (var inner in ex.InnerExceptions)
                {
                    Log.As.Info(inner.Message);
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.As.Info("Post Request: Error - " + ex.ToString());
                // Any other failure, parse errors included, shows the generic connection message
                // and is reported to analytics.
                ErrorHandling.PublishCustomErrorMessage("Could not connect to the Server.");
                AmplitudeEventProperties.RestRequestError(uri, ex.Message);
            }
            return null;
        }
        /// <summary>
        /// PATCH counterpart of PostRequest: same JSON encoding, envelope and non-2xx handling, but
        /// with a different set of user-facing messages on exceptions.
        /// </summary>
        static async Task<JObject> PatchRequest(string uri, JObject entity, string authBearer, bool publishError = true)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource() ;
            var client = new HttpClient(){};
            
            if (authBearer != null)
            {
                client.DefaultRequestHeaders.Add("Authorization","bearer " + authBearer);
            }

            try
            {
                // The HTTP method is built from the string "PATCH" rather than taken from a
                // predefined HttpMethod value.
                var request = new HttpRequestMessage(new HttpMethod("PATCH"), ApplicationState.TurboState.server_address + uri);

                Log.As.Info("Calling: " + ApplicationState.TurboState.server_address + uri);

                var json = entity.ToString();

                byte[] utf8bytes = Encoding.UTF8.GetBytes(json);

                request.Content = new ByteArrayContent(utf8bytes);
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                var resp = await client.SendAsync(request,HttpCompletionOption.ResponseContentRead,cancellationTokenSource.Token);
                
                JObject response = new JObject();
                response.Add("statusCode",resp.StatusCode.GetHashCode());
                // The body parse happens before the status check, so a non-JSON error page yields
                // null instead of an error envelope.
                var responseBody = JToken.Parse(await resp.Content.ReadAsStringAsync());
                if (responseBody is JArray)
                {
                    response.Add("body",JArray.Parse(responseBody.ToString()));
                }
                else
                {
                    response.Add("body",JObject.Parse(responseBody.ToString()));
                }
                
                int statusCode = resp.StatusCode.GetHashCode();
                if (statusCode < 200 || statusCode > 299)
                {
                    if (publishError)
                    {
                        PubSub.Publish("show_error_message", response);
                    }

                    // As in the other senders, analytics is told about every non-2xx reply
                    // whatever publishError is.
                    AmplitudeEventProperties.RestRequestError(uri, ReturnErrorMessage(response));
                }
                
                return response;
                
            }
            catch (WebException ex)
            {
                Log.As.Error($"PATCH - WebException: {uri}", ex);

                if (ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    //Send error mesage if there is a connection error
                    ErrorHandling.PublishCustomErrorMessage("Could not connect to the Server.");
                    AmplitudeEventProperties.RestRequestError(uri, ex.Message);
                }
                return null;
            }
            catch (AggregateException ex)
            {
                Log.As.Error($"PATCH - AggregateException: {uri}", ex);
                foreach (var inner in ex.InnerExceptions)
                {
                    Log.As.Info(inner.Message);
                }
                return null;
            }
            catch (Exception ex)
            {
                // This general handler only logs and reports to analytics. No "Could not connect"
                // message is published, unlike in GetRequest and PostRequest.
                Log.As.Info("PATCH Request: exception - " + ex.ToString());
                AmplitudeEventProperties.RestRequestError(uri, ex.Message);
            }
            return null;
        }
        
        /// <summary>
        /// GETs an absolute URL with no server prefix and no Authorization header. It is used for
        /// static JSON files outside the API. Non-2xx replies are always published to the user,
        /// because there is no publishError switch.
        /// </summary>
        static async Task<JObject> GetGenericRequest(string uri)
        {
            var cancellationTokenSource = new CancellationTokenSource() ;
            var client = new HttpClient(){};
            // Sets "Connection: close" so the connection is not kept open for reuse after this
            // one-off fetch.
            client.DefaultRequestHeaders.ConnectionClose = true;

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, uri);

                var resp = await client.SendAsync(request,HttpCompletionOption.ResponseContentRead,cancellationTokenSource.Token);

                // Logged after the response arrives, as in GetRequest.
                Log.As.Info("Calling: " + uri);

                JObject response = new JObject();
                response.Add("statusCode",resp.StatusCode.GetHashCode());

                var responseBody = JToken.Parse(await resp.Content.ReadAsStringAsync());
                if (responseBody is JArray)
                {
                    response.Add("body",JArray.Parse(responseBody.ToString()));
                }
                else
                {
                    response.Add("body",JObject.Parse(responseBody.ToString()));
                }
                
                int statusCode = resp.StatusCode.GetHashCode();
                if (statusCode < 200 || statusCode > 299)
                {
                    // Always shown to the user. Unlike the API senders, this cannot be suppressed.
                    PubSub.Publish("show_error_message", response);
                    // Analytics gets the whole envelope serialized as text, not the
                    // ReturnErrorMessage summary.
                    AmplitudeEventProperties.RestRequestError(uri, response.ToString());
                }
                
                
                return response;
                
            }
            catch (WebException ex)
            {
                Log.As.Error($"GENERICREQUEST - WebException: {uri}", ex);

                if (ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    //Send error mesage if there is a connection error
                    ErrorHandling.PublishCustomErrorMessage("Could not connect to the Server.");
                    AmplitudeEventProperties.RestRequestError(uri, ex.Message);
                }
            }
            catch (AggregateException ex)
            {
                Log.As.Error($"GENERIC - AggregateException: {uri}", ex);
                foreach (var inner in ex.InnerExceptions)
                {
                    Log.As.Info(inner.Message);
                }
            }
            catch (Exception ex)
            {
                // Parse errors and other failures are logged and reported to analytics without any
                // user-facing message.
                Log.As.Info("Get Generic request: exception - " + ex.ToString());
                AmplitudeEventProperties.RestRequestError(uri, ex.Message);
            }
            return null;
        }
        
        /// <summary>
        /// Fetches a game table. With a delay, it fetches that table's updates instead: gameId "42"
        /// and delay "3" give "/api/v1/game_tables/42/updates?delay=3".
        /// </summary>
        public static async Task<JObject> GetGameTableById(string gameId, string access_token, string delay = null)
        {
            string url = "/api/v1/game_tables/" + gameId;
            if (delay != null)
            {
                url = url + "/updates?delay=" + delay;
            }
            return await GetRequest(url, access_token);
        }
        
        /// <summary>
        /// Sent without a bearer token, so this endpoint is called anonymously.
        /// </summary>
        public static async Task<JObject> GetAthletesForGameTable(string gameId)
        {
            string url =  "/api/v1/game_tables/" + gameId + "/athletes";
            return await GetRequest(url, null);
        }
        
        /// <summary>
        /// Creates an entry for a game. token is sent twice: as "unique_token" in the body and as
        /// the bearer for the request.
        /// </summary>
        public static async Task<JObject> CreatePublicEntry(string externalGameId, JArray nameIndexes, string token, JArray athleteIds, string sport, bool autoDraft, bool isQuickPlay, string privateLeaderboardCode = null)
        {
            JObject entity = new JObject();
            entity.Add("external_game_id",externalGameId);

            entity.Add("name_indexes", nameIndexes);
            entity.Add("unique_token", token);
            entity.Add("athlete_ids", athleteIds);
            entity.Add("autodraft", autoDraft);
            entity.Add("sport", sport);
            entity.Add("is_quickplay", isQuickPlay);

            // The key is left out entirely when no code is given, rather than sent as null.
            if (privateLeaderboardCode != null)
            {
                entity.Add("private_leaderboard_code", privateLeaderboardCode);
            }
            
            // Errors are published to the user, since publishError keeps its default of true.
            return await PostRequest("/api/v1/entries/", entity, token);
        }
        
        /// <summary>
        /// Replaces the entry's athlete list. The outer catch turns any exception that escapes
        /// PatchRequest into null, matching PatchRequest's own failure result.
        /// </summary>
        public static async Task<JObject> UpdateEntry(string auth_token, JArray athleteIds)
        {
            try 
            {
                JObject entity = new JObject();
                entity.Add("athlete_ids", athleteIds);

                return await PatchRequest("/api/v1/entries/", entity, auth_token);
            }
            catch (Exception ex) 
            {
                return null;
            }
        }

        /// <summary>
        /// Sends only the quickplay flag, so other entry fields are not included in this request
        /// body.
        /// </summary>
        public static async Task<JObject> UpdateEntryQuickplay(string auth_token, bool isQuickPlay)
        {
            try 
            {
                JObject entity = new JObject();
                entity.Add("is_quickplay", isQuickPlay);

                return await PatchRequest("/api/v1/entries/", entity, auth_token);
            }
            catch (Exception ex) 
            {
                return null;
            }
        }

        /// <summary>
        /// Errors are not shown to the user here (publishError false). Callers must inspect the
        /// returned statusCode.
        /// </summary>
        public static async Task<JObject> UpdateEntryPrivateLeaderboard(string auth_token, string privateLeaderboardCode)
        {
            try 
            {
                JObject entity = new JObject();
                entity.Add("private_leaderboard_code", privateLeaderboardCode);

                return await PatchRequest("/api/v1/entries/", entity, auth_token, false);
            }
            catch (Exception ex) 
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the current entry, with errors published to the user.
        /// </summary>
        public static async Task<JObject> GetEntry(string auth_token)
        {   
            return await GetRequest("/api/v1/entries/", auth_token, true, 5);
        }
        
        /// <summary>
        /// The vendorId is used as the bearer token, and errors are not published.
        /// </summary>
        public static async Task<JObject> GetUser(string vendorId)
        {   
            return await GetRequest("/api/v1/users/",vendorId, false, 15);
        }

        /// <summary>
        /// Same vendorId-as-bearer scheme as GetUser, targeting a specific user's path.
        /// </summary>
        public static async Task<JObject> GetUserById(string userId, string vendorId)
        {   
            return await GetRequest("/api/v1/users/"+userId, vendorId, false, 15);
        }
        
        /// <summary>
        /// Sent without a bearer, because no token exists before the user is created. A failed
        /// creation is published to the user.
        /// </summary>
        public static async Task<JObject> CreateUser(string vendorId, string deviceOs, string sportType)
        {   
            JObject entity = new JObject();
            entity.Add("vendor_id", vendorId);
            entity.Add("device_os", deviceOs);
            entity.Add("sport", sportType);
            
            return await PostRequest("/api/v1/users/",entity,null);
        }

        /// <summary>
        /// Sends an empty JSON object, because the PATCH endpoint needs only the vendorId bearer.
        /// </summary>
        public static async Task<JObject> ClearExternalAuth(string vendorId)
        {
            return await PatchRequest("/api/v1/users/clear_external_auth/", new JObject(), vendorId);
        }
        
        /// <summary>
        /// vendor_id appears both in the body and as the bearer. Failures are silent to the user.
        /// </summary>
        public static async Task<JObject> UpdatePushNotificationToken(string vendorId, string deviceOs, string  pushToken)
        {   
            JObject entity = new JObject();
            entity.Add("vendor_id", vendorId);
            entity.Add("device_os", deviceOs);
            entity.Add("push_token", pushToken);
            
            return await PatchRequest("/api/v1/users/", entity, vendorId, false);
        }
        
        /// <summary>
        /// Stores the user's Facebook access token, using the vendorId as bearer, with failures
        /// hidden from the user.
        /// </summary>
        public static async Task<JObject> UpdateUserFacebookAccessToken(string vendorId, string fbAccessToken)
        {   
            JObject entity = new JObject();
            entity.Add("facebook_access_token", fbAccessToken);
            
            return await PatchRequest("/api/v1/users/", entity, vendorId, false);
        }

        /// <summary>
        /// Posts an empty body to the item's "use" endpoint, where frameId is the item id in the
        /// path.
        /// </summary>
        public static async Task<JObject> UpdateUserFrame(string vendorId, int frameId)
        {   
            JObject entity = new JObject();
            
            return await PostRequest($"/api/v1/users/items/{frameId}/use", entity, vendorId, false);
        }

        /// <summary>
        /// The path is built from variantId, so the variant's own item id is what gets marked as
        /// used.
        /// </summary>
        public static async Task<JObject> UpdateUserFrameWithVariant(string vendorId, int frameId, int variantId)
        {   
            JObject entity = new JObject();

            return await PostRequest($"/api/v1/users/items/{variantId}/use", entity, vendorId, false);
        }

        /// <summary>
        /// Sent with no bearer, so the account is found by the Facebook credentials in the body.
        /// fbId is also repeated in the path.
        /// </summary>
        public static async Task<JObject> RetrieveFacebookAccount(string vendorId, string fbAccessToken, string fbId)
        {
            JObject entity = new JObject();
            entity.Add("facebook_access_token", fbAccessToken);
            entity.Add("vendor_id", vendorId);
            entity.Add("facebook_id", fbId);

            return await PatchRequest("/api/v1/users/retrieve/" + fbId, entity,null, false);
        }
        
        /// <summary>
        /// Lists available games, with errors published to the user.
        /// </summary>
        public static async Task<JObject> AvailableGames(string auth_token)
        {   
            return await GetRequest("/api/v1/available_games/",auth_token);
        }
        
        public static async Task<JObject> GetLeaderboard(string auth_token, string type, string location, int period)
        {
            // The period query is added only when type is exactly "period". For example, type
            // "period", location "global" and period 3 give
            // "/api/v1/leaderboards/period/global?period=3". Any other type ignores period.
            string periodParam = type == "period" ? "?period=" + period : "";   
            
            return await GetRequest("/api/v1/leaderboards/" + type + "/" + location + periodParam,auth_token);
        }
        
        /// <summary>
        /// Triggers a turbo of the given type for the current entry, sending the player's audio
        /// delay with it.
        /// </summary>
        public static async Task<JObject> GoTurbo(string turbo_type, string auth_token)
        {
            JObject entity = new JObject();
            
            // The delay is sent as a string built from the shared TurboState, so it must be set
            // before this call.
            entity.Add("delay", ApplicationState.TurboState.AudioDelay.ToString());
            
            return await PostRequest("/api/v1/entries/turbo/" + turbo_type,entity,auth_token);
        }

        /// <summary>
        /// The following three calls are plain authenticated GETs, with errors published to the
        /// user.
        /// </summary>
        public static async Task<JObject> GetLongTermContests(string auth_token)
        {
            return await GetRequest("/api/v1/users/contests/",auth_token);
        }

        public static async Task<JObject> GetPrizes(string auth_token)
        {
            return await GetRequest("/api/v1/users/prizes/",auth_token);
        }

        public static async Task<JObject> GetContestPrizes(string auth_token)
        {
            return await GetRequest("/api/v1/users/contest_prizes/",auth_token);
        }

        /// <summary>
        /// Fetched through GetGenericRequest because this is a static file at an absolute URL, not
        /// an API path.
        /// </summary>
        public static async Task<JObject> GetDelayTimes()
        {
            return await GetGenericRequest("https://s3.amazonaws.com/fd-turbo-audiosync/delay_times_by_channel_id.json");
        }
        
        /// <summary>
        /// Also a static file read without authentication. Any non-2xx reply is always shown to the
        /// user.
        /// </summary>
        public static async Task<JObject> GetMinimumAppVersion()
        {
            return await GetGenericRequest("https://www.game-assets.example/inplay_assets/min_version.json");
        }

        /// <summary>
        /// Forwards the login credentials in the body along with the current auth token, with
        /// failures hidden from the user so the caller can handle them.
        /// </summary>
        public static async Task<JObject> MELTANIALogin(string auth_token, string vendor_id, string principal, string credential, string identityType)
        {
            JObject entity = new JObject();
            entity.Add("vendor_id", vendor_id);
            entity.Add("principal", principal);
            entity.Add("credential", credential);
            entity.Add("identityType", identityType);

            return await PostRequest("/api/v1/meltania/login", entity, auth_token, false);
        }

        /// <summary>
        /// The caller decides whether a failure is shown to the user through showError.
        /// </summary>
        public static async Task<JObject> FollowUser(string vendor_id, string user_id, bool showError)
        {
            JObject entity = new JObject();
            
            return await PostRequest("/api/v1/users/follow/" + user_id, entity, vendor_id, showError);
        }
        
        /// <summary>
        /// Unfollow is a PATCH with an empty body, and errors are published to the user.
        /// </summary>
        public static async Task<JObject> UnfollowUser(string vendor_id, string user_id)
        {
            JObject entity = new JObject();
            
            return await PatchRequest("/api/v1/users/unfollow/" + user_id, entity, vendor_id);
        }
        
        /// <summary>
        /// The single-argument overloads list the caller's own followers or following, identified
        /// only by the bearer.
        /// </summary>
        public static async Task<JObject> GetFollowers(string vendor_id)
        {
            return await GetRequest("/api/v1/users/followers", vendor_id);
        }
        
        public static async Task<JObject> GetFollowing(string vendor_id)
        {
            return await GetRequest("/api/v1/users/following", vendor_id);
        }
        
        /// <summary>
        /// The two-argument overloads put the target user's id in the path and use the token only
        /// for authentication.
        /// </summary>
        public static async Task<JObject> GetFollowers(string auth_token, string ofUserId)
        {
            return await GetRequest("/api/v1/users/" + ofUserId + "/followers", auth_token);
        }
        
        public static async Task<JObject> GetFollowing(string auth_token, string ofUserId)
        {
            return await GetRequest("/api/v1/users/" + ofUserId + "/following", auth_token);
        }
        
        public static async Task<JObject> GetCriticalConditions()
        {
            return await GetGenericRequest("https://s3.us-east-2.amazonaws.com/fd-turbo-critical-conditions/critical_conditions.json");
        }
        
        /// <summary>
        /// Anonymous request for a user's stats, with no bearer.
        /// </summary>
        public static async Task<JObject> GetUserStats(string userId)
        {
            return await GetRequest("/api/v1/users/" + userId + "/stats", null);
        }

        /// <summary>
        /// Always asks for the first page with 50 entries, so older history is not fetched by this
        /// call.
        /// </summary>
        public static async Task<JObject> GetMyGameHistory(string auth_token)
        {
            return await GetRequest("/api/v1/users/entries?page=1&per_page=50", auth_token);
        }

        /// <summary>
        /// Same fixed first page of 50 as GetMyGameHistory, for another user and without a bearer.
        /// </summary>
        public static async Task<JObject> GetUserGameHistory(string userId)
        {
            return await GetRequest("/api/v1/users/" + userId + "/entries?page=1&per_page=50", null);
        }
        
        /// <summary>
        /// Lists only the user's own items of type "frame".
        /// </summary>
        internal static async Task<JObject> GetMyFrames(string auth_token)
        {
            return await GetRequest("/api/v1/users/items?type=frame", auth_token);
        }

        /// <summary>
        /// Lists every frame variant in the item catalogue, not only those the user owns.
        /// </summary>
        internal static async Task<JObject> GetAllFrameVariants(string auth_token)
        {
            return await GetRequest("/api/v1/items?type=frame_variant", auth_token);
        }

        /// <summary>
        /// Always requests the "frame_variant" filter for the user's items.
        /// </summary>
        internal static async Task<JObject> GetUserFrameVariants(string auth_token, string itemTypeFilter = null)
        {
            return await GetRequest("/api/v1/users/items?type=frame_variant", auth_token);
        }
        
        /// <summary>
        /// The response is awaited and discarded. Failures are neither returned nor shown to the
        /// user.
        /// </summary>
        internal static async Task NudgeUser(string auth, string userId)
        {
            await PostRequest("/api/v1/users/"+userId+"/nudge", new JObject(), auth, false);
        }
        
        /// <summary>
        /// The user's own tickets, as opposed to GetTickets, which lists all tickets anonymously.
        /// </summary>
        internal static async Task<JObject> GetUserTickets(string auth_token)
        {
            return await GetRequest("/api/v1/user_tickets", auth_token);
        }

        internal static async Task<JObject> GetTickets()
        {
            return await GetRequest("/api/v1/tickets", null);
        }

        /// <summary>
        /// PATCH with an empty body. The ticket id in the path selects what gets redeemed.
        /// </summary>
        internal static async Task<JObject> RedeemTicket(string ticketId, string auth_token)
        {
            return await PatchRequest("/api/v1/user_tickets/"+ticketId+"/redeem", new JObject(), auth_token);
        }

        internal static async Task<JObject> CreateUserTicket(int ticketId, string auth_token)
        {
            var url = "/api/v1/user_tickets";
            // Body is {"ticket_id": n}, with the id sent as a JSON number.
            JObject entity = new JObject
            (
                new JProperty("ticket_id", ticketId)
            );
            return await PostRequest(url, entity, auth_token);
        }

        internal static async Task<JObject> UpdateInvite(string inviteId, string status, string auth_token)
        {
            var url = "/api/v1/invites/" + inviteId;
            // Body carries only the new status string for the invite named in the path.
            JObject entity = new JObject
            (
                new JProperty("status", status)
            );
            return await PatchRequest(url, entity, auth_token);
        }

        internal static async Task<JObject> InviteFulfilledByUser(string inviteCode, string auth_token)
        {
            var url = "/api/v1/invites/fulfill";
            JObject entity = new JObject(
                new JProperty("invite_code", inviteCode)
            );
            // Failures are not published, so a bad or used invite code does not trigger the error
            // message.
            return await PatchRequest(url, entity, auth_token, false);
        }

        internal static async Task<JObject> ReplaceInvite(int userTicketId, int inviteId, string auth_token)
        {
            var url = "/api/v1/invites";
            // Body example: {"user_ticket_id": 5, "invite_id_to_replace": 9}.
            JObject entity = new JObject(
                new JProperty("user_ticket_id", userTicketId),
                new JProperty("invite_id_to_replace", inviteId)
            );
            return await PostRequest(url, entity, auth_token);
        }

        public static async Task<JObject> VerifyPurchase(JObject receipt, string auth_token)
        {
            // The receipt object is posted as is as the request body, with failures hidden from
            // the user.
            return await PostRequest("/api/v1/payments", receipt, auth_token, false);
        }

        /// <summary>
        /// Without a filter, the whole item catalogue is requested anonymously. A filter such as
        /// "boost" gives "/api/v1/items?type=boost".
        /// </summary>
        internal static async Task<JObject> GetAvailableItems(string itemTypeFilter = null)
        {
            string url = "/api/v1/items";
            if (itemTypeFilter != null)
            {
                url = url + "?type=" + itemTypeFilter;
            }
            return await GetRequest(url, null);
        }

        /// <summary>
        /// Same optional type filter as GetAvailableItems, but for the items the authenticated user
        /// owns.
        /// </summary>
        internal static async Task<JObject> GetUserItems(string auth_token, string itemTypeFilter = null)
        {
            string url = "/api/v1/users/items";
            if (itemTypeFilter != null)
            {
                url = url + "?type=" + itemTypeFilter;
            }
            return await GetRequest(url, auth_token);
        }

        internal static async Task<JObject> PurchaseItem(string itemType, int itemId, string auth_token)
        {
            var url = "/api/v1/users/items";
            // Builds a nested body. For example, itemType "frame" and itemId 7 give
            // {"type":"frame","params":{"id":7}}.
            JObject entity = new JObject(
                new JProperty("type", itemType),
                new JProperty("params", new JObject(
                    new JProperty("id", itemId)
                ))
            );
            return await PostRequest(url, entity, auth_token);
        }

        internal static async Task<JObject> ActivateBoost(int itemId, string auth_token)
        {
            // Uses the same "use" endpoint as UpdateUserFrame, but here errors are published to
            // the user.
            var url = "/api/v1/users/items/" + itemId + "/use";
            JObject entity = new JObject();
            return await PostRequest(url, entity, auth_token);
        }

        /// <summary>
        /// Builds the analytics text for a non-2xx envelope. It falls back to a fixed label when
        /// the envelope lacks errors or a status.
        /// </summary>
        private static string ReturnErrorMessage(JObject errorObj)
        {
            // With a JSON array as the body, "body.errors" has no match and returns null, so the
            // fallback label is used.
            var errorsToken = errorObj.SelectToken("body.errors");
            var statusToken = errorObj.SelectToken("statusCode");

            if (!errorsToken.IsNullOrEmpty() && !statusToken.IsNullOrEmpty())
            {
                var errorStatus = statusToken.ToString();
                // The round trip through DeserializeObject and SerializeObject turns the errors
                // into compact single-line JSON. For example, status 422 with {"name":["taken"]}
                // gives "status code: 422 error: {\"name\":[\"taken\"]}".
                string errors = JsonConvert.SerializeObject(JsonConvert.DeserializeObject(errorsToken.ToString()));

                return $"status code: {errorStatus} error: {errors}";
            }

            return "Turbo API Error";
        }
    }
}
