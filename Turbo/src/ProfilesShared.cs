/*
 * Turns user, follow, game-history and frame JSON from the REST layer into uniform objects,
 * display strings and chart geometry for profile screens. NormalizeUser maps several user payload
 * shapes onto one key set (user_id, name, level, xp, picture_url, selected_frame_url,
 * selected_frame_props, currencies, boosts), and most Get* readers expect that shape. The follow
 * calls keep a static set of followed ids that AmIFollowingThisUser reads, so GetMyFollowing has
 * to run before that answer means anything. Game history is flattened into one entry per prize,
 * and the graph builder turns per-game scores into running totals plotted inside fixed pixel
 * margins. The frame helpers find the selected frame and variant, returning -1, 0, null or a
 * built-in default variant when something is missing.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using System.Linq;
using NodaTime;

namespace Turbo
{
    public static class ProfilesShared
    {
        /// <summary>
        /// Total XP needed to reach each level, keyed from 0 to 99. ProgressToNextLevel reads the
        /// values for a level and the level above as the ends of a band. For example, level 5
        /// starts at 1000 and level 6 at 1200.
        /// </summary>
        static readonly Dictionary<int, int> xpRequiredPerLevel = new Dictionary<int, int>(){
			{0, 0},{1, 200},{2, 400},{3, 600},{4, 800},{5, 1000},{6,1200},{7,1400},{8,1600},{9,1800},{10,2000},{11,2200},{12,2400},{13,2600},{14,2800},{15,3000},{16,3200},{17,3500},{18,3700},{19,3900},{20,4100},{21,4300},{22,4500},{23,4700},{24,4900},{25,5200},{26,5400},{27,5600},
			{28,5800},{29,6100},{30,6300},{31,6500},{32,6800},{33,7000},{34,7200},{35,7500},{36,7700},{37,8000},{38,8200},{39,8500},{40,8700},{41,9000},{42,9300},{43,9500},{44,9800},{45,10100},{46,10400},{47,10600},{48,10900},{49,11200},{50,11500},{51,11900},{52,12200},
			{53,12500},{54,12800},{55,13200},{56,13500},{57,13900},{58,14200},{59,14600},{60,15000},{61,15400},{62,15800},{63,16200},{64,16700},{65,17100},{66,17600},{67,18100},{68,18500},{69,19100},{70,19600},{71,20200},{72,20800},{73,21400},{74,22000},{75,22700},
			{76,23400},{77,24100},{78,24900},{79,25800},{80,26700},{81,27600},{82,28700},{83,29800},{84,31000},{85,32300},{86,33700},{87,35300},{88,37100},{89,39000},{90,41300},{91,43900},{92,46900},{93,50600},{94,55100},{95,60800},{96,68600},{97,79800},{98,98500},
			{99,140400}
		};

        /// <summary>
        /// Time zone source used only for display. GetShortGameDate and GetChartDateFromTimeSpan
        /// convert UTC game times with its system default zone.
        /// </summary>
        private static readonly IDateTimeZoneProvider DateTimeZones = NodaTime.DateTimeZoneProviders.Tzdb;
        /// <summary>
        /// Source of "now" for presence and last-active calculations. Assigning another IClock
        /// changes those results. ToLocalUser reads DateTime.UtcNow directly, so its boost flags
        /// ignore this clock.
        /// </summary>
        internal static IClock Clock = SystemClock.Instance;

        /// <summary>
        /// Looks up the XP total for a level in the table. A level outside 0–99, including a
        /// negative one, returns 0 rather than failing.
        /// </summary>
        internal static int GetXpForLevel(int newLevel)
        {
            var xpRequired = 0;
            if (xpRequiredPerLevel.ContainsKey(newLevel))
                xpRequired = (int)xpRequiredPerLevel[newLevel];
            return xpRequired;
        }

        /// <summary>
        /// Ids of users the current user follows. It is shared static state: GetMyFollowing and
        /// Follow add to it, Unfollow removes from it, and nothing in this class clears it. It
        /// stays empty until one of those calls succeeds.
        /// </summary>
        private static HashSet<int> peopleIAmFollowing = new HashSet<int>();

        /// <summary>
        /// Answers only from the cached set, with no network call, so it returns false for everyone
        /// until GetMyFollowing or Follow has filled the set.
        /// </summary>
        public static bool AmIFollowingThisUser(int userId) {
            return peopleIAmFollowing.Contains(userId);
        }

        #region Get/Set User
        /// <summary>
        /// Detects which payload shape it was given and rebuilds it under the normalized keys. The
        /// local-user shape (id plus vendor_id) is handed to ToLocalUser. Unrecognized shapes are
        /// returned as the same instance, unchanged. For the two remaining shapes, currencies stay
        /// 0 and both boosts stay false, because only the local payload carries them.
        /// </summary>
        public static JObject NormalizeUser(JObject user)
        {
            JObject resultUser = new JObject();
            int userId = 0;
            string displayName = "";
            string pictureUrl = "";
            string frameUrl = "";
            bool boostExperience = false, boostCurrency = false;
            int level = 0, xp = 0;
            int softCurrency = 0;
            int hardCurrency = 0;
            JObject framePropsJson = new JObject();

            // Checked first: a payload with id and vendor_id would also match the id/level/xp
            // branch below, and that branch would drop currencies and boosts.
            if (IsLocalUser(user))
            {
                return ToLocalUser(user);
            }
            else if (!user.SelectToken("name").IsNullOrEmpty() && !user.SelectToken("user").IsNullOrEmpty()) // SocialCalls
            {
                // Nested shape: identity sits under "user" and the display name under
                // "name.display". Each field falls back to 0 or "" when absent, so a partial
                // record still normalizes.
                userId = (int)(user.SelectToken("user.id") ?? 0);
                displayName = ((user.SelectToken("name.display") ?? "")).ToString();
                pictureUrl = ((user.SelectToken("user.picture_url") ?? "")).ToString();
                level = (int)(user.SelectToken("user.level") ?? 0);
                xp = (int)(user.SelectToken("user.xp") ?? 0);
                frameUrl = (string)(user.SelectToken("user.selected_frame_url") ?? "");
                // Frame props are kept only when non-empty by IsNullOrEmpty. Otherwise the empty
                // JObject created above is used, so selected_frame_props is always an object in
                // this shape.
                framePropsJson = (!user.SelectToken("user.selected_frame_props").IsNullOrEmpty()) ? (JObject)user.SelectToken("user.selected_frame_props") : framePropsJson;
            }
            else if (!user.SelectToken("id").IsNullOrEmpty() && !user.SelectToken("level").IsNullOrEmpty() && !user.SelectToken("xp").IsNullOrEmpty())
            {
                // Flat shape with top-level id, level and xp; all three are required by the
                // condition above. Name and picture come from the facebook_info object, and each
                // becomes "" if its parts are missing.
                userId = (int)(user.SelectToken("id") ?? 0);
                level = (int)(user.SelectToken("level") ?? 0);
                xp = (int)(user.SelectToken("xp") ?? 0);
                displayName = FacebookName(user);
                pictureUrl = FacebookPicture(user);
                frameUrl = (string)(user.SelectToken("selected_frame_url") ?? "");
                framePropsJson = (!user.SelectToken("selected_frame_props").IsNullOrEmpty()) ? (JObject)user.SelectToken("selected_frame_props") : framePropsJson;
            }
            else {
                return user;
            }
            resultUser.Add("user_id", userId);
            resultUser.Add("name", displayName);
            resultUser.Add("level", level);
            resultUser.Add("xp", xp);
            resultUser.Add("picture_url", pictureUrl);
            resultUser.Add("selected_frame_url", frameUrl);
            resultUser.Add("selected_frame_props", framePropsJson);
            resultUser.Add("soft_currency", softCurrency);
            resultUser.Add("hard_currency", hardCurrency);
            resultUser.Add("boost_xp", boostExperience);
            resultUser.Add("boost_soft_currency", boostCurrency);
            return resultUser;
        }

        /// <summary>
        /// Builds the normalized object for the signed-in user's own record. Unlike the other
        /// shapes it carries real currency balances and boost flags. The frame URL comes from
        /// selected_frame_props.image_url, not a top-level field.
        /// </summary>
        static JObject ToLocalUser(JObject user)
        {
            JObject resultUser = new JObject();
            resultUser.Add("user_id", user.SelectToken("id"));
            // An empty name becomes "you" for the local user, where other users' empty names
            // become "anonymous" elsewhere in this class.
            resultUser.Add("name", LocalFacebookName(user));
            resultUser.Add("level", user.SelectToken("level") ?? 0);
            resultUser.Add("xp", user.SelectToken("xp") ?? 0);
            resultUser.Add("picture_url", FacebookPicture(user));
            resultUser.Add("selected_frame_url", user.SelectToken("selected_frame_props.image_url") ?? "");
            resultUser.Add("selected_frame_props", user.SelectToken("selected_frame_props"));
            resultUser.Add("soft_currency", user.SelectToken("soft_currency") ?? 0);
            resultUser.Add("hard_currency", user.SelectToken("hard_currency") ?? 0);
			// A boost counts as active only while its expiry is later than the current UTC time.
			// An expiry equal to now, or a missing one, gives false.
			resultUser.Add ("boost_xp", (!user.SelectToken ("xp_boost_expires").IsNullOrEmpty() && (System.DateTime)user.SelectToken ("xp_boost_expires") > System.DateTime.UtcNow));
			resultUser.Add ("boost_soft_currency", (!user.SelectToken ("soft_currency_boost_expires").IsNullOrEmpty() && (System.DateTime)user.SelectToken ("soft_currency_boost_expires") > System.DateTime.UtcNow));
            return resultUser;
        }

        static string LocalFacebookName(JObject user)
        {
            var localUser = FacebookName(user);
            if (localUser.Length == 0) localUser = "you";
            return localUser;
        }

        /// <summary>
        /// Only the local user's record has both id and vendor_id; NormalizeUser relies on this to
        /// route it to ToLocalUser.
        /// </summary>
        static bool IsLocalUser(JObject user)
        {
            return (!user.SelectToken("id").IsNullOrEmpty() && !user.SelectToken("vendor_id").IsNullOrEmpty());
        }

        public static string GetUserImageUrl(JObject user)
        {
            return ($"{user.SelectToken("picture_url")}");
        }

        /// <summary>
        /// Compares a normalized user's user_id against the id in the session's userInfo. It
        /// returns false before login, when userInfo is null. It needs user_id on the object, so
        /// raw payloads with only "id" cannot be passed.
        /// </summary>
        public static bool IsUserMe(JObject user)
        {
            if (ApplicationState.TurboState.userInfo == null)
            {
                return false;
            }
            if (GetUserId(user) == (int)ApplicationState.TurboState.userInfo.SelectToken("id"))
            {
                return true;
            }
            return false;
        }

        public static int GetUserId(JObject user)
        {
            return (int)user.SelectToken("user_id");
        }

        /// <summary>
        /// A missing or empty name token yields "anonymous". A name made only of spaces is returned
        /// as is; only the follow-list helpers replace those.
        /// </summary>
        public static string GetUserName(JObject user)
        {
            if (user.SelectToken("name").IsNullOrEmpty())
            {
                return "anonymous";
            }
            return $"{user.SelectToken("name")}";
        }

        public static double GetUserXp(JObject user)
        {
            return (double)user.SelectToken("xp");
        }

        public static string GetUserXpMessage(JObject user)
        {
            return (string)(user.SelectToken("xp"));
        }

        /// <summary>
        /// The null-conditional lets a null user reach the IsNullOrEmpty check instead of failing
        /// at SelectToken. A missing level then reads as 0.
        /// </summary>
        public static int GetUserLevel(JObject user)
        {
            JToken tokenLevel = user?.SelectToken("level");
            if (tokenLevel.IsNullOrEmpty())
            {
                return 0;
            }
            return (int)tokenLevel;
        }

        /// <summary>
        /// The localized profile_level_message is a format string whose {0} receives the numeric
        /// level.
        /// </summary>
        public static string GetUserLevelMessage(JObject user, Func<StringKey, string> localizer)
        {
            return String.Format(localizer(StringKey.profile_level_message), GetUserLevel(user));
        }

        public static string GetUserLevel(JObject user, Func<StringKey, string> localizer)
        {
            return GetLevel(GetUserLevel(user), localizer);
        }

        /// <summary>
        /// Formats level+1 with the same profile_level template, for example "level 7" beside a
        /// level-6 user. It does not check that the next level exists in the XP table.
        /// </summary>
        public static string GetNextLevel(JObject user, Func<StringKey, string> localizer)
        {
            return GetLevel(GetUserLevel(user) + 1, localizer);
        }

        /// <summary>
        /// Reads the boost_xp flag written by NormalizeUser/ToLocalUser. It is false when the key
        /// is absent, so users from non-local shapes never show a boost.
        /// </summary>
        public static bool IsXpBoostActive(JObject user)
        {
            return !user.SelectToken("boost_xp").IsNullOrEmpty() && (bool)user.SelectToken("boost_xp");
        }

        public static bool IsSoftCurrencyBoostActive(JObject user)
        {
            return !user.SelectToken("boost_soft_currency").IsNullOrEmpty() && (bool)user.SelectToken("boost_soft_currency");
        }

        static string GetLevel(int level, Func<StringKey, string> localizer)
        {
            return String.Format(localizer(StringKey.profile_level), level);
        }

        /// <summary>
        /// Three-way presence. A live websocket presence for the user_id wins. Otherwise
        /// last_online within 7 whole days gives OnlineRecently, and anything else, including no
        /// last_online, is Offline.
        /// </summary>
        public static Presence GetUserPresence(JObject user)
        {
            Presence presence = Presence.Offline;
            string userId = (string)user.SelectToken("user_id");
            if (WebsocketPresenceListener.Instance.IsUserPresent(userId))
            {
                presence = Presence.OnlineNow;
            }
            else if (!user.SelectToken("last_online").IsNullOrEmpty())
            {
                Instant lastOnline = ((DateTime)user.SelectToken("last_online")).FromDateTimeForceUtc();
                // Integer division truncates elapsed time to whole days. For example, 7 days 23
                // hours counts as 7 and is still recent, while 8 days is not.
                if ((Clock.GetCurrentInstant() - lastOnline).BclCompatibleTicks / NodaTime.NodaConstants.TicksPerDay <= 7)
                {
                    presence = Presence.OnlineRecently;
                }
            }
            return presence;
        }

        /// <summary>
        /// Picks one of three localized strings from last_online, and returns "" when it is
        /// missing. The today/yesterday tests compare UTC calendar dates, not local ones.
        /// </summary>
        public static string GetUserLastActiveMessage(JObject user, Func<StringKey, string> localizer)
        {
            string userLastActive = "";
            if (!user.SelectToken("last_online").IsNullOrEmpty())
            {
                Instant lastOnline = ((DateTime)user.SelectToken("last_online")).FromDateTimeForceUtc();
                Instant now = Clock.GetCurrentInstant();
                DateTime todayDate = now.ToDateTimeUtc().Date;
                DateTime lastOnlineDate = lastOnline.ToDateTimeUtc().Date;

                if (todayDate == lastOnlineDate)
                {
                    userLastActive = localizer(StringKey.profile_last_active_today);
                }
                else if (todayDate == lastOnlineDate.AddDays(1))
                {
                    userLastActive = localizer(StringKey.profile_last_active_yesterday);
                }
                else
                {
                    // Whole elapsed days, truncated. For example, 2 days 5 hours gives 2. Thirty
                    // hours that span two date boundaries reach this branch with days = 1.
                    long days = (now - lastOnline).BclCompatibleTicks / NodaConstants.TicksPerDay;
                    userLastActive = String.Format(localizer(StringKey.profile_last_active_days_ago), days);
                }
            }
            return userLastActive;
        }

        public static string GetUserSoftCurrency(JObject user)
        {
            return GetUserCurrency(user, "soft_currency");
        }

        public static string GetUserHardCurrency(JObject user)
        {
            return GetUserCurrency(user, "hard_currency");
        }

        /// <summary>
        /// A missing key yields "0". Otherwise the value is rounded with Math.Round's default
        /// to-even rule (2.5 → "2", 3.5 → "4") and formatted with the current culture.
        /// </summary>
        static string GetUserCurrency(JObject user, string currencyKey)
        {
            JToken tokenCurrency = user.SelectToken(currencyKey);
            string currency = "0";
            if (tokenCurrency != null)
            {
                currency = Math.Round((double)tokenCurrency).ToString();
            }
            return currency;
        }

        #endregion

        #region API Calls
        /// <summary>
        /// Returns null both when the request returns null and when the status is not 200, so
        /// callers cannot tell the two apart. On success, followers whose name is blank become
        /// "anonymous".
        /// </summary>
        public static async Task<JArray> GetMyFollowers()
        {
            JObject response = await RestInterface.GetFollowers(ApplicationState.TurboState.DeviceId);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200)
            {
                var followResult = (JArray)response.GetValue("body");
                return ReplaceEmptyNonLocalUserNamesWithAnonymous(followResult);
            }
            return null;
        }

        /// <summary>
        /// Besides returning the list, it records every user_id in the followed set, which is what
        /// seeds AmIFollowingThisUser. Ids are only added here, so someone unfollowed elsewhere
        /// stays in the set until Unfollow removes them.
        /// </summary>
        public static async Task<JArray> GetMyFollowing()
        {
            JObject response = await RestInterface.GetFollowing(ApplicationState.TurboState.DeviceId);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200)
            {
                var followResult = (JArray)response.GetValue("body");
                foreach (JToken follow in followResult)
                {
                    peopleIAmFollowing.Add((int)follow.SelectToken("user_id"));
                }
                return ReplaceEmptyNonLocalUserNamesWithAnonymous(followResult);
            }
            return null;
        }

        /// <summary>
        /// Lists another user's followers. The current user can appear in such a list, so a blank
        /// name is first set to "you" for them and then to "anonymous" for everyone else.
        /// </summary>
        public static async Task<JArray> GetUserFollowers(string userId)
        {
            JObject response = await RestInterface.GetFollowers(ApplicationState.TurboState.DeviceId, userId);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200)
            {
                var followResult = (JArray)response.GetValue("body");
                return ReplaceEmptyNonLocalUserNamesWithAnonymous(ReplaceEmptyLocalUserNameWithYou(followResult));
            }
            return null;
        }

        public static async Task<JArray> GetUserFollowing(string userId)
        {
            JObject response = await RestInterface.GetFollowing(ApplicationState.TurboState.DeviceId, userId);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200)
            {
                var followResult = (JArray)response.GetValue("body");
                return ReplaceEmptyNonLocalUserNamesWithAnonymous(ReplaceEmptyLocalUserNameWithYou(followResult));
            }
            return null;
        }

        /// <summary>
        /// Both 200 and 201 count as success. The followed_id from the response body, not the
        /// userId argument, goes into the followed set. showError is passed straight through to the
        /// REST call.
        /// </summary>
        public static async Task<JObject> Follow(string userId, bool showError = true)
        {
            JObject response = await RestInterface.FollowUser(ApplicationState.TurboState.DeviceId, userId, showError);
            if (response == null)
            {
                return null;
            }

            int statusCode = (int)response["statusCode"];
            if (statusCode == 200 || statusCode == 201)
            {
                var followResult = (JObject)response.GetValue("body");
                peopleIAmFollowing.Add((int)followResult.SelectToken("followed_id"));
                return followResult;
            }
            return null;
        }

        /// <summary>
        /// Removes the followed_id from the response body on a 200 response only, so the cached set
        /// changes only when the server confirms.
        /// </summary>
        public static async Task<JObject> Unfollow(string userId)
        {
            JObject response = await RestInterface.UnfollowUser(ApplicationState.TurboState.DeviceId, userId);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200)
            {
                var unfollowResult = (JObject)response.GetValue("body");
                peopleIAmFollowing.Remove((int)unfollowResult.SelectToken("followed_id"));
                return unfollowResult;
            }
            return null;
        }

        /// <summary>
        /// Returns the raw body, not a normalized user. Callers pass it through NormalizeUser
        /// before using the Get* readers that expect user_id.
        /// </summary>
        public static async Task<JObject> GetUserById(string userId)
        {
            TurboState state = ApplicationState.TurboState;
            JObject response = await RestInterface.GetUserById(userId, state.DeviceId);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200)
            {
                return (JObject)response.GetValue("body");
            }
            return null;
        }

        /// <summary>
        /// Fraction of the way from the current level's XP total to the next one. Example: level 5
        /// (1000) and xp 1100 with level 6 at 1200 gives (1100-1000)/(1200-1000) = 0.5. Missing
        /// level or xp, level 99 (no level 100 entry), or a non-increasing band gives 0. XP outside
        /// the band is not clamped, so the result can fall below 0 or above 1.
        /// </summary>
        public static float ProgressToNextLevel(JObject user)
        {
            float progress = 0.0f;
            if (!user.SelectToken("level").IsNullOrEmpty() && !user.SelectToken("xp").IsNullOrEmpty())
            {
                int userXp = (int)user.SelectToken("xp");
                int userLevel = (int)user.SelectToken("level");
                int currentLevel = 0;
                int nextLevel = 0;
                if (xpRequiredPerLevel.TryGetValue(userLevel, out currentLevel)
                    && xpRequiredPerLevel.TryGetValue(userLevel + 1, out nextLevel)
                    && nextLevel > currentLevel)
                {
                    return (float)(userXp - currentLevel) / (float)(nextLevel - currentLevel);
                }
            }
            return progress;
        }

        public static async Task NudgeUser(string userId)
        {
            await RestInterface.NudgeUser(ApplicationState.TurboState.DeviceId, userId);
        }

        public static bool IsUserNudgeable(JObject user)
        {
            return !user.SelectToken("nudgeable").IsNullOrEmpty() && (bool)user.SelectToken("nudgeable");
        }

        /// <summary>
        /// Returns "first last" only when both name parts are present, and "" otherwise; callers
        /// turn "" into "you" or leave it blank.
        /// </summary>
        static string FacebookName(JObject user)
        {
            if (!user.SelectToken("facebook_info").IsNullOrEmpty() && !user.SelectToken("facebook_info.first_name").IsNullOrEmpty() && !user.SelectToken("facebook_info.last_name").IsNullOrEmpty())
            {
                return user.SelectToken("facebook_info.first_name") + " " + user.SelectToken("facebook_info.last_name");
            }
            return "";
        }

        static string FacebookPicture(JObject user)
        {
            if (!user.SelectToken("facebook_info").IsNullOrEmpty() && !user.SelectToken("facebook_info.picture_url").IsNullOrEmpty())
            {
                return user.SelectToken("facebook_info.picture_url").ToString();
            }
            return "";
        }

        /// <summary>
        /// Mutates each follower object in place, then collects them into a new array. A blank name
        /// is set to "you" only when the entry is the signed-in user. A name key that is absent is
        /// left absent.
        /// </summary>
        private static JArray ReplaceEmptyLocalUserNameWithYou(JArray followers)
        {
            JArray results = new JArray();
            foreach (JToken follower in followers)
            {
                if (IsUserMe((JObject)follower) && !follower.SelectToken("name").IsNullOrEmpty() && follower["name"].ToString().Trim().Length == 0)
                {
                    follower["name"] = "you";
                }
                results.Add(follower);
            }
            return results;
        }

        /// <summary>
        /// Mirror of the "you" pass for everyone except the signed-in user. A name counts as blank
        /// when it trims to zero length, so "  " becomes "anonymous".
        /// </summary>
        private static JArray ReplaceEmptyNonLocalUserNamesWithAnonymous(JArray followers)
        {
            JArray results = new JArray();
            foreach (JToken follower in followers)
            {
                if (!IsUserMe((JObject)follower) && !follower.SelectToken("name").IsNullOrEmpty() && follower["name"].ToString().Trim().Length == 0)
                {
                    follower["name"] = "anonymous";
                }
                results.Add(follower);
            }
            return results;
        }

        #endregion

        #region Game History
        /// <summary>
        /// The current user's own history is fetched through the device id, and anyone else's by
        /// user id. A null userId, a non-200 status or a non-array body gives null, while a null
        /// response gives an empty array. Comparing against userInfo assumes the session is logged
        /// in.
        /// </summary>
        public static async Task<JArray> GetUserGameHistory(string userId)
        {
            if (userId != null)
            {
                TurboState state = ApplicationState.TurboState;

                JObject response;
                if (userId == (string)ApplicationState.TurboState.userInfo.SelectToken("id"))
                {
                    response = await RestInterface.GetMyGameHistory(state.DeviceId);
                }
                else
                {
                    response = await RestInterface.GetUserGameHistory(userId);
                }
                if (response == null)
                {
                    return new JArray();
                }

                if ((int)response["statusCode"] == 200 && response.GetValue("body") != null && response.GetValue("body") is JArray)
                {
                    // Successful histories are flattened so each prize becomes its own entry for
                    // the PartOfPrize readers.
                    return FlattenGameHistoryPrizes(response.GetValue("body") as JArray);
                }
            }
            return null;
        }

        public static string GetPrizeRedemptionUrl(JObject userGameStats)
        {
            return (string)PartOfPrize(userGameStats, "redemption_url");
        }

        /// <summary>
        /// Formats the start time in the device's default zone as zero-padded month/day. For
        /// example, the 7th day of the 3rd month gives "03/07". A missing time gives "".
        /// </summary>
        public static string GetShortGameDate(JObject userGameStats)
        {
            JToken tokenStartTime = userGameStats.SelectToken("scheduled_start_time");
            string gameDateDisplay = "";
            if (!tokenStartTime.IsNullOrEmpty())
            {
                var gameTime = ((DateTime)tokenStartTime).FromDateTimeForceUtc();
                var tz = DateTimeZones.GetSystemDefault();
                LocalDate gameDate = gameTime.InZone(tz).Date;
                string gMonth = gameDate.Month < 10 ? "0" + gameDate.Month : "" + gameDate.Month;
                string gDay = gameDate.Day < 10 ? "0" + gameDate.Day : "" + gameDate.Day;
                return gMonth + "/" + gDay;
            }
            return gameDateDisplay;
        }

        public static string GetHomeTeamId(JObject userGameStats)
        {
            return GetTeamId(userGameStats, "home_team");
        }

        public static string GetAwayTeamId(JObject userGameStats)
        {
            return GetTeamId(userGameStats, "away_team");
        }

        /// <summary>
        /// Rounds to a whole number and formats with group separators, for example 12345.6 →
        /// "12,346" in an English culture. It defaults to "0" when the flattened "score" is
        /// missing.
        /// </summary>
        public static string GetScore(JObject userGameStats)
        {
            var score = "0";
            JToken tokenScore = userGameStats.SelectToken("score");
            if (!tokenScore.IsNullOrEmpty())
            {
                score = Math.Round((double)tokenScore, 0).ToString("N0");
            }
            return score;
        }

        public static string PrizeScore(JObject userGameStats, Func<StringKey, string> localizer)
        {
            var score = "";
            JToken tokenScore = PartOfPrize(userGameStats, "score");
            if (!tokenScore.IsNullOrEmpty())
            {
                double tScore = (double)tokenScore;
                score = String.Format(localizer(StringKey.profile_stats_history_score), Math.Round(tScore, 0).ToString("N0"));
            }
            return score;
        }

        public static string PrizePeriod(JObject userGameStats, Func<StringKey, string> localizer)
        {
            var period = "";
            JToken tokenPeriod = PartOfPrize(userGameStats, "period");
            if (!tokenPeriod.IsNullOrEmpty())
            {
                int iPeriod = (int)tokenPeriod;
                period = String.Format(localizer(StringKey.profile_stats_quarter), "" + iPeriod);
            }
            return period;
        }

        /// <summary>
        /// The prize index is zero-based, so index 2 displays as position 3 followed by the
        /// upper-cased Ordinal suffix. A missing index gives "".
        /// </summary>
        public static string TotalPrizePosition(JObject userGameStats)
        {
            string position = "";
            JToken tokenIndex = PartOfPrize(userGameStats, "index");
            if (!tokenIndex.IsNullOrEmpty())
            {
                int leaderboardIndex = (int)tokenIndex + 1;
                position = leaderboardIndex + leaderboardIndex.Ordinal().ToUpper();
            }
            return position;
        }

        /// <summary>
        /// Matches "total" in any letter case, the same type FlattenGameHistoryPrizes uses to pick
        /// the full-game score.
        /// </summary>
        public static bool IsFullGamePrize(JObject userGameStats) 
        {
            bool isFullGame = false;
            JToken tokenType = PartOfPrize(userGameStats, "type");
            if (!tokenType.IsNullOrEmpty())
            {
                isFullGame = ((string)tokenType).ToLower() == "total";
            }
            return isFullGame;
        }

        /// <summary>
        /// Reads a key from the first element of "prizes" only. After flattening, each entry holds
        /// exactly one prize, so that element is the entry's prize. The result is null when there
        /// are no prizes or the key is absent.
        /// </summary>
        static JToken PartOfPrize(JObject userGameStats, string key)
        {
            JToken tokenPart = null;
            JToken tokenPrizes = userGameStats?.SelectToken("prizes");
            if (!tokenPrizes.IsNullOrEmpty())
            {
                var prizes = tokenPrizes as JArray;
                if (prizes != null && prizes.Count > 0 && !prizes[0].SelectToken(key).IsNullOrEmpty())
                {
                    tokenPart = prizes[0].SelectToken(key);
                }
            }
            return tokenPart;
        }

        /// <summary>
        /// Expands each game into one entry per prize, so a game with three prizes yields three
        /// rows. Games without a prizes array pass through with only a "score" added. Every game
        /// gets its entry.score.total_score copied to a top-level "score" (JObject.Add throws if
        /// "score" already exists). Each prize also gets its own "score": the total for "total"
        /// prizes, or the matching period score.
        /// </summary>
        static JArray FlattenGameHistoryPrizes(JArray gameHistory)
        {
            JArray stats = new JArray();
            foreach (JToken gameStat in gameHistory)
            {
                JToken tokenPrizes = gameStat?.SelectToken("prizes");
                JToken tokenTotalScore = gameStat?.SelectToken("entry.score.total_score");
                JToken tokenPeriodScores = gameStat?.SelectToken("entry.score.period_scores");
                ((JObject)gameStat).Add("score", tokenTotalScore);
                if (!tokenPrizes.IsNullOrEmpty() && tokenPrizes is JArray)
                {
                    JToken tokenHomeTeam = gameStat.SelectToken("home_team");
                    JToken tokenAwayTeam = gameStat.SelectToken("away_team");
                    JToken tokenStartTime = gameStat.SelectToken("scheduled_start_time");

                    // Each new entry copies the game's teams, start time and total score, and
                    // wraps the single prize in a one-element array so PartOfPrize reads it as
                    // prizes[0].
                    foreach (var prize in (tokenPrizes as JArray))
                    {
                        JObject normalizedprize = new JObject();
                        JArray prizes = new JArray();
                        // Default when the prize is neither a "total" type nor has a usable
                        // period. It keeps a "score" on every prize.
                        JToken score = "0";
                        if ((string)prize.SelectToken("type") == "total")
                        {
                            score = tokenTotalScore; ;
                        }
                        else if (!tokenPeriodScores.IsNullOrEmpty() && tokenPeriodScores is JArray && !prize.SelectToken("period").IsNullOrEmpty() && (int)prize.SelectToken("period") > 0 && (int)prize.SelectToken("period") <= (tokenPeriodScores as JArray).Count )
                        {
                            // Periods are 1-based. Period 3 with four period scores reads index 2;
                            // a period of 0 or beyond the array is rejected by the bounds test
                            // above.
                            int periodScoreIndex = (int)prize.SelectToken("period") - 1;
                            score = (tokenPeriodScores as JArray)[periodScoreIndex];
                        }
                        normalizedprize.Add("home_team", tokenHomeTeam);
                        normalizedprize.Add("away_team", tokenAwayTeam);
                        normalizedprize.Add("scheduled_start_time", tokenStartTime);
                        normalizedprize.Add("score", tokenTotalScore);
                        ((JObject)prize).Add("score", score);
                        prizes.Add(prize);
                        normalizedprize.Add("prizes", prizes);
                        stats.Add(normalizedprize);
                    }

                }
                else 
                {
                    stats.Add(gameStat);
                }
            }
            return stats;
        }

        /// <summary>
        /// Returns the id under home_team or away_team, or "" when the team object or its id is
        /// missing.
        /// </summary>
        static string GetTeamId(JObject userGameStats, string teamKey)
        {
            string teamId = "";
            JToken tokenTeam = userGameStats.SelectToken(teamKey);
            if (!tokenTeam.IsNullOrEmpty())
            {
                JToken tokenTeamId = tokenTeam.SelectToken("id");
                if (!tokenTeamId.IsNullOrEmpty())
                {
                    teamId = (string)tokenTeamId;
                }
            }
            return teamId;
        }

        /// <summary>
        /// Fetches stats and builds the graph. GetUserStats returns an empty array on any failure,
        /// so the synchronous builder always receives an array.
        /// </summary>
        public static async Task<GameHistoryGraph> GetUserGameHistoryGraph(string userId, Point viewSize)
        {
            var userStats = await GetUserStats(userId);
            return GetUserGameHistoryGraph(userStats, viewSize);
        }

        /// <summary>
        /// Lays out a cumulative score line in pixel coordinates. Plot space runs from x = 14 to
        /// viewSize.X-10 and from y = 10 down to the baseline at viewSize.Y-20. Each point is the
        /// running total of total_score up to that game. The Y scale is that grand total plus 20%,
        /// rounded up to a multiple of 100. Empty stats give a scale of 100, Y labels from 25 to
        /// 100, and no points.
        /// </summary>
        internal static GameHistoryGraph GetUserGameHistoryGraph(JArray stats, Point viewSize)
        {
            GameHistoryGraph gameHistoryGraph = new GameHistoryGraph();
            gameHistoryGraph.GraphPoints = new List<GameHistoryPoint>();
            gameHistoryGraph.XAxis = new List<GameHistoryPoint>();
            gameHistoryGraph.YAxis = new List<GameHistoryPoint>();

            var maxGraphY = 100;
            if (stats.Count > 0)
            {
                // Dataset will always have highest score with maximum desired y axis positions, we don't want the score to be at the top edge
                maxGraphY = (int)stats.Sum(stat => { return stat.SelectToken("total_score").SafeGetDouble(); });
                // Example: totals summing to 430 become 430+86 = 516, then round up to 600. A sum
                // of 250 becomes 300 and stays there because it is already a multiple of 100.
                maxGraphY = maxGraphY + (int)(maxGraphY * 0.2);
                if (maxGraphY % 100 != 0)
                {
                    maxGraphY = maxGraphY + 100 - (maxGraphY % 100);
                }
            }

            List<DateTime> xAxisDatesOnDisplay = new List<DateTime>();
            List<JToken> dateTimes = stats.Select(stat => { return stat.SelectToken("scheduled_start_time"); }).ToList();
            // Games without a start time are dropped from the date list only, so the X axis uses
            // the date count while the points use the full score count.
            dateTimes.RemoveAll((tokenPtDates) => tokenPtDates == null);
            var gameDates = dateTimes.Select(tpd => (DateTime)tpd).ToList();
            BuildYAxis(gameHistoryGraph, viewSize, maxGraphY);
            List<double> scores = stats.Select(stat => { return stat.SelectToken("total_score").SafeGetDouble(); }).ToList();
            List<double> graphScores = new List<double>();
            // Running sum: scores 40, 30, 50 become 40, 70, 120. The last point therefore equals
            // the sum that set maxGraphY.
            for (int i = 0; i < scores.Count; ++i)
            {
                graphScores.Add(0);
                for (int j = 0; j <= i; ++j)
                {
                    graphScores[i] = graphScores[i] + scores[j];
                }
            }
            int yHeight = viewSize.Y - 20 - 10;
            // Label density: fewer than 11 points labels every point, 11–21 every second, and 22
            // or more every count/11-th. For example, 35 points labels every third.
            int divisorForDates = graphScores.Count / 11;
            if (graphScores.Count < 11)
            {
                divisorForDates = 1;
            }
            else if (graphScores.Count >= 11 && graphScores.Count < 22)
            {
                divisorForDates = 2;
            }

            BuildXAxis(gameHistoryGraph, viewSize, gameDates, xAxisDatesOnDisplay, divisorForDates);
            // Points are spread evenly so the last one sits at viewSize.X-10. Example: width 264
            // and 10 points gives spacing 24, placing points at x = 38, 62 … 254.
            double pointSpaceX = (graphScores.Count > 0) ? (double)(viewSize.X - 14 - 10) / (double)graphScores.Count : 0;
            double startXPosition = 14 + pointSpaceX;

            for (int i = 0; i < graphScores.Count; ++i)
            {
                double moveYPoint = ((double)yHeight / (double)maxGraphY);
                var score = graphScores[i];
                // Example: viewSize.Y = 230 gives yHeight 200. A running total of 300 on a 600
                // scale plots at 230-20-100 = 110.
                int movePointY = viewSize.Y - 20 - (int)((double)score * moveYPoint);

                string scoreLabel = null;
                // The first point's label is suppressed when points are 15 px apart or less,
                // matching the rule in BuildXAxis so score and date labels line up.
                if (i > 0 || pointSpaceX > 15)
                {
                    if (i % divisorForDates == 0)
                    {
                        scoreLabel = score.ToString("N1");
                    }
                }
                GameHistoryPoint newPoint = new GameHistoryPoint(scoreLabel, new Point((int)startXPosition, movePointY));
                gameHistoryGraph.GraphPoints.Add(newPoint);
                startXPosition += pointSpaceX;
            }
            return gameHistoryGraph;
        }

        /// <summary>
        /// Never returns null: a null id, null response, non-200 status or non-array body all give
        /// an empty array.
        /// </summary>
        static async Task<JArray> GetUserStats(string userId)
        {
            if (userId != null)
            {
                JObject response = await RestInterface.GetUserStats(userId);
                if (response == null)
                {
                    return new JArray();
                }

                if ((int)response["statusCode"] == 200 && response.GetValue("body") != null && response.GetValue("body") is JArray)
                {
                    return response.GetValue("body") as JArray;
                }
            }
            return new JArray();
        }

        /// <summary>
        /// Places four labels at equal steps above the baseline, from maxGraphY/4 up to maxGraphY.
        /// Example: viewSize.Y = 230 and max 600 give a 50 px step and labels 150, 300, 450, 600 at
        /// y = 160, 110, 60, 10.
        /// </summary>
        private static void BuildYAxis(GameHistoryGraph gameHistoryGraph, Point viewSize, int maxGraphY)
        {
            int breakdown = (viewSize.Y - 10 - 20) / 4;
            int startPoint = viewSize.Y - 20 - breakdown;
            int lineLabel = maxGraphY / 4;
            int graphY = lineLabel;
            for (int i = 0; i < 4; ++i)
            {
                AddPoint(gameHistoryGraph.YAxis, graphY.ToString(), 10, startPoint);
                startPoint -= breakdown;
                graphY += lineLabel;
            }
        }

        /// <summary>
        /// Spaces date labels with the same formula as the graph points, but over the date count.
        /// It records each labelled date in xAxisDates, which the caller creates and does not read
        /// again.
        /// </summary>
        private static void BuildXAxis(GameHistoryGraph gameHistoryGraph, Point viewSize, List<DateTime> dateTimes, List<DateTime> xAxisDates, int labelEveryNPoints)
        {
            double pointSpaceX = (dateTimes.Count > 0) ? (double)(viewSize.X - 14 - 10) / (double)dateTimes.Count : 0;
            double startXPosition = 14 + pointSpaceX;
            for (int i = 0; i < dateTimes.Count; ++i)
            {
                if (i > 0 || pointSpaceX > 15)
                {
                    if (i % labelEveryNPoints == 0)
                    {
                        string sDate = GetChartDateFromTimeSpan(dateTimes[i], 0);
                        xAxisDates.Add(dateTimes[i]);
                        AddPoint(gameHistoryGraph.XAxis, sDate, (int)startXPosition, viewSize.Y - 20);
                    }
                }
                startXPosition += pointSpaceX;
            }
        }

        private static void AddPoint(List<GameHistoryPoint> axis, string label, int x, int y)
        {
            GameHistoryPoint newPoint = new GameHistoryPoint();
            newPoint.Label = label;
            newPoint.Point = new Point(x, y);
            axis.Add(newPoint);
        }
        /// <summary>
        /// Shifts the game's local date by a whole number of days and formats it as an upper-cased
        /// abbreviated month plus two-digit day in the current culture. The graph always passes 0
        /// days.
        /// </summary>
        private static string GetChartDateFromTimeSpan(DateTime startDate, double days)
        {
            var gameTime = (startDate).FromDateTimeForceUtc();
            var tz = DateTimeZones.GetSystemDefault();
            LocalDate gameDate = gameTime.InZone(tz).Date;
            LocalDate gameDateDay = gameDate.PlusDays((int)days);
            return gameDateDay.ToString("MMMdd", System.Globalization.CultureInfo.CurrentCulture).ToUpper();
        }

        #endregion

        /// <summary>
        /// Returns the owned frames with two placeholder frames appended. Null is returned for a
        /// null response or a non-200 status.
        /// </summary>
        public static async Task<JArray> GetMyFrames()
        {
            JObject response = await RestInterface.GetMyFrames(ApplicationState.TurboState.DeviceId);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200)
            {
                var items = (JArray)response.SelectToken("body.items");
                return AddMysteryFrames(items);
            }
            return null;
        }

        /// <summary>
        /// Unlike GetMyFrames, a non-200 status or missing variant list gives an empty array; null
        /// still means the request itself returned null.
        /// </summary>
        public static async Task<JArray> GetAllFrameVariants()
        {
            JObject response = await RestInterface.GetAllFrameVariants(ApplicationState.TurboState.DeviceId);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200 && !response.SelectToken("body.items.frame_variants").IsNullOrEmpty())
            {
                var items = (JArray)response.SelectToken("body.items.frame_variants");
                return items;
            }
            return new JArray();
        }

        public static async Task<JArray> GetUserFrameVariants()
        {
            JObject response = await RestInterface.GetUserFrameVariants(ApplicationState.TurboState.DeviceId, null);
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200 && !response.SelectToken("body.items").IsNullOrEmpty())
            {
                var items = (JArray)response.SelectToken("body.items");
                return items;
            }
            return new JArray();
        }

        /// <summary>
        /// A variantId of -1 selects the plain frame update, and any other value sends the variant
        /// too. On a 200 it returns the whole response object, not just its body.
        /// </summary>
        public static async Task<JObject> UpdateMyCurrentFrame(JObject user, int frameId, int variantId = -1)
        {
            TurboState state = ApplicationState.TurboState;
            JObject response;
            if (variantId == -1)
            {
                response = await RestInterface.UpdateUserFrame(state.DeviceId, frameId);
            }
            else
            {
                response = await RestInterface.UpdateUserFrameWithVariant(state.DeviceId, frameId, variantId);
            }
            if (response == null)
            {
                return null;
            }

            if ((int)response["statusCode"] == 200)
            {
                return response;
            }
            return null;
        }

        /// <summary>
        /// Reads the raw local shape (selected_frame_props.image_url). GetFollowerFrameUrl reads
        /// the normalized selected_frame_url instead. Both return null, not "", when nothing is
        /// set.
        /// </summary>
        public static string GetUserFrameUrl(JObject user)
        {
            JToken tokenFrameUrl = user?.SelectToken("selected_frame_props.image_url");
            if (tokenFrameUrl.IsNullOrEmpty())
            {
                return null;
            }
            return (string)tokenFrameUrl;
        }

        public static string GetFollowerFrameUrl(JObject user)
        {
            JToken tokenFrameUrl = user?.SelectToken("selected_frame_url");
            if (tokenFrameUrl.IsNullOrEmpty())
            {
                return null;
            }
            return (string)tokenFrameUrl;
        }

        public static bool DoesUserHaveFrameWithVariant(JObject user)
        {
            return !(user.SelectToken("selected_frame_props.variant.id").IsNullOrEmpty());
        }

        /// <summary>
        /// -1 means the selected frame has no variant; DoesUserHaveFrameWithVariant checks the same
        /// path.
        /// </summary>
        public static int GetUserVariantId(JObject user)
        {
            if (!(user.SelectToken("selected_frame_props.variant.id").IsNullOrEmpty()))
            {
                return (int)user.SelectToken("selected_frame_props.variant.id");
            }
            return -1;
        }

        public static string GetFrameUrl(JObject frameObject)
        {
            return (string)frameObject.SelectToken("params.image_url");
        }

        /// <summary>
        /// Placeholder frames added by AddMysteryFrames have no id, so they return -1 here and from
        /// GetBaseFrameId.
        /// </summary>
        public static int GetFrameId(JObject frame)
        {
            if (frame.SelectToken("id").IsNullOrEmpty())
            {
                return -1;
            }
            return (int)frame.SelectToken("id");
        }

        public static int GetBaseFrameId(JObject frame)
        {
            if (frame.SelectToken("params.id").IsNullOrEmpty())
            {
                return -1;
            }
            return (int)frame.SelectToken("params.id");
        }

        /// <summary>
        /// Falls back to 0, unlike the -1 used by the id getters.
        /// </summary>
        public static int GetDefaultVariantId(JObject frame)
        {
            if (frame.SelectToken("params.default_variant_id").IsNullOrEmpty())
            {
                return 0;
            }
            return (int)frame.SelectToken("params.default_variant_id");
        }

        /// <summary>
        /// Matches the user's selected frame id against each frame's params.id. The nullable cast
        /// lets frames without params.id, such as the placeholders, simply fail to match. It
        /// returns null when nothing matches or no frame is selected.
        /// </summary>
        public static JObject GetMyUserFrameById(JObject user, JArray rawFrames)
        {
            if (!user.SelectToken("selected_frame_props.id").IsNullOrEmpty())
            {
                var frameId = (int)user.SelectToken("selected_frame_props.id");
                return (JObject)rawFrames.FirstOrDefault<JToken>((item) =>
                {
                    return (int?)item.SelectToken("params.id") == frameId;
                });
            }
            return null;
        }

        /// <summary>
        /// Reads the session's userInfo directly, so the user must be logged in. It returns -1 when
        /// no frame is selected.
        /// </summary>
        public static int GetMyCurrentFrameId()
        {
            JObject user = ApplicationState.TurboState.userInfo;
            if (!user.SelectToken("selected_frame_props.id").IsNullOrEmpty())
            {
                return (int)user.SelectToken("selected_frame_props.id");
            }
            return -1;
        }

        /// <summary>
        /// Appends two placeholder frames that carry only params.image_url and no ids. The id and
        /// index helpers skip them. The passed array is modified and returned.
        /// </summary>
        static JArray AddMysteryFrames(JArray frames)
        {
            for (int i = 0; i < 2; ++i)
            {
                JObject param = new JObject();
                param.Add("image_url", "mystery_silhouette_frame.png");
                JObject mysteryFrame = new JObject();
                mysteryFrame.Add("params", param);
                frames.Add(mysteryFrame);
            }
            return frames;
        }

        /// <summary>
        /// Position of the selected frame among frames that have params.id. This matches its
        /// position in rawFrames when no earlier frame lacks an id, which holds for placeholders
        /// because they are appended last. It returns -1 when nothing is selected or the id is not
        /// found.
        /// </summary>
        public static int GetMyCurrentFrameIndex(JArray rawFrames)
        {
            JObject user = ApplicationState.TurboState.userInfo;
            int userFrameId = -1;
            if (!user.SelectToken("selected_frame_props.id").IsNullOrEmpty())
            {
                var frameId = (int)user.SelectToken("selected_frame_props.id");
                return (rawFrames.Where((m) => { return !m.SelectToken("params.id").IsNullOrEmpty(); }).Select((m) => { return (int)m.SelectToken("params.id"); })).ToList().IndexOf(frameId);
            }
            return userFrameId;
        }

        /// <summary>
        /// Pairs the variant's two colors and the supplied image string under the keys
        /// primary_color, secondary_color and decal_url. A missing color is stored as null.
        /// </summary>
        public static Dictionary<string, string> GetVariantReplacementDictionary(JObject variant, string base64ImageString)
        {
            var result = new Dictionary<string, string>();
            result.Add("primary_color", (string)variant.SelectToken("primary_color"));
            result.Add("secondary_color", (string)variant.SelectToken("secondary_color"));
            result.Add("decal_url", base64ImageString);
            return result;
        }

        /// <summary>
        /// Returns variants in the order of the frame's params.variant_ids, taking the first
        /// variant whose id matches each entry. The frame must have a variant_ids array.
        /// </summary>
        public static JArray GetVariantsForFrame(JObject frame, JArray variants)
        {
            JArray frameVariants = new JArray();
            foreach (int variantId in (JArray)frame.SelectToken("params.variant_ids"))
            {
                frameVariants.Add((JObject)variants.FirstOrDefault<JToken>((item) =>
                {
                    return (int)item.SelectToken("id") == variantId;
                }));
            }
            return frameVariants;
        }

        public static bool IsFrameOfVariantType(JObject frame)
        {
            return !frame.SelectToken("params.variant_ids").IsNullOrEmpty();
        }

        public static int GetFrameVariantId(JObject frameVariant)
        {
            return (int)frameVariant.SelectToken("id");
        }

        /// <summary>
        /// Converts a variant id into the id of the user's own variant record, whose params.id
        /// holds the variant id. A match must exist for the final read to succeed.
        /// </summary>
        public static int GetFrameVariantIdFromUserVariants(int variantId, JArray userVariants)
        {
            var userFrameVariant = (JObject)userVariants.FirstOrDefault<JToken>((item) => { return (int)item.SelectToken("params.id") == variantId; });
            return (int)userFrameVariant.SelectToken("id");
        }

        public static string GetFrameVariantTeamId(JObject frameVariant)
        {
            if (!frameVariant.SelectToken("external_team_id").IsNullOrEmpty())
            {
                return (string)frameVariant.SelectToken("external_team_id");
            }
            return "nbadefault";
        }

        /// <summary>
        /// Lookup order is the explicitly selected variant id, then the frame's default_variant_id.
        /// The built-in default variant is returned when neither is set or the chosen id matches
        /// nothing in the list.
        /// </summary>
        public static JObject GetUserFrameVariant(JObject user, JArray variants)
        {
            JObject variant = new JObject();
            if (!user.SelectToken("selected_frame_props.variant.id").IsNullOrEmpty())
            {
                var variantId = (int)user.SelectToken("selected_frame_props.variant.id");
                variant = (JObject)variants.FirstOrDefault<JToken>((item) => { return (int)item.SelectToken("id") == variantId; });
            }
            else if (!user.SelectToken("selected_frame_props.default_variant_id").IsNullOrEmpty())
            {
                var variantId = (int)user.SelectToken("selected_frame_props.default_variant_id");
                variant = (JObject)variants.FirstOrDefault<JToken>((item) => { return (int)item.SelectToken("id") == variantId; });
            }
            if (!variant.IsNullOrEmpty())
            {
                return variant;
            }
            return GetDefaultMeltaniaFrameVariant();
        }

        /// <summary>
        /// Returns the variant with the given id, or the built-in default when none matches.
        /// </summary>
        public static JObject GetUserVariantById(JArray variants, int variantId)
        {
            JObject user = ApplicationState.TurboState.userInfo;
            JObject variant = (JObject)variants.FirstOrDefault<JToken>((item) => { return (int)item.SelectToken("id") == variantId; });
            if (variant != null)
            {
                return variant;
            }
            return GetDefaultMeltaniaFrameVariant();
        }

        /// <summary>
        /// Builds a fresh object on each call, so callers may modify it. It has the fields that
        /// GetVariantReplacementDictionary and GetFrameVariantTeamId read, and its team id equals
        /// the fallback that GetFrameVariantTeamId returns.
        /// </summary>
        public static JObject GetDefaultMeltaniaFrameVariant()
        {
            JObject meltaniaVariant = new JObject();
            meltaniaVariant.Add("primary_color", "#07458a");
            meltaniaVariant.Add("secondary_color", "#d51e36");
            meltaniaVariant.Add("external_team_id", "nbadefault");
            return meltaniaVariant;
        }
    }

}
