/*
 * Provides a portrait preferences screen for debug settings and the logic that applies them.
 * DebugOptionsFragment shows the saved server address, port and toggles, and on pause writes every
 * preference to the database. SetDebugParameters then reads that record back and pushes it into
 * the global application state, the audio sync shared object and ScheduleShared. Finally the
 * fragment refreshes the user with the current push token. Two toggles also take effect at once
 * when clicked.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Widget;
using Turbo.Database;
using Android.Content.PM;
using Firebase.Iid;


namespace Turbo.Droid
{
    [Activity(Label = "DebugOptions", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DebugOptions : FullscreenActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.prefs);
        }

        /// <summary>
        /// Does nothing when no debug record exists. The server addresses change only for a
        /// non-empty endpoint, and the websocket port only for a non-empty port.
        /// </summary>
        public static void SetDebugParameters()
        {
            var debug = DatabaseInterface.GetDebug();
            if (debug != null)
            {
                var endpoint = debug.EndPoint;
                var port = debug.Port;
                var bypassSync = debug.ByPassAudioSync;
                var testAudioSync = debug.TestAudioSync;
                var wnba = debug.Wnba;
                var allowAllGames = debug.AlwaysAllowDraft;
                if (endpoint != null && endpoint.Length > 0)
                {
                    if (endpoint.Contains("https"))
                    {
                        String url = endpoint.Replace("https://", "");
                        ApplicationState.TurboState.server_address = endpoint + ":" + port;
                        ApplicationState.TurboState.wssUrl = "wss://" + url + ":" + port + "/api/v1/socket/websocket";
                    }
                    else if (endpoint.Contains("http"))
                    {
                        String url = endpoint.Replace("http://", "");
                        ApplicationState.TurboState.server_address = endpoint + ":" + port;
                        ApplicationState.TurboState.wssUrl = "ws://" + url + ":" + port + "/api/v1/socket/websocket";
                    }
                    else
                    { //no protocol
                        ApplicationState.TurboState.server_address = "http://" + endpoint + ":" + port;
                        ApplicationState.TurboState.wssUrl = "ws://" + endpoint + ":" + port + "/api/v1/socket/websocket";
                    }
                }
                if (port != null && port.Length > 0)
                {
                    // Convert.ToInt32 throws FormatException for a port string that is not
                    // numeric.
                    ApplicationState.TurboState.wssPort = Convert.ToInt32(port);

                }
                // The audio sync flags are applied here only when the main screen's manager and
                // its shared object exist; otherwise AudioSyncManager's constructor reads the same
                // record when it is created.
                if (DeviceState._turboMain.audioSyncManager != null && DeviceState._turboMain.audioSyncManager.audioSyncShared != null)
                {
                    DeviceState._turboMain.audioSyncManager.audioSyncShared.byPassAudioSync = bypassSync;
                    DeviceState._turboMain.audioSyncManager.audioSyncShared.publishWelsadexOffsetForDebug = testAudioSync;
                }
                ScheduleShared.AlwaysAllowDraft = allowAllGames;

                // The wnba flag sets both the game type and the sport string; when it is off, the
                // MELTANIA type and "meltania-ngss" are set.
                if (wnba)
                {
                    ApplicationState.TurboState.gameType = MELTANIAGameType.WNBA;
                    ApplicationState.TurboState.sport = "wnba-ngss";
                }
                else
                {
                    ApplicationState.TurboState.gameType = MELTANIAGameType.MELTANIA;
                    ApplicationState.TurboState.sport = "meltania-ngss";
                }
            }
        }
    }

    /// <summary>
    /// Preference screen loaded from the preferences XML resource; edits are stored and applied in
    /// OnPause.
    /// </summary>
    public class DebugOptionsFragment : PreferenceFragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Load the preferences from an XML resource
            AddPreferencesFromResource(Resource.Xml.preferences);

            // Summaries start from the saved values, and BindPrefSummary keeps them in step with
            // each edit.
            var ip = FindPreference("ip_address");
            ip.Summary = PreferenceManager.SharedPreferences.GetString("ip_address", "");
            ip.PreferenceChange += new EventHandler<Preference.PreferenceChangeEventArgs>(BindPrefSummary);

            var port = FindPreference("port");
            port.Summary = PreferenceManager.SharedPreferences.GetString("port", "");
            port.PreferenceChange += new EventHandler<Preference.PreferenceChangeEventArgs>(BindPrefSummary);

            var audioSyncTest = FindPreference("test_audio_sync");

            Preference crashButton = FindPreference("crash");
            // Clicking the crash preference queues work that posts a runnable dividing by zero,
            // which throws an unhandled exception.
            crashButton.PreferenceClick += (sender, e) => {
                System.Threading.ThreadPool.QueueUserWorkItem((ctb) =>
                {
                    var handler = new Android.OS.Handler();

                    Java.Lang.Runnable run = new Java.Lang.Runnable(() =>
                    { // => is an inline lambda
                        int x = 0;
                        int y = 5/x;
                    });
                    handler.PostDelayed(run, 0);
                });
            };

            Preference axeBtn = FindPreference("test_audio_sync");
            // Applies the stored test flag to the audio sync shared object at once, without
            // waiting for OnPause.
            axeBtn.PreferenceClick += (sender, e) => {

                bool testSync = PreferenceManager.SharedPreferences.GetBoolean("test_audio_sync", false);
                DeviceState._turboMain.audioSyncManager.audioSyncShared.publishWelsadexOffsetForDebug = testSync;
            };

            Preference draftBtn = FindPreference("always_allow_draft");
            // Likewise updates ScheduleShared.AlwaysAllowDraft at once from the stored value.
            draftBtn.PreferenceClick += (sender, e) => {

                bool alwaysAllowDType = PreferenceManager.SharedPreferences.GetBoolean("always_allow_draft", false);
                ScheduleShared.AlwaysAllowDraft = alwaysAllowDType;
            };
        }

        public static void BindPrefSummary(object sender, Preference.PreferenceChangeEventArgs e)
        {
            // Shows the new value as the preference's summary.
            e.Preference.Summary = e.NewValue.ToString();
        }

        public override void OnPause()
        {
            // Order matters: SetDebug stores the preferences first, because SetDebugParameters
            // reads them back from the database. The current AudioDelay is stored as it is, cast
            // to Int32.
            base.OnPause();

            string ip = PreferenceManager.SharedPreferences.GetString("ip_address", "");
            string port = PreferenceManager.SharedPreferences.GetString("port", "");
            bool bypassAudio = PreferenceManager.SharedPreferences.GetBoolean("bypass_audio", false);
            bool testAudioSync = PreferenceManager.SharedPreferences.GetBoolean("test_audio_sync", false);
            bool wnba = PreferenceManager.SharedPreferences.GetBoolean("wnba", false);
            bool alwaysAllowDType = PreferenceManager.SharedPreferences.GetBoolean("always_allow_draft", false);
            bool showUserId = PreferenceManager.SharedPreferences.GetBoolean("show_user_id", false);
            DatabaseInterface.SetDebug(ip, port, (Int32)ApplicationState.TurboState.AudioDelay, bypassAudio, wnba,testAudioSync,alwaysAllowDType, showUserId);

            DebugOptions.SetDebugParameters();
            GetUser();
        }

        /// <summary>
        /// Records the current FCM token under PushTokenLock, the same lock MyFirebaseIIDService
        /// takes when it writes pushToken, then fetches the user with that token, which may be
        /// null.
        /// </summary>
        private async void GetUser()
        {
            string fcmToken = null;
            if (FirebaseInstanceId.Instance.Token != null)
            {
                lock (UserShared.PushTokenLock)
                {
                    ApplicationState.TurboState.pushToken = FirebaseInstanceId.Instance.Token;
                }
            }
            fcmToken = FirebaseInstanceId.Instance.Token;
            await UserShared.GetUser(fcmToken);
        }
    }
}
