/*
 * Builds a flat display object for one athlete out of a nested stats JSON object. Identity, team,
 * position, in-play and average fantasy points are copied across as tokens. Six per-game averages
 * become two-decimal strings, and the first four quarterly fantasy-point values become one-decimal
 * strings. A stat or quarter that is missing falls back to 0, so every stat and quarter key is
 * present in the result.
 */
using Newtonsoft.Json.Linq;

namespace Turbo
{
	public static class AthleteStatsShared
	{
		public static JObject FormatAthleteStats( JObject stats ) {
			JObject temp = new JObject();
			temp.Add("external_team_id", ((JToken)stats).SelectToken("external_team_id"));
			temp.Add("external_athlete_id", ((JToken)stats).SelectToken("external_athlete_id"));
			temp.Add("last_name", ((JToken)stats).SelectToken("last_name"));
			temp.Add("jersey_number", ((JToken)stats).SelectToken("jersey_number"));
			temp.Add("in_play", ((JToken)stats).SelectToken("in_play"));
			// This is the same path that DraftShared uses to sort athletes, exposed here under the
			// key "playerPoints".
			temp.Add("playerPoints", ((JToken)stats).SelectToken("all_time_stats.turbo_average_fantasy_points_per_game"));
			temp.Add("position", ((JToken)stats).SelectToken("position"));

			// Each stat is read only when the token at its path passes IsNullOrEmpty, and
			// otherwise becomes 0.0. ToString("0.00") follows the current culture, so the decimal
			// separator can differ by locale; for example, 7.5 gives "7.50" in an English culture.
			double pts = !((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.pts").IsNullOrEmpty() ? (double)((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.pts") : 0.0;
			double reb = !((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.reb").IsNullOrEmpty() ? (double)((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.reb") : 0.0;
			double ast = !((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.ast").IsNullOrEmpty() ? (double)((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.ast") : 0.0;
			double stl = !((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.stl").IsNullOrEmpty() ? (double)((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.stl") : 0.0;
			double blk = !((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.blk").IsNullOrEmpty() ? (double)((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.blk") : 0.0;
			double tov = !((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.tov").IsNullOrEmpty() ? (double)((JToken)stats).SelectToken("all_time_stats.pl.ca.sa.tov") : 0.0;
			temp.Add("pts", pts.ToString("0.00"));
			temp.Add("reb", reb.ToString("0.00"));
			temp.Add("ast", ast.ToString("0.00"));
			temp.Add("stl", stl.ToString("0.00"));
			temp.Add("blk", blk.ToString("0.00"));
			temp.Add("tov", tov.ToString("0.00"));

			// The cast throws if the path exists but holds something other than an array; a
			// missing path gives null and leaves all four quarters at 0.
			JArray quarterList = (JArray)((JToken)stats).SelectToken("all_time_stats.quarterly_stats.fantasy_points");
			double quarter1 = 0.0;
			double quarter2 = 0.0;
			double quarter3 = 0.0;
			double quarter4 = 0.0;
			if (quarterList != null) {
				// Only the first four entries are read, and a shorter list is padded with zeros.
				// For example, [3, 4.5] yields q1 "3.0", q2 "4.5", q3 "0.0" and q4 "0.0".
				quarter1 = quarterList.Count > 0 ? (double)quarterList [ 0 ] : 0.0;
				quarter2 = quarterList.Count > 1 ? (double)quarterList [ 1 ] : 0.0;
				quarter3 = quarterList.Count > 2 ? (double)quarterList [ 2 ] : 0.0;
				quarter4 = quarterList.Count > 3 ? (double)quarterList [ 3 ] : 0.0;
			}
			temp.Add("q1", quarter1.ToString("0.0"));
			temp.Add("q2", quarter2.ToString("0.0"));
			temp.Add("q3", quarter3.ToString("0.0"));
			temp.Add("q4", quarter4.ToString("0.0"));
			return temp;
		}
	}
}
