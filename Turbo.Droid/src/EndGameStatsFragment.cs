/*
 * Shows end-of-quarter or end-of-game stats in a dialog. OnCreate records the current period.
 * OnCreateView fills in the texts, picks the visible buttons by IsGameOver, starts
 * LoadRankAndQuarters without waiting for it and subscribes to "EndGameStatsTimeCorrection".
 * OnDestroyView drops that subscription. A time correction for the recorded period closes the
 * dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Turbo.Droid.Extensions;

namespace Turbo.Droid
{
    /// <summary>
    /// The end-of-quarter and end-of-game stats over the gameplay screen: title and message, the
    /// user's points and rank, and one row per quarter. The content is EndGameStatsShared's.
    /// </summary>
    public class EndGameStatsFragment : DialogFragment
    {
        /// <summary>
        /// Set in OnCreateView and read by LoadRankAndQuarters after its awaits, so it still has to
        /// be the inflated root when those complete.
        /// </summary>
        View view;

        /// <summary>
        /// The period the stats were shown for, checked against later game clock updates.
        /// </summary>
        int statsPeriod;

        /// <summary>
        /// The bundle becomes Arguments, which Android keeps when it recreates the fragment.
        /// </summary>
        public static EndGameStatsFragment NewInstance(Bundle bundle)
        {
            var endGameStatsDialog = new EndGameStatsFragment { Arguments = bundle };
            return endGameStatsDialog;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(DialogFragmentStyle.Normal, Resource.Style.HorizontalSlideDialog);
            // Read once at creation, so later clock updates are compared with the period these
            // stats belong to, not with the period current at that moment.
            statsPeriod = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.EndGameStatsLayout, container, false);

            bool gameOver = EndGameStatsShared.IsGameOver();
            view.FindViewById<TextView>(Resource.Id.headerLbl).Text = EndGameStatsShared.GetTitleMessage();
            view.FindViewById<TextView>(Resource.Id.statsMessage).Text = EndGameStatsShared.GetBodyMessage();
            view.FindViewById<TextView>(Resource.Id.points).Text = EndGameStatsShared.GetEndGamePoints();

            TextView draftBtn = view.FindViewById<TextView>(Resource.Id.draftBtn);
            // A finished game shows only Next game. Otherwise Back to game shows, and Draft shows
            // as well when ShowDraftButton allows it.
            draftBtn.Visibility = !gameOver && EndGameStatsShared.ShowDraftButton() ? ViewStates.Visible : ViewStates.Gone;
            draftBtn.Click += (sender, e) =>
            {
                Dismiss();
                Intent intent = new Intent(DeviceState.currentActivity, typeof(Draft));
                // ClearTop brings forward a Draft screen already in the back stack and closes the
                // screens above it, instead of stacking another Draft.
                intent.AddFlags(ActivityFlags.ClearTop);
                DeviceState.currentActivity.StartActivity(intent);
            };

            TextView backToGameBtn = view.FindViewById<TextView>(Resource.Id.backToGameBtn);
            backToGameBtn.Visibility = gameOver ? ViewStates.Gone : ViewStates.Visible;
            backToGameBtn.Click += (sender, e) =>
            {
                Dismiss();
            };

            TextView nextGameBtn = view.FindViewById<TextView>(Resource.Id.nextGameBtn);
            nextGameBtn.Visibility = gameOver ? ViewStates.Visible : ViewStates.Gone;
            nextGameBtn.Click += async (sender, e) =>
            {
                Dismiss();
                await ViewManager.LeaveGame();
            };

            // This call is not awaited, so the view is returned with an empty rank and no rows,
            // and they fill in once the lookups finish.
            LoadRankAndQuarters();

            // A game clock that still runs in the period shown means the stats came too early.
            PubSub.SubscribeOnMainThread(this, "EndGameStatsTimeCorrection", gameObj =>
            {
                if (EndGameStatsShared.CheckForEndPeriodTimeCorrection(gameObj, statsPeriod))
                {
                    // Allowing state loss lets the dismissal go through even when the event
                    // arrives after the activity has saved its state, where Dismiss would throw.
                    DismissAllowingStateLoss();
                }
            });

            return view;
        }

        async void LoadRankAndQuarters()
        {
            view.FindViewById<TextView>(Resource.Id.rank).Text = await EndGameStatsShared.GetEndGameRank();

            LinearLayout rows = view.FindViewById<LinearLayout>(Resource.Id.endGameLayout);
            JArray quarterlyStats = await EndGameStatsShared.GetQuarterlyStats();
            // Every element has to be a JSON object. Rows are added in array order, and an empty
            // array adds none. A missing text field casts to null.
            foreach (JObject stats in quarterlyStats)
            {
                View row = LayoutInflater.From(rows.Context).Inflate(Resource.Layout.EndGameStatsRowLayout, rows, false);
                // White marks a quarter the user played, grey one without a result.
                var rowColor = Color.ParseColor((string)stats.SelectToken("rowcolor"));

                TextView quarter = row.FindViewById<TextView>(Resource.Id.endGameQuarter);
                TextView rank = row.FindViewById<TextView>(Resource.Id.endGameRank);
                TextView points = row.FindViewById<TextView>(Resource.Id.endGamePoints);
                quarter.Text = (string)stats.SelectToken("quarter");
                rank.Text = (string)stats.SelectToken("rank");
                points.Text = (string)stats.SelectToken("points");
                quarter.SetTextColor(rowColor);
                rank.SetTextColor(rowColor);
                points.SetTextColor(rowColor);

                // Null ids mean no athlete was drafted for the quarter, so no head is shown.
                var athleteId = (string)stats.SelectToken("athleteId");
                if (athleteId != null)
                {
                    row.FindViewById<ImageViewAsync>(Resource.Id.endGameAvatar).LoadPlayerHead((string)stats.SelectToken("athleteTeamId"), athleteId, true);
                }
                rows.AddView(row);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            // The dialog window exists by OnStart, so its animation and its transparent background
            // are set here.
            Dialog.Window.Attributes.WindowAnimations = Resource.Style.HorizontalSlideAnimation;
            Dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
        }

        public override void OnDestroyView()
        {
            // Matches the subscription made in OnCreateView. Without it, a recreated view would
            // add a second handler, and the old one would keep this fragment reachable.
            PubSub.Unsubscribe(this);
            base.OnDestroyView();
        }
    }
}
