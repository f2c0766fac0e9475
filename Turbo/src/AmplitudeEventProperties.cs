/*
 * Sends analytics events to Amplitude and keeps one shared property dictionary that travels with
 * most events. Initialize must run first: it copies the caller's device properties, starts the
 * Amplitude instance, fills in default values for every tracked key, and logs the launch event.
 * Game, draft, rank and audio-sync methods overwrite entries in the shared dictionary and send it
 * as it stands, so each value stays in place for every later event. Button, dialog, disconnect and
 * REST-error events log a copy with event-only keys added, so those keys never reach the shared
 * state.
 */
using System.Collections.Generic;
using NodaTime;
using Uniforms.Amplitude;
using Newtonsoft.Json.Linq;

namespace Turbo
{
    public class AmplitudeEventProperties
	{
        /// <summary>
        /// Null until Initialize runs. Methods that copy it then throw ArgumentNullException, and
        /// methods that log it directly send no properties.
        /// </summary>
        private static Dictionary<string, object> _globalProperties;

		/// <summary>
		/// Read only once, inside SetSuperProperties, so "Client time" holds the setup time in
		/// every event rather than each event's own time.
		/// </summary>
		internal static IClock Clock = SystemClock.Instance;

		public static void Initialize(Dictionary<string, object> deviceProperties)
		{
            // Copied so that the defaults added below never change the caller's dictionary.
            _globalProperties = new Dictionary<string, object>(deviceProperties);

            // Amplitude is started before the launch event below is logged, and that event carries
            // the defaults set on the next line.
            Amplitude.Instance.Initialize("YOUR_AMPLITUDE_API_KEY", null);
            SetSuperProperties(_globalProperties);
            AppLaunch();
		}

        /// <summary>
        /// Mutates the passed dictionary in place with Add. If it already holds any of these keys,
        /// Add throws ArgumentException, so deviceProperties given to Initialize must not contain
        /// them.
        /// </summary>
        public static void SetSuperProperties(Dictionary<string, object> properties)
		{
            SetNetworkInformation(properties);

            SetDeviceInformation(properties);

            properties.Add("Client time", Clock.GetCurrentInstant().ToDateTimeUtc());
            properties.Add("App name", "MELTANIA InPlay");
            properties.Add("Battery level", 0f);
            properties.Add("HTTP URL", ApplicationState.TurboState.server_address);

            // These need to exist in every event.  This will just prevent null errors.
            properties.Add("Username", "[LAUNCH]");
            properties.Add("GameId", -1);
            properties.Add("Home team name", "[LAUNCH]");
            properties.Add("Away team name", "[LAUNCH]");
            properties.Add("Athlete drafted p1", -1);
            properties.Add("Athlete drafted p2", -1);
            properties.Add("Athlete drafted p3", -1);
            properties.Add("Athlete drafted p4", -1);
            properties.Add("Game period", "[LAUNCH]");
            properties.Add("Game clock time", -1);
            properties.Add("Ranking", -1);
            properties.Add("Total players", -1);
            properties.Add("Turbos left", -1);
            properties.Add("Turbos left athlete", -1);
            properties.Add("Turbos left team", -1);
            properties.Add("Home team score", -1);
            properties.Add("Away team score", -1);
            properties.Add("Score differential", -1);
        }
        
        private static void SetNetworkInformation(Dictionary<string, object> properties)
		{
        }

        private static void SetDeviceInformation(Dictionary<string, object> properties)
		{
        }
            
        /************************************************************************/
        /**********************Event Tracking Methods****************************/
        /************************************************************************/

        private static void AppLaunch()
        {
            Amplitude.Instance.LogEvent("App launch", _globalProperties);
        }

        public static void LogEvent(string analyticsConstant)
        {
            // Sends the bare event name with no properties, not even the shared ones.
            Amplitude.Instance.LogEvent(analyticsConstant, null);
        }

        public static void UsernameCreated(JObject userInfo)
        {
            // The user's "id" becomes the Amplitude user id, and "vendor_id" is stored under
            // "Username" so that it appears in all later events.
            string userId = (string)userInfo.SelectToken("id");
            string username = (string)userInfo.SelectToken("vendor_id");
            Amplitude.Instance.UserId = userId;
            _globalProperties["Username"] = username;

            Amplitude.Instance.LogEvent("Username created", _globalProperties);
        }

        public static void TrackAssetImpression(string asset, string source)
        {
            // Uses its own string dictionary, so this event carries none of the shared properties.
            var dict = new Dictionary<string, string>()
            {
                { "asset", asset},
                { "source", source}
            };
            Amplitude.Instance.LogEvent("Asset viewed", dict);
        }

        public static void AudioSyncStart()
        {
            Amplitude.Instance.LogEvent("Audio sync start", _globalProperties);
        }

		public static void EntryCompleted()
		{
            // Assigning by indexer inserts a key that is missing, so "Score" exists only after
            // this method, QuarterEndScoreAndRank or TurboActivated has run.
            _globalProperties["GameId"] = ApplicationState.TurboState.entriesGameData.gameTableId;
			_globalProperties["Home team name"] = ApplicationState.TurboState.gametableGameData.GetHomeTeam();
			_globalProperties["Away team name"] = ApplicationState.TurboState.gametableGameData.GetAwayTeam();
            _globalProperties["Game period"] = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();
			_globalProperties["Game clock time"] = ApplicationState.TurboState.gametableGameData.GetCurrentClock();
            _globalProperties["Score"] = ApplicationState.TurboState.entriesGameData.GetPeriodScore();
			_globalProperties["Turbos left"] = ApplicationState.TurboState.entriesGameData.GetRemainingTurbos();

            Amplitude.Instance.LogEvent("Entry completed", _globalProperties);
		}

		// Call after drafting completed
		public static void AthleteSelected(int quarter, JArray players)
		{
            // Needs at least four elements, or the JArray indexer throws. A slot holding JSON null
            // stores -1 again, so a cleared pick goes back to the launch placeholder.
            if((string)players[0] != null)
            {
                _globalProperties["Athlete drafted p1"] = (string)players[0];
            }
            else 
            {
                _globalProperties["Athlete drafted p1"] = -1;
            }

            if((string)players[1] != null)
            {
                _globalProperties["Athlete drafted p2"] = (string)players[1];
            }
            else 
            {
                _globalProperties["Athlete drafted p2"] = -1;
            }

            if((string)players[2] != null)
            {
                _globalProperties["Athlete drafted p3"] = (string)players[2];
            }
            else 
            {
                _globalProperties["Athlete drafted p3"] = -1;
            }

            if((string)players[3] != null)
            {
                _globalProperties["Athlete drafted p4"] = (string)players[3];
            }
            else 
            {
                _globalProperties["Athlete drafted p4"] = -1;
            }

            Amplitude.Instance.LogEvent("Athlete selected", _globalProperties);
		}

        public static void ButtonPressed(string parentView, string buttonText)
		{
            // Copied so that "Scene" and "Button Title" stay out of the shared dictionary.
            var props = new Dictionary<string, object>(_globalProperties);
            props.Add("Scene", parentView);
            props.Add("Button Title", buttonText);

            Amplitude.Instance.LogEvent("Button pressed", props);
		}

		public static void DialogShown(string errorMsg)
		{
            var props = new Dictionary<string, object>(_globalProperties);
            props.Add("Message", errorMsg);

            Amplitude.Instance.LogEvent("Dialog shown", props);
		}

		public static void NetworkDisconnected(string message)
		{
            var props = new Dictionary<string, object>(_globalProperties);
            // The same text is sent under two keys.
            props.Add("Network disconnects", message);
            props.Add("Message", message);

            Amplitude.Instance.LogEvent("Network disconnect", props);
		}

        public static void QuarterEndScoreAndRank()
		{
			_globalProperties["Game period"] = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();
			_globalProperties["Game clock time"] = ApplicationState.TurboState.gametableGameData.GetCurrentClock();
            _globalProperties["Score"] = ApplicationState.TurboState.entriesGameData.GetPeriodScore();
			_globalProperties["Turbos left"] = ApplicationState.TurboState.entriesGameData.GetRemainingTurbos();

            Amplitude.Instance.LogEvent("Quarter end score and rank", _globalProperties);
		}

        // Saves rank for the following events
        public static void SetRank(string rank)
		{
            // Sets no event of its own. The rank is sent with the next event that includes the
            // shared properties.
            _globalProperties["Ranking"] = rank;
		}

		public static void TurboActivated()
		{
            _globalProperties["Game period"] = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();

            _globalProperties["Game clock time"] = ApplicationState.TurboState.gametableGameData.GetCurrentClock();

            _globalProperties["Score"] = ApplicationState.TurboState.entriesGameData.GetPeriodScore();

            _globalProperties["Turbos left"] = ApplicationState.TurboState.entriesGameData.GetRemainingTurbos();

            Amplitude.Instance.LogEvent("Turbo activated", _globalProperties);
		}
			
        ///////////////////////////////////////////////////////////////////////
		// AudioSync specific events
		public static void AudioSyncDelays(double arenaDelay, double broadcasterDelay, string channel, string channelId)
		{
            // These keys are added to the shared dictionary and stay there, so every later event
            // carries the last delays and channel.
            _globalProperties["Arena Delay"] = arenaDelay;
            _globalProperties["Broadcaster Delay"] = broadcasterDelay;
            _globalProperties["AudioSync Channel"] = channel;
            _globalProperties["AudioSync Channel Id"] = channelId;

            Amplitude.Instance.LogEvent("Audio sync data", _globalProperties);
		}

        // Audio Sync Delay Errors
        public static void AudioSyncErrors(double arenaDelay, string broadcaster, string channel, string channelId, string errorMsg)
		{
            _globalProperties["Arena Delay"] = arenaDelay;
            // Stored under "Broadcaster", a separate key from "Broadcaster Delay", so both can
            // exist at once.
            _globalProperties["Broadcaster"]  = broadcaster;
            _globalProperties["AudioSync Channel"] = channel;
            _globalProperties["AudioSync Channel Id"] = channelId;

            // The error text remains in the shared dictionary after this call and appears in later
            // events.
            _globalProperties["Audio Sync Error"] = errorMsg;

            Amplitude.Instance.LogEvent("Audio sync failed", _globalProperties);
		}

		public static void RestRequestError(string url, string errorMsg)
		{
            var props = new Dictionary<string, object>(_globalProperties);
            props.Add("REST URL Route", url);
            props.Add("Message", errorMsg);

            Amplitude.Instance.LogEvent("REST request failed", props);
		}

        public static void SetAndroidGoogleAdID(string adId)
        {
            // Only stored; the id goes out with the next event that includes the shared
            // properties.
            _globalProperties["Google Ad Id"] = adId;
        }
    }
}
