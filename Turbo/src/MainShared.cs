/*
 * Fetches the current user's entry and checks the app version against the server minimum.
 * GameEntry gives null when there is no access token, no response, or a status other than 200, and
 * otherwise stores the body and returns what the store gives back. The version check compares
 * dotted numbers part by part and counts missing parts as 0.
 */
using System;
using Newtonsoft.Json.Linq;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Turbo
{
	public static class MainShared
	{
		public static async Task<JObject> GameEntry ()
		{
			string access_token = ApplicationState.TurboState.access_token;
			if ( access_token == null || access_token.Length == 0 ) {
				return null;
			}
			var response = await RestInterface.GetEntry (access_token);
			if (response == null) {
				return null;
			}
			if ((int)response [ "statusCode" ] == 200) {
				return ApplicationState.TurboState.entriesGameData.SetEntryObject ( (JObject)response.GetValue ( "body" ) );
			} 
            return null;
		}

        /// <summary>
        /// Only a version strictly below the minimum gives false. No response, a status other than
        /// 200, or no minimum for the platform all give true. For example, "2.3" against "2.3.1"
        /// compares 2=2 and 3=3, then 0&lt;1, so it is false; equal versions give true. int.Parse
        /// throws on a part that is not a number.
        /// </summary>
        public static async Task<bool> IsValidMinimumAppVersion(String platformType, String versionCode)
        {
            var response = await RestInterface.GetMinimumAppVersion ();
            if (response != null && (int)response ["statusCode"] == 200) {
                JObject userInfo = (JObject)response.GetValue("body");
                // The platformType string is the top-level key of the body.
                String path = platformType + ".min_version";
                if (!((JToken)userInfo).SelectToken (path).IsNullOrEmpty ()) {
                    string[] currentVersion = versionCode.Split ('.');
                    string[] minimum_version = ((JToken)userInfo).SelectToken (path).ToString().Split ('.');
                    int count = currentVersion.Length > minimum_version.Length ? currentVersion.Length : minimum_version.Length;
                    for (int i = 0; i < count; i++) {
                        int current = minimum_version.Length > i ? int.Parse (minimum_version [i]) : 0;
                        int newer = currentVersion.Length > i ? int.Parse (currentVersion [i]) : 0;
                        if (newer > current) {
                            return true;
                        }
                        if (newer < current) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
