namespace Turbo
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Holds one player entry for a game table, kept current from the entry JSON and live websocket
    /// updates, and queues incoming score messages for the UI to drain.
    /// </summary>
    public class EntriesGameData : WebsocketMessageUpdateReceiving, WebsocketUpdateReceiving
    {
        internal JObject entryObject;
        internal BlockingCollection<JObject> messagesQueue;
        internal int gameTableId;
        private int gameEntryId;
        internal int remainingTurbos;
        private string displayName;
        private double totalScore;
        private List<double> periodScores;
        private JArray usedTurbos;
        private bool isQuickPlay;
        private string privateLeaderboardCode;

        /// <summary>
        /// Turbo times are game clock readings, so 48 is the upper bound an activation time is
        /// compared against when deciding if a turbo is still running.
        /// </summary>
        public int maxTurbo = 48;
        public int maxQuickPlayTurbo = 48;

        public EntriesGameData()
        {
            entryObject = new JObject();
            messagesQueue = new BlockingCollection<JObject>();
            usedTurbos = new JArray();
            periodScores = new List<double>();
        }

        public string PrivateLeaderboardCode
        {
            get
            {
                return privateLeaderboardCode;
            }
        }

        public JObject GetEntryObject()
        {
            return entryObject;
        }

        public int GetGameEntryId()
        {
            return gameEntryId;
        }

        public double GetTotalScore()
        {
            return totalScore;
        }

        public bool IsQuickPlayGame()
        {
            return isQuickPlay;
        }

        public bool HasPrivateLeaderboard()
        {
            return privateLeaderboardCode != null;
        }

        public bool IsTweakToolEnabled()
        {
            // A missing or empty "tweak_tool_enabled" token counts as disabled, so the cast to
            // bool only runs on a present value.
            JToken tweakToolEnabled = entryObject?.SelectToken("tweak_tool_enabled");
            if (!tweakToolEnabled.IsNullOrEmpty())
            {
                return (bool)tweakToolEnabled;
            }
            return false;
        }

        public double GetPeriodScore()
        {
            // Period scores are stored in period order with period 1 at index 0, so the count must
            // reach the current period before that index can be read.
            if (periodScores.Count >= ApplicationState.TurboState.gametableGameData.currentPeriod)
            {
                int period = ApplicationState.TurboState.gametableGameData.currentPeriod - 1;
                // Current period 0 means the game has not reached period 1, which yields 0 instead
                // of an index of -1.
                if (period < 0)
                {
                    return 0;
                }

                return periodScores[period];
            }

            return 0;
        }

        public double GetPeriodScore(int period)
        {
            // Period 5 stands for the whole game and returns the total score rather than a
            // per-period entry.
            if (period == 5)
            {
                return GetTotalScore();
            }

            if (periodScores.Count >= period)
            {
                period--;
                if (period < 0)
                {
                    return 0;
                }

                return periodScores[period];
            }

            return 0;
        }

        public JArray GetAthleteIds()
        {
            return (JArray)entryObject["athlete_ids"];
        }

        public string GetGameTableId()
        {
            return gameTableId.ToString();
        }

        public int GetRemainingTurbos()
        {
            // Remaining turbos are kept in raw units; dividing by the table's turbo cost turns
            // them into whole turbos, e.g. 6 units at cost 2 gives 3.
            return FormatRemainingTurbos(remainingTurbos);
        }

        public int FormatRemainingTurbos(int turbos)
        {
            int costPerTurbo = ApplicationState.TurboState.gametableGameData.GetTurboCost();
            // A cost of zero or less would divide by zero or flip the sign, so the raw count is
            // returned unchanged.
            if (costPerTurbo > 0)
            {
                return turbos / costPerTurbo;
            }

            return turbos;
        }

        public bool GetActiveTurboValid() 
        {
            int turboTimeLeft = GetActiveTurboTimeLeft();
            // A value of -1 means no turbo is running, so only readings from 0 up to just under
            // maxTurbo count as active.
            if (turboTimeLeft < maxTurbo && turboTimeLeft >= 0)
            {
                return true;
            }

            return false;
        }

        public int GetActiveTurboTimeLeft() 
        {
            // get the current gametable period
            double currentGametablePeriod = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();
            // get the gametable game clock time
            double currentGametableClock = ApplicationState.TurboState.gametableGameData.GetCurrentClock();
            // if gametable does not have a valid clock time i.e. game is not live then there is no active turbo
            if (currentGametableClock < 1) 
            {
                return -1;
            }

            // used turbos in our player entry
            lock (usedTurbos)
            {
                // The game clock counts down, so a turbo covers the span from its activate_time
                // down to its deactivate_time within one period.
                foreach (JObject turbo in usedTurbos) 
                {
                    // activation time from the used turbo
                    int turboActivateTime = (int)turbo.SelectToken("activate_time");
                    // deactivation time from the used turbo
                    int turboDeactivateTime = (int)turbo.SelectToken("deactivate_time");
                    // match the period in the used turbo to the gametable period
                    if ((int)turbo.SelectToken("period") == (int)currentGametablePeriod) 
                    {
                        // confirm that the clock currently falls in the active turbo time period
                        if (currentGametableClock <= turboActivateTime && currentGametableClock >= turboDeactivateTime) 
                        {
                            // return the time left on the clock as it ticks down from the time the turbo has been deactivated
                            return (int)currentGametableClock - turboDeactivateTime;
                        }
                    }
                }
            }
            return -1;
        }

        public double GetTotalTurboTimeLeft()
        {
            // get the current gametable period
            double currentGametablePeriod = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();
            // get the gametable game clock time
            double currentGametableClock = ApplicationState.TurboState.gametableGameData.GetCurrentClock();
            // if gametable does not have a valid clock time i.e. game is not live then there is no active turbo
            if (currentGametableClock < 1)
            {
                return -1;
            }

            // used turbos in our player entry
            lock (usedTurbos)
            {
                foreach (JObject turbo in usedTurbos)
                {
                    // activation time from the used turbo
                    int turboActivateTime = (int)turbo.SelectToken("activate_time");
                    // deactivation time from the used turbo
                    int turboDeactivateTime = (int)turbo.SelectToken("deactivate_time");
                    // match the period in the used turbo to the gametable period
                    if ((int)turbo.SelectToken("period") == (int)currentGametablePeriod)
                    {
                        // confirm that the clock currently falls in the active turbo time period
                        if (currentGametableClock <= turboActivateTime && currentGametableClock >= turboDeactivateTime)
                        {
                            // not a full length turbo length
                            if (turboActivateTime < 48)
                            {
                                // calculate how much time was missed for the first turbo
                                double remainingTime = (48 - turboActivateTime);
                                // With activate 40, deactivate 30 and clock 35, remainingTime is 8
                                // and the result is 35 - (30 - 8) = 13.
                                return currentGametableClock - (turboDeactivateTime - remainingTime);
                            }

                            // return the time left on the clock as it ticks down from the time the turbo has been deactivated
                            return currentGametableClock - turboDeactivateTime;
                        }
                    }
                }
            }
            return -1;
        }

        public JObject SetEntryObject(JObject entryObj)
        {
            entryObject = entryObj;
            // These casts throw if the entry JSON lacks game_table_id, id or is_quickplay, leaving
            // the object half set since entryObject is already replaced.
            gameTableId = (int)entryObject.SelectToken("game_table_id");
            gameEntryId = (int)entryObject.SelectToken("id");
            displayName = (string)entryObject.SelectToken("name.display");
            isQuickPlay = (bool)entryObject.SelectToken("is_quickplay");
            privateLeaderboardCode = (string)entryObject.SelectToken("private_leaderboard_code");
            SetRemainingTurbos(entryObject);
            SetPlayerScores(entryObject);

            return entryObject;
        }

        public void SetRemainingTurbos(JObject obj)
        {
            remainingTurbos = (int)obj.SelectToken("remaining_turbos.team");
            SetUsedTurbos(obj);
        }

        private void SetPlayerScores(JObject obj)
        {
            // Scores are only overwritten when the payload carries them, so partial updates leave
            // earlier values in place.
            if (!obj.SelectToken("score.total_score").IsNullOrEmpty())
            {
                totalScore = (double)obj.SelectToken("score.total_score");
            }

            if (!obj.SelectToken("score.period_scores").IsNullOrEmpty())
            {
                // The list is rebuilt from scratch so its indices stay aligned with period
                // numbers.
                periodScores.Clear();
                foreach (var scorePeriod in obj.SelectToken("score.period_scores"))
                {
                    double score = (double)scorePeriod;
                    periodScores.Add(score);
                }
            }
        }

        public JArray SetUsedTurbos(JObject obj)
        {
            // Locking on the same array the turbo time readers lock keeps them from iterating it
            // while it is replaced.
            lock (usedTurbos)
            {
                JArray usedTurbosFromServer = (JArray)obj.SelectToken("used_turbos");

                // A server list shorter than the local one is ignored, so a stale update cannot
                // drop turbos already recorded.
                if (usedTurbos.Count <= usedTurbosFromServer.Count)
                {
                    usedTurbos.RemoveAll();
                    foreach (var turboSelect in obj.SelectToken("used_turbos"))
                    {
                        usedTurbos.Add(turboSelect);
                    }
                }
            }
            return usedTurbos;
        }

        public JObject DequeueMessage()
        {
            // Take would block on an empty queue; checking Count first makes this return null
            // instead of waiting.
            if (messagesQueue.Count > 0)
            {
                return messagesQueue.Take();
            }

            return null;
        }

        public int GetMessageQueueCount()
        {
            return messagesQueue.Count;
        }

        public void WebsocketUpdate(JToken body, string path)
        {
            // Only object payloads carry entry fields; any other token type is ignored.
            if (body.GetType().Equals(typeof(JObject)))
            {
                SetRemainingTurbos((JObject)body);
                SetPlayerScores((JObject)body);
            }
        }

        public void WebsocketMessagesUpdate(JToken body)
        {
            // Only "score" messages are queued, and subscribers are told after the data is in the
            // queue so a reader can find it.
            if (string.Equals((string)body.SelectToken("type"), "score")) 
            { 
                messagesQueue.Add((JObject)body["data"]);
                PubSubLib.PubSub.Publish("setOnFire", null);
                PubSubLib.PubSub.Publish("updatePoints", null);
            }
        }
    }
}
