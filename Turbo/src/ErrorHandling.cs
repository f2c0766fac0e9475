/*
 * Turns an error JObject into user-facing text and publishes ad hoc error messages.
 * ReturnErrorMessage checks a custom_error string first, then a statusCode of 500, then
 * body.errors, where the first of six field names found decides the message.
 * PublishCustomErrorMessage stores its text under custom_error, so ReturnErrorMessage later
 * returns that text unchanged. LocalizerFunc must be assigned before ReturnErrorMessage reaches a
 * fixed key.
 */
using System;
using Newtonsoft.Json.Linq;
using PubSubLib;

namespace Turbo
{
	public static class ErrorHandling
	{
        /// <summary>
        /// Maps a StringKey to display text. GetLocalizedError skips it when it is null, but
        /// ReturnErrorMessage calls it directly.
        /// </summary>
        public static Func<StringKey, String> LocalizerFunc;

        public static void PublishCustomErrorMessage(string errMsg)
        {
            JObject jObject = new JObject();
            jObject.Add("custom_error", errMsg);
            PubSub.Publish("show_error_message", jObject);
            AmplitudeEventProperties.DialogShown(errMsg);
        }

		public static string ReturnErrorMessage(JObject errorCode)
		{
            if(!JsonExtensions.IsNullOrEmpty(errorCode.SelectToken("custom_error"))) {
                return errorCode.SelectToken("custom_error").ToString();
            }

            if(!JsonExtensions.IsNullOrEmpty(errorCode.SelectToken("statusCode")) && (int)errorCode.SelectToken("statusCode") == 500) {
                return LocalizerFunc(StringKey.temporary_problem);
            }

			var apiErrors = errorCode.SelectToken("body.errors");
            if (JsonExtensions.IsNullOrEmpty(apiErrors)) {
                return LocalizerFunc(StringKey.unknown_error);
            }
			if(apiErrors["athlete_ids"] != null) {
                	// Only the first entry of the matched array is used. An empty array skips the
                	// loop and ends at the unknown_error default below.
                	foreach (string error in apiErrors["athlete_ids"]) {
					return GetLocalizedError(error);
                	}
			} else if (apiErrors["game_clock_activate_time"] != null) {
                foreach (string error in apiErrors["game_clock_activate_time"]) {
					return GetLocalizedError(error);
                }
			} else if (apiErrors["secret_key"] != null) {
                foreach (string error in apiErrors["secret_key"]) {
					return GetLocalizedError(error);
                }
			} else if (apiErrors["turbos_used"] != null) {
                // For the three turbo keys the server text is ignored, and any entry yields a
                // fixed key.
                foreach (string error in apiErrors["turbos_used"]) {
					return LocalizerFunc(StringKey.turbo_stacking_prohibited);
                }
			} else if (apiErrors["remaining_turbos"] != null) {
                foreach (string error in apiErrors["remaining_turbos"]) {
					return LocalizerFunc(StringKey.no_remaining_turbos);
                }
			} else if (apiErrors["turbo_recharge"] != null) {
                foreach (string error in apiErrors["turbo_recharge"]) {
					return LocalizerFunc(StringKey.turbo_recharge_not_available);
                }
			} else {
				return LocalizerFunc(StringKey.unknown_error);
			}

			//default
			return LocalizerFunc(StringKey.unknown_error);
		}

		//Private Methods
		static string GetLocalizedError(string error) {
            // Example: "can't be blank" becomes "cant be blank", then "cant_be_blank". If
            // StringKey has that member and LocalizerFunc is set, the localized text is returned;
            // otherwise the quote-stripped text is returned with its spaces kept.
            error = error.Replace("\'", "");
            if (Enum.TryParse(error.Replace(' ', '_'), out StringKey errorKey) && LocalizerFunc != null) {
				error = LocalizerFunc(errorKey);
			}
			return error;
		}
	}
}
