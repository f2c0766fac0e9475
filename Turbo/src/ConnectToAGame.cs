/*
 * Connects to a game. LoadInitialDraftGameData fetches the game table only when none is cached,
 * then loads team athletes. ConnectToGameplay resets audio sync, then queues prior updates before
 * websocket channels are subscribed.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Turbo;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Turbo
{
    public class ConnectToAGame
    {

        public static async Task LoadInitialDraftGameData(ReceiveAudioSyncShared receiveAudioSyncShared)
        {
            TurboState ts = ApplicationState.TurboState;

            if (ts.audioSync.GetStaticGameTable() == null)
            {
                JObject gameTable = await GameplayShared.GetGameTable();
                ts.audioSync.SetStaticGameTable(gameTable);
            }

            await DraftShared.GetTeamAthletes();            
        }

        public static async Task ConnectToGameplay()
        {
            TurboState ts = ApplicationState.TurboState;

            ts.audioSync.Reset();

            // Taken before the request so prior updates are timed from the moment they were
            // requested.
            long ticksAtRequest = Stopwatch.GetTimestamp();
            JObject priorUpdates = await GameplayShared.GetGameTableUpdates(ts.AudioDelay.ToString());
            ts.audioSync.QueuePriorUpdates(priorUpdates, ticksAtRequest, ts.AudioDelay);

            PubSubLib.PubSub.Publish("SubscribeGameWebsocketChannels", null);
        }
    }
}
