/*
 * Sends the quick-play flag for the current entry. On a 200 response it stores the returned entry
 * in TurboState and returns it. A missing response or any other status yields null and leaves the
 * state unchanged.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PubSubLib;

namespace Turbo
{
    public class QuickPlayShared
    {
        public async static Task<JObject> UpdateQuickplayGameEntry(bool isQuickplay)
        {
            TurboState appState = ApplicationState.TurboState;
            JObject resultObj = await RestInterface.UpdateEntryQuickplay(appState.access_token, isQuickplay);

            if (resultObj == null)
            {
                return null;
            }

            if ((int)resultObj["statusCode"] == 200)
            {
                JObject bodyJObj = (JObject)resultObj.GetValue("body");
                appState.entriesGameData.SetEntryObject(bodyJObj);
                return bodyJObj;
            }
            else
            {
                return null;
            }
        }
    }
}
