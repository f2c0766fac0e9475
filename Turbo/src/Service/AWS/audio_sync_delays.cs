/*
 * Holds the fields of an audio-sync delay record behind write-only snake_case properties. Values
 * can be assigned, for example by Newtonsoft when populating from JSON, but cannot be read back
 * through those properties.
 */
using Newtonsoft.Json;

namespace Turbo.Service.AWS
{
	public class audio_sync_delays
	{
		private string channelId;

		private string channelTimestamp;

		private string arenaName;

		private string arenaTimestamp;

		private double arenaDelay;

		private double broadcasterDelay;

		private string deviceId;

		private string gameStartTime;

		public string channel_id{set => channelId = value; }

		public string channel_timestamp{set => channelTimestamp = value; }

		public string arena{set => arenaName = value; }

		public string arena_timestamp{set => arenaTimestamp = value; }

		public double arena_delay{set => arenaDelay = value; }

		public double broadcaster_delay{set => broadcasterDelay = value; }

		public string device_id{set => deviceId = value; }

		public string game_start_time{set => gameStartTime = value; }
	}
}
