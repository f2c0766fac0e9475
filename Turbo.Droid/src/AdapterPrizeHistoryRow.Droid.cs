/*
 * Backs a prize history list whose rows are either JSON prize records or GameHistoryGraph objects
 * held together in one untyped list. GetView checks each item's runtime type and builds either a
 * chart row, which hands the graph to a StatsChartView, or a prize row filled from the JSON
 * through ProfilesShared helpers. RefreshAll swaps in new prize records and tells the list to
 * redraw. Each call inflates a new row, so recycled views are never reused.
 */
using Newtonsoft.Json.Linq;
using System;

using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using Turbo;
using System.Collections.Generic;
using Android.OS;
using Android.Net;
using Android.Support.V4.Content;

namespace Turbo.Droid
{
	class PrizeHistoryRowAdapter : BaseAdapter<JObject>
	{
		private Profiles profiles;

		private Context rowContext;

		/// <summary>
		/// Typed as object so it can hold JObject prize records and GameHistoryGraph items side by
		/// side. GetItems returns this same instance, so changes a caller makes to it show up in
		/// the adapter.
		/// </summary>
		public List<object> items = new List<object>();

		public PrizeHistoryRowAdapter(Context context, List<object> _items)
		{
			// The cast throws InvalidCastException unless the context is a Profiles activity.
			profiles = (Profiles)context;
			items = _items;
			rowContext = context;
		}

		public override int Count
		{
			get
			{
				// A null list reads as an empty one rather than throwing.
				if(items == null) { return 0; }
				return items.Count;
			}
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override JObject this[int position]
		{
			get
			{
				return (JObject)items[position];
			}
		}

		public List<object> GetItems()
		{
			return items;
		}

		public void RefreshAll(JArray _items)
		{
			// Clears the shared list in place, so any list a caller got from GetItems is emptied
			// and refilled too. Each element of _items must be a JSON object, because the foreach
			// cast throws on anything else.
			items.Clear();
			foreach (JObject i in _items)
			{
				items.Add(i);
			}

			// Makes the list view ask again for Count and GetView, so the new contents appear.
			NotifyDataSetChanged();
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			Object item = items[position];
			// The item's runtime type picks the row layout. Graph entries get a chart and
			// everything else is treated as a prize record.
			if (item is GameHistoryGraph)
			{
				return GetChartView(position, convertView, parent);
			}
			return GetPrizeView(position, convertView, parent);

		}

		private View GetPrizeView(int position, View convertView, ViewGroup parent)
		{
			View rowView = convertView;

			// A fresh row is inflated on every call. This keeps the Click handler added below from
			// piling up on a recycled view.
			rowView = LayoutInflater.From (rowContext).Inflate (Resource.Layout.layoutPrizeHistoryCell, (ViewGroup)null, false);

			JObject item = (JObject)items[position];

            TextView gameDateLabel = rowView.FindViewById<TextView>(Resource.Id.txtViewTimeHistory);
			ImageView homeTeamLogoBW = rowView.FindViewById<ImageView>(Resource.Id.ivHistoryHomeTeamBW);
			ImageView awayTeamLogoBW = rowView.FindViewById<ImageView>(Resource.Id.ivHistoryAwayTeamBW);
			TextView gameScoreLabel = rowView.FindViewById<TextView>(Resource.Id.txtViewPrizeScore);
			TextView seeMoreLabel = rowView.FindViewById<TextView>(Resource.Id.txtViewSeeMore);
			LinearLayout fullGamePrizeLayout = rowView.FindViewById<LinearLayout>(Resource.Id.layoutMyPrizePodium);
			LinearLayout periodPrizeLayout = rowView.FindViewById<LinearLayout>(Resource.Id.layoutPeriodPrize);
			TextView positionLabel = rowView.FindViewById<TextView>(Resource.Id.txtViewPosition);
			TextView rankingLabel = rowView.FindViewById<TextView>(Resource.Id.txtViewYourPosition);
			TextView periodLabel = rowView.FindViewById<TextView>(Resource.Id.txtViewPeriodTitle);
			TextView pointsScoreLabel = rowView.FindViewById<TextView>(Resource.Id.txtViewPointsScore);

            // A null or empty redemption URL hides the "see more" link. Any other value shows it
            // and makes it open that URL.
            string redemptionUrl = ProfilesShared.GetPrizeRedemptionUrl(item);

            if (string.IsNullOrEmpty(redemptionUrl))
            {
                seeMoreLabel.Visibility = ViewStates.Gone;
            }
            else {
                seeMoreLabel.Visibility = ViewStates.Visible;
                seeMoreLabel.Click += (object sender, EventArgs e) =>
                {
                    // Opens the URL with an ACTION_VIEW intent started from the activity tracked
                    // in DeviceState.
                    var uri = Android.Net.Uri.Parse(redemptionUrl);
                    var intent = new Intent(Intent.ActionView, uri);
                    DeviceState.currentActivity.StartActivity(intent);
                };
            }
            
			gameDateLabel.Text = ProfilesShared.GetShortGameDate(item);
			homeTeamLogoBW.SetImageResource(Helpers.GetTeamLogoResource (DeviceState.currentActivity, ProfilesShared.GetHomeTeamId(item).ToString(), "bw_logo"));
			awayTeamLogoBW.SetImageResource(Helpers.GetTeamLogoResource (DeviceState.currentActivity, ProfilesShared.GetAwayTeamId(item).ToString(), "bw_logo"));
			gameScoreLabel.Text = string.Format(AndroidLocalizer.StringForKey(StringKey.profile_stats_history_score), ProfilesShared.GetScore(item));

			// Only one of the two layouts is visible. Full-game prizes show a podium position, and
			// period prizes show the period name and points score.
			if (ProfilesShared.IsFullGamePrize(item))
			{
                fullGamePrizeLayout.Visibility = ViewStates.Visible;
                periodPrizeLayout.Visibility = ViewStates.Gone;
                positionLabel.Text = ProfilesShared.TotalPrizePosition(item);
				rankingLabel.Text = AndroidLocalizer.StringForKey(StringKey.profile_stats_place);
			}
			else
			{
                fullGamePrizeLayout.Visibility = ViewStates.Gone;
                periodPrizeLayout.Visibility = ViewStates.Visible;
                periodLabel.Text = ProfilesShared.PrizePeriod(item, AndroidLocalizer.StringForKey);
                pointsScoreLabel.Text = ProfilesShared.PrizeScore(item, AndroidLocalizer.StringForKey);
			}

			return rowView;
		}

		private View GetChartView(int position, View convertView, ViewGroup parent)
		{
			View rowView = convertView;
			rowView = LayoutInflater.From (rowContext).Inflate (Resource.Layout.layoutPrizeHistoryGraphCell, (ViewGroup)null, false);

			GameHistoryGraph graph = (GameHistoryGraph)items [position];

			StatsChartView historyGraph = rowView.FindViewById<StatsChartView> (Resource.Id.historyGraphView);
			
			// The chart view stores the graph and asks to be redrawn, so the drawing happens on
			// its next draw pass.
			historyGraph.SetClipPath (graph);

            return rowView;
            
		}
	}
}
