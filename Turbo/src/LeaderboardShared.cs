/*
 * Reads frame details from a leaderboard user's JSON: the selected frame URL and the id of the
 * selected frame's variant.
 */
using Newtonsoft.Json.Linq;

namespace Turbo {
    public static class LeaderboardShared {
        public static string GetFrameUrl(JObject user) {
            // A null user gives a null token here through the null-conditional operator.
            JToken userFrameToken = user?.SelectToken("user.selected_frame_url");
            if(!userFrameToken.IsNullOrEmpty()) {
                return (string)userFrameToken;
            }
            return null;
        }

        public static int GetLeaderboardUserVariantId(JObject user) {
            if(!user.SelectToken("user.selected_frame_props.variant.id").IsNullOrEmpty()) {
                return (int)user.SelectToken("user.selected_frame_props.variant.id");
            }
            // -1 means the user has no variant id.
            return -1;
        }

        /// <summary>
        /// Checks the same path that GetLeaderboardUserVariantId reads, so it tells whether that
        /// method will find an id.
        /// </summary>
        public static bool DoesLeaderboardUserHaveFrameWithVariant(JObject frameProp) {
            return !frameProp.SelectToken("user.selected_frame_props.variant.id").IsNullOrEmpty();
        }
    }
}
