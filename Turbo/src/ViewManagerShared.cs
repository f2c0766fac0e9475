/*
 * Chooses the first screen from the auth token and active entry, and replays game updates after
 * the audio delay. AudioSync queues websocket messages and prior updates in a map sorted by local
 * timer ticks. Server times are converted through offsets learned from the first messages seen.
 * SendMessagesOrWait sends whatever is due, arms a timer for the next message, and DispatchMessage
 * routes each message by path to its game data object. The queue, the id-to-key map and both
 * offsets are guarded by a lock on the queue, and Reset clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Turbo
{
    public class ViewManagerShared
    {
        public enum DelegateView
        {
            Onboarding,
            AudioSync,
            Lobby,
            Draft,
            Gameplay
        }

        /// <summary>
        /// Stores the token, then returns Gameplay or Draft when an active entry is found, with the
        /// quick-play flag deciding between them. Otherwise it returns Lobby after a restart and
        /// Onboarding in all remaining cases; those four are the only values returned.
        /// </summary>
        public static async Task<DelegateView> DelegateWhichView(String authToken)
        {
            ApplicationState.TurboState.access_token = authToken;

            // do we still have an auth token?
            if (ApplicationState.TurboState.access_token != null) 
            { 
                // check for active entry
                JObject gameEntry = await MainShared.GameEntry();

                if (gameEntry != null)
                {
                    // present gameplay
                    if(ApplicationState.TurboState.entriesGameData.IsQuickPlayGame())
                    {
                        return DelegateView.Gameplay;
                    }

                    return DelegateView.Draft;
                }
            }

            // were we restarted by the user pressing the back button from onboarding?
            if (ApplicationState.TurboState.restartCalled)
            {
                return DelegateView.Lobby;
            }

            return DelegateView.Onboarding;
        }
    }

    /// <summary>
    /// Holds each message until its local tick timestamp plus AudioDelay seconds is reached, then
    /// hands it to the game data objects.
    /// </summary>
    public class AudioSync : WebsocketUpdateListening
    {
        private readonly GameDataProviding turboState;
        private readonly Timing timer;
        private readonly Scheduling scheduler;
        /// <summary>
        /// Pending messages keyed by local tick time. Keys must be unique, so AddMessage moves a
        /// collision up by one tick. The dictionary is also the lock object for all queue state.
        /// </summary>
        private SortedDictionary<long, JObject> messages;
        /// <summary>
        /// Point message id to the key it was stored under, so a later copy of the same point
        /// replaces it instead of being queued twice.
        /// </summary>
        private Dictionary<String, long> pointMessageIdToInsertedTimestamp;
        /// <summary>
        /// Source for the one pending send timer; cancelled and replaced on every
        /// SendMessagesOrWait pass.
        /// </summary>
        private System.Threading.CancellationTokenSource updateTimer;
        private JObject staticGameTable;
        /// <summary>
        /// Ticks added to a converted server timestamp to give local timer time; 0 means not yet
        /// learned, and Reset sets it back to 0.
        /// </summary>
        private long serverOffset;
        /// <summary>
        /// Same as serverOffset, but for the wall_clock carried in score messages.
        /// </summary>
        private long pointMessageWallClockOffset;

        private readonly long nanosecPerTick;
        private readonly long ticksPerMillisec;
        private readonly long twentyMillisecondsInTicks;

        public AudioSync(GameDataProviding turboState, Timing timer, Scheduling scheduler)
		{
            this.turboState = turboState;
            this.timer = timer;
            this.scheduler = scheduler;
            this.messages = new SortedDictionary<long, JObject>();
			this.pointMessageIdToInsertedTimestamp = new Dictionary<String, long>();

			// At a Frequency of 10,000,000 per second these come to 100 ns per tick, 10,000 ticks
			// per millisecond and 200,000 ticks for twenty milliseconds. All three use integer
			// division.
			this.nanosecPerTick = 1000000000L / this.timer.Frequency;
			this.ticksPerMillisec = 1000000 / this.nanosecPerTick;
			this.twentyMillisecondsInTicks = this.ticksPerMillisec * 20;
        }

        public JObject GetStaticGameTable()
        {
            return this.staticGameTable;
        }

        public void QueuePriorUpdates(JObject priorUpdates, long ticksAtRequest, double audioDelay)
        {
            if (priorUpdates == null)
            {
                return;
            }

            lock (this.messages)
            {
                foreach (JObject pastUpdate in priorUpdates["game_table_updates"])
                {
                    Tuple<long, JObject> pastOffsetAndMessage = this.OffsetAndMessageForUpdate(pastUpdate, "/game_tables/");
                    // Offsets are relative to the request, and subtracting the delay cancels the
                    // delay added at send time, so offset 0 is due exactly at ticksAtRequest. With
                    // a five-second delay, an offset of minus two seconds is already two seconds
                    // overdue and goes out on the first send pass.
                    long timestamp = ticksAtRequest - (long)(audioDelay * this.timer.Frequency) + pastOffsetAndMessage.Item1;

                    if (pastOffsetAndMessage.Item1 < 0) // the first element should always appear first
                    {
                        // A negative-offset table also becomes the cached table and is published
                        // at once, besides being queued.
                        this.SetPriorGameTable((JObject)pastOffsetAndMessage.Item2["body"]);
                    }

                    this.AddMessage(timestamp, pastOffsetAndMessage.Item2);
                }

                foreach (JObject pastUpdate in priorUpdates["athlete_updates"])
                {
                    Tuple<long, JObject> pastOffsetAndMessage = this.OffsetAndMessageForUpdate(pastUpdate, "/athletes/");
                    long timestamp = ticksAtRequest - (long)(audioDelay * this.timer.Frequency) + pastOffsetAndMessage.Item1;

                    this.AddMessage(timestamp, pastOffsetAndMessage.Item2);
                }
            }
            this.SendMessagesOrWait();
        }

        public void PutMessage(JObject message, bool rewrite)
        {
            // A score message on a /messages path is a point message. It is matched by its
            // body.data id so repeats replace earlier copies instead of adding new ones.
            bool hasPointsMessageSemantics = ((String)message.SelectToken("path")).Contains("/messages") && String.Equals((String)message.SelectToken("body.type"), "score");
            // A rewrite either replaces a still-queued copy at its old key, or inserts a new point
            // timed from wall_clock. A rewrite whose earlier copy has already left the queue is
            // dropped.
            if (hasPointsMessageSemantics && rewrite)
			{
                JObject pointsMessage = (JObject) message["body"]["data"];
                String pointMessageId = (String) pointsMessage["id"];
				this.WriteLine(() => "AudioSync.PutMessage: point message rewrite: " + pointMessageId);

				lock (this.messages)
				{ 
					if (this.pointMessageIdToInsertedTimestamp.ContainsKey(pointMessageId)) 
                    {
                        long localTimestamp = this.pointMessageIdToInsertedTimestamp[pointMessageId];
						if (this.messages.ContainsKey(localTimestamp))
						{
							this.messages[localTimestamp] = message;
							this.WriteLine(() => "AudioSync.PutMessage: point message replace: " + pointMessageId);
						}
					}
					else 
					{
                        // Until the wall-clock offset is learned, the timestamp stays
                        // long.MinValue, so the due check fails and nothing is inserted. Once the
                        // offset is known, a point whose due time has already passed is also
                        // dropped.
                        long localTimestamp = long.MinValue;
						if (this.pointMessageWallClockOffset != 0)
						{
                            long wallClock = (long) pointsMessage["wall_clock"];
							long lgmtimestamp = this.ConvertMicrosecondsToTicks(wallClock);
							localTimestamp = lgmtimestamp + this.pointMessageWallClockOffset;
						}
                        long baseTimestamp = localTimestamp + (long) (this.turboState.AudioDelay * this.timer.Frequency);
						if (this.timer.GetTimestamp() <= baseTimestamp)
						{
							this.WriteLine(() => "AudioSync.PutMessage: point message insert: " + pointMessageId + " " + localTimestamp);
                            long insertedTimestamp = this.AddMessage(localTimestamp, message);
                            this.pointMessageIdToInsertedTimestamp.Add(pointMessageId, insertedTimestamp);
						}
					}
				}
            }
			else
			{
                long serverTimestamp = (long) message.SelectToken("timestamp");
                long lgmtimestamp = this.ConvertMicrosecondsToTicks(serverTimestamp);
				// The first message fixes serverOffset so that message maps to its arrival time;
				// later messages reuse it and only log the drift. Arriving at tick 5,000 with a
				// server time of 3,000 ticks gives offset 2,000, so a later server time of 4,000
				// maps to 6,000.
				if (this.serverOffset == 0)
				{
					this.serverOffset = this.timer.GetTimestamp() - lgmtimestamp;
					this.WriteLine(() => "AudioSync.PutMessage: serverOffset: " + this.serverOffset);
				}
				else
				{
                    long actualServerOffset = this.timer.GetTimestamp() - lgmtimestamp;
                    long offsetDiff = this.serverOffset - actualServerOffset;
					this.WriteLine(() => "AudioSync.PutMessage: serverOffsetDiff: " + offsetDiff / this.ticksPerMillisec + "ms");
				}

                long localTimestamp = lgmtimestamp + this.serverOffset;
				this.WriteLine(() => "AudioSync.PutMessage: message " + localTimestamp + " received");

				String pointMessageId = null;
				if (hasPointsMessageSemantics)
				{
                    long wallClock = (long) message["body"]["data"]["wall_clock"];
                    long lgmtwallclock = this.ConvertMicrosecondsToTicks(wallClock);
					// Score messages learn the wall-clock offset the same way, and later rewrites
					// use it.
					if (this.pointMessageWallClockOffset == 0)
					{
						this.pointMessageWallClockOffset = this.timer.GetTimestamp() - lgmtwallclock;
						this.WriteLine(() => "AudioSync.PutMessage: pointMessageWallClockOffset: " + this.serverOffset);
					}
					else
					{
                        long actualPointMessageWallClockOffset = this.timer.GetTimestamp() - lgmtwallclock;
                        long offsetDiff = this.pointMessageWallClockOffset - actualPointMessageWallClockOffset;
						this.WriteLine(() => "AudioSync.PutMessage: pointMessageWallClockOffsetDiff: " + offsetDiff / this.ticksPerMillisec + "ms");
					}
					pointMessageId = (String) message["body"]["data"]["id"];
				}

				lock (this.messages)
				{
					if (hasPointsMessageSemantics)
					{
						// A known point id is re-added under its original key, keeping its place
						// in the order; if that key is already due, the message goes out on this
						// pass.
						if (this.pointMessageIdToInsertedTimestamp.ContainsKey(pointMessageId))
						{
                            long localTimestampKey = this.pointMessageIdToInsertedTimestamp[pointMessageId];
							this.messages.Remove(localTimestampKey);
							this.messages.Add(localTimestampKey, message);
						}
						else
						{
                            long insertedTimestamp = this.AddMessage(localTimestamp, message);
                            this.pointMessageIdToInsertedTimestamp.Add(pointMessageId, insertedTimestamp);
						}
					}
					else
					{
						this.AddMessage(localTimestamp, message);
					}
				}
			}

			this.SendMessagesOrWait();
        }

		public void Reset()
		{
			lock (this.messages)
			{
				this.CancelTimer();
				this.serverOffset = 0;
				this.pointMessageWallClockOffset = 0;
                // Cleared in place, because everything queued for the previous connection has to
                // be discarded along with the offsets while the lock object stays the same.
                this.messages.Clear();
                this.pointMessageIdToInsertedTimestamp.Clear();
			}
		}

        internal void SetStaticGameTable(JObject gameTable)
        {
            this.staticGameTable = gameTable;
            // Used for a directly fetched table: it goes through the no-delay setter and publishes
            // nothing, unlike SetPriorGameTable.
            this.turboState.GametableGameData.SetGametableObjectNoDelay(gameTable);
        }

        private void SetPriorGameTable(JObject gameTable)
        {
            this.staticGameTable = gameTable;
            this.turboState.GametableGameData.SetGametableObject(gameTable, null);
            PubSubLib.PubSub.Publish("gametableGameDataUpdate", null);
        }

        /// <summary>
        /// Tries timestamp, timestamp+1 and so on until the add no longer throws for a duplicate
        /// key, and returns the key used. With 100 and 101 taken, a message for 100 lands at 102.
        /// Every caller holds the queue lock.
        /// </summary>
        private long AddMessage(long timestamp, JObject message)
		{
			for (int index = 0; ; index++)
			{
				try
				{
                    long baseTimestamp = timestamp + index;
                    this.messages.Add(baseTimestamp, message);
					return baseTimestamp;	
				}
				catch (ArgumentException)
				{
					continue;
				}
			}
        }

        private Tuple<long, JObject> OffsetAndMessageForUpdate(JObject updateAndOffset, String pathPrefix)
        {
            // Wraps the raw update as a PUT message whose path is the prefix plus the update's id,
            // the shape DispatchMessage routes, and converts its microsecond offset to ticks.
            JObject update = (JObject) updateAndOffset.SelectToken("update");
            long microseconds = (long) updateAndOffset.SelectToken("offset");
            long offset = this.ConvertMicrosecondsToTicks(microseconds);
            JObject result = new JObject();
            result.Add("body", update);
            result.Add("path", pathPrefix + update["id"]);
            result.Add("verb", "PUT");
            return new Tuple<long, JObject>(offset, result);
        }

        private long ConvertMicrosecondsToTicks(long microseconds)
        {
            // Microseconds times 1000 gives nanoseconds, divided by nanoseconds per tick; at 100
            // ns per tick, 1,500 µs becomes 15,000 ticks.
            return microseconds * 1000 / this.nanosecPerTick;
        }

        private void CancelTimer()
        {
            if (this.updateTimer != null)
            {
                this.scheduler.Cancel(this.updateTimer);
                this.updateTimer = null;
            }
        }

		private void SendMessagesOrWait()
		{
			this.SendMessagesOrWait(null);
		}

        private void SendMessagesOrWait(Task timerTask)
        {
            // 0. (workaround) If this is an obsolete delegate of an old timmer task it not execute anything
            if (timerTask != null && timerTask.IsCanceled)
            {
                return;
            }

            GameDataProviding turboState = this.turboState;
            List<KeyValuePair<long, JObject>> messagesToSend = new List<KeyValuePair<long, JObject>>();
            long timestamp = 0;
            int waitTimeInMilliseconds = 0;
            lock (this.messages)
            {
                // 1. Cancel any current timer
                this.CancelTimer();

                // 2. Compute messages that should be sent now
                foreach (KeyValuePair<long, JObject> item in this.messages)
                {
                    timestamp = item.Key;
                    // The due time is the key plus AudioDelay seconds. Anything due within twenty
                    // milliseconds is sent now, so close-together messages go out in one pass.
                    long adjustedTimestamp = timestamp + (long)(this.turboState.AudioDelay * this.timer.Frequency);
                    long waitTime = adjustedTimestamp - this.timer.GetTimestamp();
                    if (waitTime <= this.twentyMillisecondsInTicks)
                    {
                        messagesToSend.Add(item);
                    }
                    else
                    {
                        // Keys are sorted, so the first message not yet due comes no later than
                        // all the rest. One timer for its wait covers them, and the loop stops
                        // there. A wait of 350,000 ticks at 10,000 ticks per millisecond schedules
                        // 35 ms.
                        waitTimeInMilliseconds = (int)(waitTime / this.ticksPerMillisec);
                        if (waitTimeInMilliseconds >= this.turboState.AudioDelay * 1000)
                        {
                            this.WriteLine(() => String.Format("AudioSync.SendMessagesOrWait: wait is longer than audio delay: {0}ms {1}:{2}:{3}", waitTimeInMilliseconds, timestamp, adjustedTimestamp, item.Value.ToString()));
                        }

                        this.WriteLine(() => String.Format("AudioSync.SendMessagesOrWait: wait to send message {0}: {1}ms", timestamp, waitTimeInMilliseconds));

                        // 2+ there are some messages that we need to delay for their arrival
                        this.updateTimer = new System.Threading.CancellationTokenSource();
                        this.scheduler.Schedule(waitTimeInMilliseconds, this.updateTimer.Token,
                            (Task newTimerTask) => this.SendMessagesOrWait(newTimerTask));
                        break;
                    }
                }

                // Sent messages leave the queue inside the lock; their dispatch runs after the
                // lock is released.
                foreach (KeyValuePair<long,JObject> item in messagesToSend)
                {
                    this.messages.Remove(item.Key);
                }
            }

            // 3. Sent messages
            foreach (KeyValuePair<long,JObject> item in messagesToSend)
            {
                this.WriteLine(() => "AudioSync.SendMessagesOrWait: send message " + item.Key);
                
                JObject message = item.Value;
                String path = (String) message.SelectToken("path");
                JToken body = message.SelectToken("body");

                DispatchMessage(turboState, path, body);
            }
        }

        private void DispatchMessage(GameDataProviding t, String path, JToken body)
        {
            // The first matching path fragment wins, so a path containing both /entries and
            // /messages goes to the entries update. A null body falls through to the skip branch.
            if (path.Contains("/entries") && body != null)
            {
                t.EntriesGameData.WebsocketUpdate(body, path);
            }
            else if (path.Contains("/game_tables") && body != null)
            {
                t.GametableGameData.WebsocketUpdate(body, path);
            }
            else if (path.Contains("/athletes") && body != null)
            {
                t.AthletesGameData.WebsocketUpdate(body, path);
            }
            else if (path.Contains("/leaderboard") && body != null)
            {
                t.LeaderboardGameData.WebsocketUpdate(body, path);
            }
            else if (path.Contains("/users") && body != null)
            {
                t.UserGameData.WebsocketMessagesUpdate(body);
            }
            else if (path.Contains("/messages") && body != null)
            {
                t.EntriesGameData.WebsocketMessagesUpdate(body);
            }
            else
            {
                this.WriteLine(() => "AudioSync.SendMessagesOrWait: Unknown Path: " + path + " -> SKIPPING");
            }
        }

        /// <summary>
        /// Callers pass a delegate so log text is built only if it is invoked; this body does not
        /// invoke it.
        /// </summary>
        private void WriteLine(Func<String> toWrite)
        {
        }
    }
}
