/*
 * Lists the games available to the device and formats game times in the device's local zone.
 * GetGames returns an empty array instead of null when the call fails or the status is not 200.
 */
using System;
using Newtonsoft.Json.Linq;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using NodaTime;
using System.Globalization;

namespace Turbo
{
    public class SelectGameShared : IProvideGameList
    {
        public static SelectGameShared Instance = new SelectGameShared();
		public static IDateTimeZoneProvider DateTimeZones = NodaTime.DateTimeZoneProviders.Tzdb;
        public async Task<JArray> GetGames()
        {
            var response = await RestInterface.AvailableGames(ApplicationState.TurboState.DeviceId);
            JArray gameData = new JArray();
            if ( response != null && (int)response[ "statusCode" ] == 200 ) {
                gameData = (JArray)response.GetValue ( "body" ); 
            } 
            return gameData;
        }
		/// <summary>
		/// Converts the instant to the system default zone from the tz database and formats it as
		/// 12-hour time with a designator from the current culture; 19:05 local gives "7:05 PM" in
		/// an English culture.
		/// </summary>
		public static string FormatGameTime(Instant instant)
		{
			DateTimeZone zone =  DateTimeZones.GetSystemDefault();
			LocalDateTime date = instant.InZone(zone).LocalDateTime;
			return date.ToString("h:mm tt", CultureInfo.CurrentCulture);
		}
    }
}
