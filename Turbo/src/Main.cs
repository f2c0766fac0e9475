/*
 * ApplicationState holds the single TurboState that other classes reach as
 * ApplicationState.TurboState. TurboState bundles the per-area game data objects, the connection
 * and device settings, and the websocket interface. Its constructor builds AudioSync around
 * itself, then wires AudioSync, an AthleteCelebrationLoader and the presence listener singleton
 * into WebSocketInterfaceShared. The interface-typed properties read the fields on every access,
 * so after resetAll they return the new objects.
 */
using PubSubLib;
using System;
using Newtonsoft.Json.Linq;
using NodaTime;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Turbo
{
    public static class ApplicationState
    {
        public static TurboState TurboState { get; set; }
    }

    public class TurboState : GameDataProviding
    {
        /// <summary>
        /// The constructor computes sport from this value, so a later change, including one made
        /// through an object initializer, leaves sport as "meltania-ngss".
        /// </summary>
        public MELTANIAGameType gameType = MELTANIAGameType.MELTANIA;

        public WebsocketMessageUpdateReceiving EntriesGameData
        {
            get{
                return entriesGameData;
            }
        }

        public GameTableProviding GametableGameData
        {
            get{
                return gametableGameData;
            }
        }

        public WebsocketUpdateReceiving AthletesGameData
        {
            get{
                return athletesGameData;
            }
        }

        public WebsocketUpdateReceiving LeaderboardGameData
        {
            get{
                return leaderboardGameData;
            }
        }

        public WebsocketMessageUpdateReceiving UserGameData
        {
            get{
                return userGameData;
            }
        }

        public EntriesGameData entriesGameData = new EntriesGameData();
        public GametableGameData gametableGameData = new GametableGameData();
        public AthletesGameData athletesGameData = new AthletesGameData();
        public LeaderboardGameData leaderboardGameData = new LeaderboardGameData();
        public UserGameData userGameData = new UserGameData();
        public WebSocketInterfaceShared websocket;
        public AudioSync audioSync;
        public Boolean restartCalled = false;
        public string server_address;
        public string wssUrl;
        public int wssPort;
        public string access_token;
        string deviceId;
        public string deviceOs;
        public string pushToken;
		public JObject userInfo;
        private double _audioDelay = 0;
        public string sport;

        public TurboState() {
            audioSync = new AudioSync(this, new SystemTimer(), new Scheduler());

            List<WebsocketUpdateListening> updateListeners = new List<WebsocketUpdateListening>();

            updateListeners.Add(audioSync);
            updateListeners.Add(new AthleteCelebrationLoader());
            // Update handling and presence handling are the two websocket listeners, listed in
            // that order.
            WebsocketUpdateListener updateListener = new WebsocketUpdateListener(updateListeners);
            WebsocketPresenceListener presenceListener = WebsocketPresenceListener.Instance;

            websocket = new WebSocketInterfaceShared(new List<WebsocketListener>{updateListener,presenceListener});
            
            sport = (gameType == MELTANIAGameType.WNBA) ? "wnba-ngss" : "meltania-ngss";
        }

        public void InitAmplitude(Dictionary<string, Object> properties)
        {
            AmplitudeEventProperties.Initialize(properties);
        }

        public string DeviceId
        {
            get
            {
                // Example: with gameType WNBA and a stored id "abc", the getter returns
                // "abc_wnba". The setter always stores the raw value.
                if(gameType == MELTANIAGameType.WNBA){
                    return(deviceId + "_wnba");
                }
                return deviceId;
            }
            set
            {
                deviceId = value;
            }
        }

        /// <summary>
        /// Replaces the five data objects and turns off image preloading. The websocket, audioSync,
        /// tokens and addresses are kept, and any code still holding an old data object keeps
        /// reading that old object.
        /// </summary>
        public void resetAll() {
            DraftShared.SetPreloadImages(false);
            GameplayShared.SetPreloadImages(false);
            entriesGameData = new EntriesGameData();
            gametableGameData = new GametableGameData();
            athletesGameData = new AthletesGameData();
            leaderboardGameData = new LeaderboardGameData();
            userGameData = new UserGameData();
        }

        public double AudioDelay{
            get{
                return _audioDelay;
            }
            set{
                _audioDelay = value;
            }
        }
    }
}
