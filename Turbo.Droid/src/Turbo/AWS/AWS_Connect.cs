/*
 * Writes audio sync delay measurements to the DynamoDB table turbo_audio_sync_delays and reads
 * back the last day's entries for one channel and venue. SaveRecord takes offsets from a JSON
 * object, adds venue, device and game start time from ApplicationState.TurboState, and puts one
 * item. QueryRecords builds a filtered query, and ConvertQuery pages through it into
 * Turbo.Service.AWS.audio_sync_delays objects. Each call creates its own client from the class's
 * fixed key pair in us-east-1. The audio_sync_delays class below maps the same attribute names for
 * the object-persistence model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Amazon;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2.DocumentModel;
using Amazon.DynamoDBv2.Model;
using Amazon.Runtime;
using Newtonsoft.Json.Linq;
using Table = Amazon.DynamoDBv2.DocumentModel.Table;
using Turbo.Service.AWS;

namespace Turbo.AWS
{
    public class AWS_Connect
    {
        private static RegionEndpoint region = RegionEndpoint.USEast1;
        private const string table = "turbo_audio_sync_delays";
        private const string aws_creds = "us-east-1:<AWS_ACCOUNT_ID>:table/turbo_audio_sync_delays";
        private const string access_key = "<AWS_ACCESS_KEY>";
        private const string secret_key = "<AWS_SECRET_KEY>";

        public AWS_Connect()
        {
        }

        /// <summary>
        /// Turns on metric and response logging, as JSON, to System.Diagnostics through the global
        /// AWSConfigs, so it affects every AWS client in the process.
        /// </summary>
        private void SetLogging()
        {
            AWSConfigs.LoggingConfig.LogMetrics = true;
            AWSConfigs.LoggingConfig.LogResponses = ResponseLoggingOption.Always;
            AWSConfigs.LoggingConfig.LogMetricsFormat = LogMetricsFormatOption.JSON;
            AWSConfigs.LoggingConfig.LogTo = LoggingOptions.SystemDiagnostics;
        }

        /// <summary>
        /// Being async void, callers cannot await the put or observe its errors; any exception from
        /// PutItemAsync is discarded.
        /// </summary>
        public async static void SaveRecord(JObject obj)
        {
            AmazonDynamoDBClient db = new AmazonDynamoDBClient(access_key, secret_key, RegionEndpoint.USEast1);

            // Zero-padded, fixed-width fields in the invariant culture make string order match
            // time order, which the GreaterThan filter in QueryRecords depends on. The same value
            // fills both timestamp attributes.
            string timestamp = ((DateTime.UtcNow).ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));

            // The string casts give null for a missing token, while the three double casts need
            // their offsets present in the object.
            string channel = (string)obj.SelectToken("channel");
            string channel_id = (string)obj.SelectToken("channel_id");
            string arena_id = ApplicationState.TurboState.gametableGameData.GetVenueId();
            double broadcastOffset = (double)obj.SelectToken("welsadex_offset");
            double adjustedOffset = (double)obj.SelectToken("adjusted_offset");
            double s3Offset = (double)obj.SelectToken("s3_offset");

            // Numbers are stored as N attributes formatted with the invariant culture, so the
            // decimal separator is a dot whatever the device locale.
            var request = new Amazon.DynamoDBv2.Model.PutItemRequest
            {
                TableName = table,
                Item = new Dictionary<string, AttributeValue>()
                {
                    {"channel_id", new AttributeValue(){S=channel_id} },
                    {"channel", new AttributeValue(){S=channel} },
                    {"channel_timestamp", new AttributeValue(){S=timestamp} },
                    {"arena_id", new AttributeValue(){S=arena_id} },
                    {"arena_timestamp", new AttributeValue(){S=timestamp} },
                    {"arena_delay", new AttributeValue(){N=adjustedOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)} },
                    {"s3_delay", new AttributeValue(){N=s3Offset.ToString(System.Globalization.CultureInfo.InvariantCulture)} },
                    {"broadcaster_delay", new AttributeValue(){N=broadcastOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)} },
                    {"device_id", new AttributeValue(){S=ApplicationState.TurboState.DeviceId} },
                    {"game_start_time", new AttributeValue(){S=ApplicationState.TurboState.gametableGameData.GetStartTime()} }
                }
            };

            // Items with a null or empty channel_id are not sent, because channel_id is the
            // table's hash key.
            if (channel_id != null && channel_id.Length > 0)
            {
                try
                {
                    await db.PutItemAsync(request);
                }
                catch (Exception ex) { }
            }
        }

        /// <summary>
        /// Returns the delays stored in the last 24 hours for the JSON object's channel_id at the
        /// current venue.
        /// </summary>
        public static async Task<List<Turbo.Service.AWS.audio_sync_delays>> QueryRecords(JObject obj)
        {
            // Sets the process-wide default region; the client below is also given USEast1
            // explicitly.
            AWSConfigs.AWSRegion = "us-east-1";

            AmazonDynamoDBClient db = new AmazonDynamoDBClient(access_key, secret_key, RegionEndpoint.USEast1);

            string channel_id = (string)obj.SelectToken("channel_id");
            string venue_id = ApplicationState.TurboState.gametableGameData.GetVenueId();
            double ref_t = (double)obj.SelectToken("ref_t");

            // The cutoff is one day before now in UTC, formatted like SaveRecord's timestamps so
            // the string comparison on channel_timestamp orders by time.
            DateTime time = DateTime.UtcNow - TimeSpan.FromDays(1);
            Table table1 = (Table)Table.LoadTable(db, table);
            // The conditions are channel_id equal (hash key), channel_timestamp after the cutoff
            // (range key), and arena_id equal to the venue.
            QueryFilter filter = new QueryFilter("channel_id", QueryOperator.Equal, channel_id);
            filter.AddCondition("channel_timestamp", QueryOperator.GreaterThan, time.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            filter.AddCondition("arena_id", QueryOperator.Equal, venue_id);

            Search search = (Search)table1.Query(filter);

            // An empty list is passed in, and ConvertQuery replaces its own copy of the reference
            // with each fetched page.
            List<Document> documentSet = new List<Document>();
            List<Turbo.Service.AWS.audio_sync_delays> delays = await ConvertQuery(documentSet, search);

            return delays;
        }



        /// <summary>
        /// Drains the search page by page with GetNextSetAsync until IsDone, copying each
        /// document's attributes into a new object. An empty result gives an empty list.
        /// </summary>
        static async Task<List<Turbo.Service.AWS.audio_sync_delays>> ConvertQuery(List<Document> documentSet, Search search)
        {
            List<Turbo.Service.AWS.audio_sync_delays> delays = new List<Turbo.Service.AWS.audio_sync_delays>();

            do
            {
                documentSet = await search.GetNextSetAsync();
                foreach (var document in documentSet)
                {
                    Turbo.Service.AWS.audio_sync_delays ins = new Turbo.Service.AWS.audio_sync_delays();
                    DynamoDBEntry channel_id;
                    // TryGetValue leaves the entry null when an attribute is absent from the item.
                    document.TryGetValue("channel_id", out channel_id);
                    DynamoDBEntry channel_timestamp;
                    document.TryGetValue("channel_timestamp", out channel_timestamp);
                    DynamoDBEntry arena;
                    document.TryGetValue("arena_id", out arena);
                    DynamoDBEntry arena_timestamp;
                    document.TryGetValue("arena_timestamp", out arena_timestamp);
                    DynamoDBEntry arena_delay;
                    document.TryGetValue("arena_delay", out arena_delay);
                    DynamoDBEntry broadcaster_delay;
                    document.TryGetValue("broadcaster_delay", out broadcaster_delay);
                    DynamoDBEntry device_id;
                    document.TryGetValue("device_id", out device_id);
                    DynamoDBEntry game_start_time;
                    document.TryGetValue("game_start_time", out game_start_time);

                    ins.channel_id = (string)channel_id;
                    ins.channel_timestamp = (string)channel_timestamp;
                    ins.arena = (string)arena;
                    ins.arena_timestamp = (string)arena_timestamp;
                    // AsDouble is called directly, so arena_delay and broadcaster_delay must exist
                    // on every item. s3_delay is not read and stays at its default in the results.
                    ins.arena_delay = arena_delay.AsDouble();
                    ins.broadcaster_delay = broadcaster_delay.AsDouble();
                    ins.device_id = (string)device_id;
                    ins.game_start_time = (string)game_start_time;
                    delays.Add(ins);
                }
            } while (!search.IsDone);

            return delays;
        }
    }


    /// <summary>
    /// Object-persistence mapping of the table: channel_id and channel_timestamp are the primary
    /// hash and range keys, and arena_id and arena_timestamp are the keys of a global secondary
    /// index. Timestamps are strings in SaveRecord's format.
    /// </summary>
    [DynamoDBTable("turbo_audio_sync_delays")]
    public class audio_sync_delays
    {

        [DynamoDBHashKey(AttributeName = "channel_id")]
        public string channel_id { get; set; }

        [DynamoDBRangeKey(AttributeName = "channel_timestamp")]
        public string channel_timestamp { get; set; }

        [DynamoDBGlobalSecondaryIndexHashKey(AttributeName = "arena_id")]
        public string arena_id { get; set; }

        [DynamoDBGlobalSecondaryIndexRangeKey(AttributeName = "arena_timestamp")]
        public string arena_timestamp { get; set; }

        [DynamoDBProperty(AttributeName = "arena_delay")]
        public double arena_delay { get; set; }

        [DynamoDBProperty(AttributeName = "broadcaster_delay")]
        public double broadcaster_delay { get; set; }

        [DynamoDBProperty(AttributeName = "s3_delay")]
        public double s3_delay { get; set; }

        [DynamoDBProperty(AttributeName = "channel")]
        public string channel { get; set; }

        [DynamoDBProperty(AttributeName = "device_id")]
        public string device_id { get; set; }

        [DynamoDBProperty(AttributeName = "game_start_time")]
        public string game_start_time { get; set; }
    }
}
