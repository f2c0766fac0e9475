/*
 * Sends a login with the stored access token and device id, then reports the outcome through
 * PubSub and through the returned body.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PubSubLib;

namespace Turbo
{
    public class MELTANIAAuthShared
    {
        public async static Task<JObject> TryLogin(string principal, string credential)
        {
            string credType = "_INTERNAL"; //_INTERNAL - accessToken
            // A principal containing '@' is sent as an email login; every other principal uses the
            // internal credential type.
            if (principal.Contains("@"))
            {
                credType = "EMAIL";
            }

            TurboState appState = ApplicationState.TurboState;

            JObject resultObj = await RestInterface.MELTANIALogin(appState.access_token, appState.DeviceId, principal, credential, credType);
            if (resultObj != null)
            {
                int statusCode = (int)resultObj["statusCode"];
                // On a 200, the body is stored as the user info before the login is announced, so
                // subscribers can already read it.
                if (statusCode == 200)
                {
                    JObject bodyJObj = (JObject)resultObj.GetValue("body");
                    appState.userInfo = bodyJObj;
                    PubSub.Publish("AccountLoggedIn");
                    return bodyJObj;
                }
                else if (statusCode == 401)
                {
                    // A 401 returns the server's body. Any other status code returns null and
                    // publishes no event.
                    PubSub.Publish("AccountLoginFailed");
                    return (JObject)resultObj.GetValue("body");
                }
            }
            else
            {
                ErrorHandling.PublishCustomErrorMessage("Unable to login to MELTANIA.");
                PubSub.Publish("AccountLoginFailed");
            }
            return null;
        }
    }


}
