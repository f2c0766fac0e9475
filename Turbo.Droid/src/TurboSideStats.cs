/*
 * Shows the on-court player's points, rebounds, assists, steals, blocks and turnovers in a narrow
 * side panel of the gameplay screen. InflateToLayout creates the panel, gives it the parent's
 * stats ID and adds it to the given layout. PageLoader and AutoUpdateAthleteStats then fill its
 * text views from the shared turbo state, so they need the inflated view to exist first.
 */
using Android.Widget;
using Turbo;
using Android.Graphics;
using Android.Views;
using Android.Util;
using Android.Content;
using PubSubLib;

namespace Turbo.Droid
{
    public class TurboSideStats
    {
        Gameplay parent;
        private Android.Views.View view;
        /// <summary>
        /// Read once when the instance is created; a later reassignment of
        /// ApplicationState.TurboState is not seen by this instance.
        /// </summary>
        private TurboState t = ApplicationState.TurboState;

        public TurboSideStats(Gameplay _parent)
        {
            parent = _parent;
            view = new Android.Views.View(parent);
        }

        public void InflateToLayout(RelativeLayout layout, DisplayMetrics layoutMetrics)
        {
            // Base stats layout
            view = parent.LayoutInflater.Inflate(Resource.Layout.TurboSideStats, null);
            // Set the ID so that other classes can use it.
            view.Id = parent.GetStatsLayoutId();
            // Set up turbo stats look
            float triangleWidth = layoutMetrics.Density * 65;
            // Same width as the triangle in TurboParalax, 65 density-independent pixels (130 px at
            // density 2), with the full height of the parent.
            var tslayout = new RelativeLayout.LayoutParams((int)triangleWidth, ViewGroup.LayoutParams.MatchParent);

            view.LayoutParameters = tslayout;
            layout.AddView(view);
        }
        public void PageLoader()
        {
            AutoUpdateAthleteStats();
        }

        public void AutoUpdateAthleteStats()
        {

            var playerdata = t.athletesGameData.GetPlayerOnCourtStats();

            // With no on-court player data, the six fields keep whatever text they already show.
            if (playerdata != null)
            {
                // Sets the gameplay hud stats for THE on court player
                view.FindViewById<TextView>(Resource.Id.gameplayHudStatsPoints).Text = ((playerdata)["point"]).ToString();
                view.FindViewById<TextView>(Resource.Id.gameplayHudStatsRebounds).Text = ((playerdata)["rebound"]).ToString();
                view.FindViewById<TextView>(Resource.Id.gameplayHudStatsAssists).Text = ((playerdata)["assist"]).ToString();
                view.FindViewById<TextView>(Resource.Id.gameplayHudStatsSteals).Text = ((playerdata)["steal"]).ToString();
                view.FindViewById<TextView>(Resource.Id.gameplayHudStatsBlocks).Text = ((playerdata)["block"]).ToString();
                view.FindViewById<TextView>(Resource.Id.gameplayHudStatsTurnovers).Text = ((playerdata)["turnover"]).ToString();
            }
        }

        public Android.Views.View GetView()
        {
            return view;
        }

        void UnsubscribeAll()
        {
            PubSub.Unsubscribe(this);
        }
    }
}
