/*
 * Lays out a four-point chart of an athlete's per-quarter values and joins the points with lines.
 * DrawLines ranks each quarter's value against all four and animates each point's label and center
 * marker to the height for that rank. When the Q4 marker's animation ends, it calls AnimateLines,
 * which reads the markers' screen rectangles and adds one AthleteStatsLine per neighbouring pair
 * to the graph layout. The layout is emptied at the start of each DrawLines call, so lines from
 * earlier calls do not pile up.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Java.Lang;

namespace Turbo.Droid
{
    public static class AthleteStats
    {
        /// <summary>
        /// Reads the rectangles only after the markers have moved, so it must run after their
        /// animations end. It adds three lines: Q1 to Q2, Q2 to Q3 and Q3 to Q4.
        /// </summary>
        static private void AnimateLines(Draft view, ImageView q1, ImageView q2, ImageView q3, ImageView q4)
        {
            Rect loc1 = new Rect();
            q1.GetGlobalVisibleRect(loc1);
            Rect loc2 = new Rect();
            q2.GetGlobalVisibleRect(loc2);
            Rect loc3 = new Rect();
            q3.GetGlobalVisibleRect(loc3);
            Rect loc4 = new Rect();
            q4.GetGlobalVisibleRect(loc4);

            var relativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.selected_athlete_performance_graph);
            var line1 = new AthleteStatsLine(view.BaseContext, loc1, loc2);
            relativeLayout.AddView(line1);

            var line2 = new AthleteStatsLine(view.BaseContext, loc2, loc3);
            relativeLayout.AddView(line2);

            var line3 = new AthleteStatsLine(view.BaseContext, loc3, loc4);
            relativeLayout.AddView(line3);
        }

        static public void DrawLines(Draft view, JObject athlete)
        {
            var relativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.selected_athlete_performance_graph);
            // Removes the lines from a previous call, because AnimateLines adds its new lines into
            // this same layout.
            relativeLayout.RemoveAllViewsInLayout();

            var q1Center = view.FindViewById<ImageView>(Resource.Id.graphPoint1Center);
            var q2Center = view.FindViewById<ImageView>(Resource.Id.graphPoint2Center);
            var q3Center = view.FindViewById<ImageView>(Resource.Id.graphPoint3Center);
            var q4Center = view.FindViewById<ImageView>(Resource.Id.graphPoint4Center);

            var quarters = new List<string>();
            quarters.Add("Q1");
            quarters.Add("Q2");
            quarters.Add("Q3");
            quarters.Add("Q4");

            var q1Point = view.FindViewById<LinearLayout>(Resource.Id.graph_point_1);
            var q1Label = view.FindViewById<TextView>(Resource.Id.graph_point_1_label);
            var q2Point = view.FindViewById<TextView>(Resource.Id.graph_point_2_label);
            var q3Point = view.FindViewById<TextView>(Resource.Id.graph_point_3_label);
            var q4Point = view.FindViewById<TextView>(Resource.Id.graph_point_4_label);

            // A point can travel over the container height minus one marker and one label, so a
            // lowest-ranked point still fits. For example, a 300 px container with a 40 px marker
            // and a 20 px label gives a range of 0 to 240.
            int labelHeight = q1Center.Height + q1Label.Height;
            var containerHeight = q1Point.Height;

            float density = view.Resources.DisplayMetrics.Density;

            int animationDuration = 350;
            // This is 15 dp in pixels, which is 30 px at density 2.
            float moveAmount = density * 15f;

            // The expression GetY() + (h - GetY()) reduces to h, so each target is an absolute y,
            // not an offset. Center markers sit a further moveAmount below their label.
            int q1Height = (int)GetChartHeight(0, (containerHeight - labelHeight), athlete, "q1", quarters);
            q1Label.Animate().Y(q1Label.GetY() + (q1Height - q1Label.GetY())).SetDuration(animationDuration);
            q1Center.Animate().Y(q1Center.GetY() + (q1Height - q1Center.GetY()) + moveAmount).SetDuration(animationDuration);

            //get point for q2
            int q2Height = (int)GetChartHeight(0, (containerHeight - labelHeight), athlete, "q2", quarters);
            q2Point.Animate().Y(q2Point.GetY() + (q2Height - q2Point.GetY())).SetDuration(animationDuration);
            q2Center.Animate().Y(q2Center.GetY() + (q2Height - q2Center.GetY()) + moveAmount).SetDuration(animationDuration);


            //get point for q3
            int q3Height = (int)GetChartHeight(0, containerHeight - labelHeight, athlete, "q3", quarters);
            q3Point.Animate().Y((q3Point.GetY() + (q3Height - q3Point.GetY()))).SetDuration(animationDuration);
            q3Center.Animate().Y((q3Center.GetY() + (q3Height - q3Center.GetY())) + moveAmount).SetDuration(animationDuration);

            //get point for q4
            int q4Height = (int)GetChartHeight(0, containerHeight - labelHeight, athlete, "q4", quarters);
            q4Point.Animate().Y(q4Point.GetY() + (q4Height - q4Point.GetY())).SetDuration(animationDuration);
            // All eight animations start together with the same 350 ms duration, so the end of
            // this last one marks the moment every marker is in place.
            q4Center.Animate().Y((q4Center.GetY() + (q4Height - q4Center.GetY())) + moveAmount)
                .SetDuration(animationDuration)
                .WithEndAction(new Runnable(() =>
                {
                    AnimateLines(view, q1Center, q2Center, q3Center, q4Center);
                }));
        }

        /// <summary>
        /// Maps a quarter's rank among the four values to a y inside the range, with larger values
        /// placed higher on screen. With min 0 and max 240, the ranks from highest to lowest give
        /// -8, 72, 152 and 232.
        /// </summary>
        static double GetChartHeight(double min, double max, JObject stats, string key, List<string> quarters)
        {
            try
            {
                var points = new List<double>();
                for (int i = 0; i < quarters.Count; i++)
                {
                    // JSON has them as lower case ... 
                    var temp = (string)stats.SelectToken(quarters[i].ToLower());
                    var d = double.Parse(temp);
                    points.Add(d);
                }
                // The ascending sort makes the list index the rank: 0 is the smallest value and 3
                // the largest.
                points.Sort();
                // JSON has them as lower case ...
                var c = (string) stats.SelectToken(key);
                var a = double.Parse(c);
                // With equal values, IndexOf returns the first match, so tied quarters share the
                // lower rank. For 5, 5, 7, 9, both 5s get rank 0 and no quarter gets rank 1.
                var index = points.IndexOf(a);

                // offset of the center of ImageView vs. the bottom of the Text containing it.
                var diff = 8;

                if (index == 3) // max value
                {
                    return min - diff;
                }
                if (index == 2) // 2nd in line
                {
                    return min + (max - min) / 3 - diff;
                }
                if (index == 1) // 3rd in line
                {
                    return max - (max - min) / 3 - diff;
                }
                if (index == 0) // min Value
                {
                    return max - diff;
                }
                // Reached when the key's value is not among the four, which places the point at 0.
                return 0;
            }
            catch (System.Exception e)
            {
                // A missing or non-numeric quarter lands here, and the point is placed at 0, the
                // top of the range.
                Console.WriteLine("AthleteStats : GetChartHeight ERROR " + e.Message);
                return 0;
            }
        }
    }
}
