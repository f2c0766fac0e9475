/*
 * Owns the shared audio sync state and the Welsadex callback, registers that callback with the SDK
 * singleton at construction, and copies stored debug flags into the shared state.
 */
using Newtonsoft.Json.Linq;
using Android.App;
using Android.Content;

namespace Turbo.Droid
{
    /// <summary>
    /// Wraps the Welsadex SDK. Discovery is set up turned off and runs only between StartAxe and
    /// StopAxe.
    /// </summary>
    public class AudioSyncManager
    {
        internal WelsadexCallback callback;
        public ReceiveAudioSyncShared audioSyncShared;

        public AudioSyncManager(Activity activity)
        {
            audioSyncShared = new ReceiveAudioSyncShared();
            // Delay times are loaded into the shared state before the callback is registered with
            // the SDK.
            audioSyncShared.GetDelayTimes();
            callback = new WelsadexCallback();
            Com.Welsadex.Sdk.WelsadexSDK.Instance.Setup(activity, callback);
            Com.Welsadex.Sdk.WelsadexSDK.Instance.DisableAllDiscovery(activity);

            // Debug flags stored in the database override the shared state's bypass and test
            // settings; with no stored debug record, both keep the values the shared object starts
            // with.
            var debug = global::Turbo.Database.DatabaseInterface.GetDebug();
            if (debug != null)
            {
                audioSyncShared.byPassAudioSync = debug.ByPassAudioSync;
                audioSyncShared.publishWelsadexOffsetForDebug = debug.TestAudioSync;
            }
        }

        public void StartAxe(Activity activity)
        {
            Com.Welsadex.Sdk.WelsadexSDK.Instance.EnableForegroundDiscovery(activity);
            AmplitudeEventProperties.AudioSyncStart();
        }

        public void StopAxe(Activity activity)
        {
            Com.Welsadex.Sdk.WelsadexSDK.Instance.DisableAllDiscovery(activity);
        }

        public static bool checkMicrophonePermission(Context context)
        {
            return true;
        }

        
    }
}
