/*
 * Tracks how far the app should delay itself behind the broadcast audio. InitWithDelayTimes loads
 * a configuration holding a default delay and per-channel broadcaster delays, and sets AudioDelay
 * from the default. Each "audio_sync" message is then validated against that configuration and the
 * current game's broadcasters. The first accepted message after a reset sets AudioDelay to its
 * offset plus the matching broadcaster's configured delay, then publishes "audio_sync_success".
 * Construction subscribes to the messages, and validation fails for every message that arrives
 * before the configuration is loaded.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PubSubLib;
using NodaTime;
using System.Linq;

namespace Turbo
{
    public class ReceiveAudioSyncShared
    {
		/// <summary>
		/// Holds at most one entry, the latest accepted offset in seconds, because each accepted
		/// message clears the list first.
		/// </summary>
		private List<double> syncList = new List<double>();
        /// <summary>
        /// Delay configuration keyed by channel id, with a "default.delay" value and per-channel
        /// "broadcasters" arrays of name and delay.
        /// </summary>
        private JObject S3DelayTimes;
        /// <summary>
        /// Both flags are reset by ResetAudioSyncList. firstSync lets only one success be
        /// announced, and firstSyncError lets only one error be logged.
        /// </summary>
        private bool firstSync = true;
        private bool firstSyncError = true;
        private IClock clock;

        public ReceiveAudioSyncShared() 
            : this(SystemClock.Instance) 
        {

        }

        private string _channel = "default";
        public string Channel { get { return _channel; } set { _channel = value; } }

        private string _channelId = "";
        public string ChannelId { get { return _channelId; } set { _channelId = value; } }

        private double _welsadexOffset = 0.0;
        public double WelsadexOffset { get { return _welsadexOffset; } set { _welsadexOffset = value; } }

        private double _s3Offset = 0.0;
        public double S3Offset { get { return _s3Offset; } set { _s3Offset = value; } }

        private double delayWithoutOffset = 0.0;

        public bool byPassAudioSync = false;
        public bool publishWelsadexOffsetForDebug = false;

        /// <summary>
        /// Subscribing here means every instance receives audio_sync messages from construction on.
        /// </summary>
        internal ReceiveAudioSyncShared(IClock clock)
        {
            this.clock = clock;
            AddSubscribe();
        }

        private bool ValidateDelay(double delay, string chan, string chan_id, string type, ref string broadcaster)
        {
            // Checks run in this order: no configuration, then a delay over 60 seconds (the only
            // case the user is told about), then an "ad" message (rejected without logging), then
            // a broadcaster check for channel ids present in the configuration. A channel id
            // absent from the configuration passes with no broadcaster, which later gives an S3
            // offset of 0.
            if (S3DelayTimes == null || S3DelayTimes.Count <= 0)
            {
                LogAmplitudeSyncError(delay, broadcaster, chan, chan_id, "Verfication failed.  No default delay times from S3.");
                return false;
            }
            if (delay > 60)
            {
                string errorMsg = "This games stream is over the max allowed time of " + 60 + " seconds.";
                LogAmplitudeSyncError(delay, broadcaster, chan, chan_id, errorMsg);
                NotifyUserOfError(errorMsg);
                return false;
            }
            if (string.Equals(type, "ad"))
            {
                return false;
            }
            if (ValidateS3(chan_id))
            {
                if (!ValidateBroadcaster(chan_id, ref broadcaster))
                {
                    LogAmplitudeSyncError(delay, broadcaster, chan, chan_id, "Verfication failed. Reported Channel does not match Game Broadcaster.");
                    return false;
                }
            }
            return true;
        }

        private void LogAmplitudeSyncError(double delay, string broadcaster, string chan, string chan_id, string errorMsg)
        {
            // Only the first failure per reset is logged; later failures are dropped even when
            // their reasons differ.
            if (firstSyncError)
            {
                AmplitudeEventProperties.AudioSyncErrors(delay, broadcaster, chan, chan_id, errorMsg);
                firstSyncError = false;
            }
        }

        private bool ValidateS3(string chan_id)
        {
            // Any exception, such as one from a null key or a non-object entry, counts as not
            // configured.
            try
            {
                if ((JObject)S3DelayTimes[chan_id] != null)
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        private bool ValidateBroadcaster(string chan_id, ref string broadcaster)
        {
            try
            {
                string[] currentGameBroadcasters = ApplicationState.TurboState.gametableGameData.GetAllBroadcasters();
                JArray broadcasters = S3DelayTimes[chan_id].SelectToken("broadcasters") as JArray;
                foreach (JToken b in broadcasters)
                {
                    string s3BroadcasterItem = (string)b.SelectToken("broadcaster");
                    // The configured name is lowercased before comparison, while the game's list
                    // is compared as returned. The first match is passed back through broadcaster.
                    if (currentGameBroadcasters.Contains(s3BroadcasterItem.ToLower()))
                    {
                        broadcaster = s3BroadcasterItem.ToLower();
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        public bool BypassAudioSyncForDebug()
        {
            return byPassAudioSync;
        }

        public bool ReceivedValidAudioSync()
        {
            // True once any message has been accepted since the last reset.
            if (syncList.Count > 0)
            {
                return true;
            }
            return false;
        }

        public void ResetAudioSyncList()
        {
			syncList.Clear();
            firstSync = true;
            firstSyncError = true;
        }

        public async Task<JArray> GetDelayTimes()
        {
            JObject responseObj = await RestInterface.GetDelayTimes();
            InitWithDelayTimes(responseObj);
            // The result is applied to this object through InitWithDelayTimes; the returned value
            // is null.
            return null;
        }

        private int delayTimeCount = 0;
        public void InitWithDelayTimes(JObject delayTimesResponse)
        {
            var turboState = ApplicationState.TurboState;

            // A response without a status is retried. A non-200 status falls back to a 16-second
            // delay without retrying.
            if (delayTimesResponse != null && delayTimesResponse["statusCode"] != null)
            {
                if ((int)delayTimesResponse["statusCode"] == 200)
                {
                    JObject bodyJObj = (JObject)delayTimesResponse.GetValue("body");
                    S3DelayTimes = (JObject)bodyJObj.SelectToken("obj");

                    SetDefaultDelayFromS3(S3DelayTimes);
                }
                else
                {
                    delayWithoutOffset = 16;
                    turboState.AudioDelay = 16;
                }
            }
            else if(delayTimeCount <= 2)
            {
                // Retries while the count is 0, 1 or 2, so there are at most three extra requests,
                // and they are not awaited.
                delayTimeCount++;
                GetDelayTimes();
            }
        }

        private void SetDefaultDelayFromS3(JObject obj)
        {
            if (obj.SelectToken("default.delay").IsNullOrEmpty())
            {
                // A configuration without default.delay uses 1 second.
                delayWithoutOffset = 1f;
            }
            else
            {
                delayWithoutOffset = (double)obj.SelectToken("default.delay");
            }

			ApplicationState.TurboState.AudioDelay = delayWithoutOffset;
        }

        private void AddSubscribe()
        {
            PubSub.Subscribe(this, "audio_sync", (JObject arg) =>
                {
                    // Any exception while parsing or validating a message is swallowed, so a
                    // malformed message is ignored.
                    try
                    {
                        ManageIncomingDelayTime(arg);
                    }
                    catch (Exception)
                    {
                    }
                });
        }

        private void ManageIncomingDelayTime(JObject arg)
        {
            double refTime = (double)arg.SelectToken("ref_t");
            string channel = (string)arg.SelectToken("channel");
            string channelId = (string)arg.SelectToken("channel_id");
            string type = (string)arg.SelectToken("type");
            string brand = (string)arg.SelectToken("brand");
            string program = (string)arg.SelectToken("program");
            long offset = (long)arg.SelectToken("offset");
            var now = clock.GetCurrentInstant();
            // The offset arrives in milliseconds, so 12500 becomes 12.5 seconds.
            double delay = offset / 1000d;

            channel = channel?.ToLower();
            string broadcaster = null;

            if (ValidateDelay(delay, channel, channelId, type, ref broadcaster))
            {
				syncList.Clear();
				syncList.Add(delay);
				// ChannelId must be set before ReturnS3OffsetFromBucket runs, because that method
				// looks up the configuration by it.
				Channel = channel;
                ChannelId = channelId;
                WelsadexOffset = delay;
                S3Offset = ReturnS3OffsetFromBucket(broadcaster);

				TellWorldAboutSyncMatch(arg);

                PublishWelsadexOffsetForDebug(channel, delay, channelId);
            }
        }

        private void PublishWelsadexOffsetForDebug(string channel, double delayTime, string channelId)
        {
            // When enabled, each accepted offset is shown through the error-message channel for
            // debugging.
            if (publishWelsadexOffsetForDebug == true)
            {
                JObject errorJObj = new JObject();
                errorJObj.Add("custom_error", "Broadcaster: " + channel + "\nChannel Id: " + channelId + " \nWelsadex Offset: " + delayTime);
                PubSub.Publish("show_error_message", errorJObj);
            }
        }

		private void TellWorldAboutSyncMatch(JObject arg)
		{
            // With bypass on, the delay is not applied and firstSync stays set.
            if (byPassAudioSync)
            {
                return;
            }

			if (firstSync)
			{
				firstSync = false;
                SetAudioSyncDelayTime();
				PubSub.Publish("audio_sync_success", arg);
			}
		}

        private void SetAudioSyncDelayTime()
        {
            double welsadexOffset = GetDelayTime();
            // The final delay is the message offset plus the broadcaster's configured delay; for
            // example 12.5 + 2.0 gives 14.5 seconds.
            double defaultDelayTime = welsadexOffset + S3Offset;

            ApplicationState.TurboState.AudioDelay = defaultDelayTime;
            AmplitudeEventProperties.AudioSyncDelays(welsadexOffset, S3Offset, Channel, ChannelId);
        }

        private double GetDelayTime()
        {
			double delay = 0;

            if (syncList.Count > 0)
			{
				// syncList has at most one entry; with none, the offset is 0.
				delay = syncList[0];
			}
            return delay;
        }

        private void NotifyUserOfError(string errorMsg)
        {
            JObject errorJObj = new JObject();
            errorJObj.Add("custom_error", errorMsg);
            PubSub.Publish("show_error_message", errorJObj);
        }

        private double ReturnS3OffsetFromBucket(string broadcaster)
        {
            // Without a matched broadcaster, no configured offset applies.
            if (broadcaster == null)
            {
                return 0.0;
            }
            
            JToken chanIdToken = S3DelayTimes[ChannelId];
            if (chanIdToken != null)
            {
                JArray broadcasters = chanIdToken.SelectToken("broadcasters") as JArray;
                foreach (JToken b in broadcasters)
                {
                    string s3BroadcasterItem = (string)b.SelectToken("broadcaster");
                    // Both sides are lowercased here. The first match's delay is returned, and no
                    // match gives 0.
                    if (s3BroadcasterItem.ToLower() == broadcaster.ToLower())
                    {
                        return (double)b.SelectToken("delay");
                    }
                }
            }
            return 0.0;
        }
    }
}
