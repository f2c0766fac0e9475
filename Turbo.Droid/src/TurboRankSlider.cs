/*
 * Manages an off-screen rank chart panel. It inflates the layout and adds a RankGrid, then moves
 * an indicator down the rail and flashes up or down arrows as the player's leaderboard rank
 * changes. InflateToLayout must run before any update, because it replaces the placeholder view
 * that every later lookup uses. Rank updates come either from fetching the global leaderboard for
 * the current period or from items passed in. Both paths go through the same label, arrow and
 * slider steps, and oldRank is the only state kept between updates.
 */
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Views.Animations;
using Android.Widget;
using Newtonsoft.Json.Linq;
using static Android.Views.View;
using static Android.Widget.RelativeLayout;

namespace Turbo.Droid
{
    public class TurboRankSlider
    {
        private Gameplay parent;
        private Android.Views.View view;
        /// <summary>
        /// Last rank shown; it starts at 1, so the first real rank is compared against first place.
        /// </summary>
        int oldRank = 1;

        public TurboRankSlider(Gameplay _parent)
        {
            parent = _parent;
            // Placeholder built with the parent as its context; InflateToLayout reads its
            // Resources for density before replacing it.
            view = new Android.Views.View(parent);
        }

        public void InflateToLayout(RelativeLayout layout, Android.Util.DisplayMetrics layoutMetrics)
        {
            float density = view.Resources.DisplayMetrics.Density;
            view = parent.LayoutInflater.Inflate(Resource.Layout.turbochart, null);
            float bottomMargin = density * 70;
            // The rail takes half of the screen height left after a 70dp margin; the same height
            // sizes both the panel and its RankGrid.
            float railHeight = (view.Resources.DisplayMetrics.HeightPixels - bottomMargin) / 2;

            float width = 100 * density;

            view.LayoutParameters = new RelativeLayout.LayoutParams((int)width, (int)railHeight);
            // Move it behind the right edge of the screen
            float rightEdgeLengthDp = layoutMetrics.Density * 65;
            view.SetY(bottomMargin);
            // X is the screen width plus 65dp, so the panel starts fully past the right edge.
            view.SetX(layoutMetrics.WidthPixels + rightEdgeLengthDp);

            layout.AddView(view);

            RelativeLayout rankSlider = view.FindViewById<RelativeLayout>(Resource.Id.rankslider);
            RankGrid rankGrid = new RankGrid(rankSlider.Context);
            rankGrid.Load(width, railHeight);
            rankSlider.AddView(rankGrid);

            // All four arrow views start transparent; RunAnimations fades a matching pair in when
            // the rank changes.
            view.FindViewById<ImageView>(Resource.Id.down_arrow_green).Alpha = 0;
            view.FindViewById<ImageView>(Resource.Id.up_arrow_red).Alpha = 0;
            view.FindViewById<TextView>(Resource.Id.down_arrow_text_green).Alpha = 0;
            view.FindViewById<TextView>(Resource.Id.up_arrow_text_red).Alpha = 0;

            RelativeLayout indicatorRelativeView = view.FindViewById<RelativeLayout>(Resource.Id.relativegameplayviewIndicator);
            indicatorRelativeView.SetY(density * 10);
        }

        public async void PageLoader()
        {
            JArray userItems = await GameplayShared.GetLeaderboardItems(ApplicationState.TurboState.gametableGameData.GetCurrentPeriod(), LeaderboardGroup.GLOBAL);

            ManualSetRankSlider(userItems);
        }

        public Android.Views.View GetView()
        {
            return view;
        }

        private void ManualSetRankSlider(JArray leaderboardItems)
        {
            string rank = ApplicationState.TurboState.leaderboardGameData.GetMyRank(leaderboardItems);
            // rank must be an integer string, since int.Parse throws otherwise; it is parsed again
            // for each animation call.
            string rankOrdinal = IntegerExtensions.Ordinal(int.Parse(rank));

            view.FindViewById<TextView>(Resource.Id.rankLabel).TextFormatted = Helpers.GetOnFireAttributedText(rank, rankOrdinal, 10);

            // AnimateRankChangeIndicator compares against oldRank and then overwrites it, so a
            // repeated rank shows no arrow.
            AnimateRankChangeIndicator(int.Parse(rank));
            AnimateRankSlider(int.Parse(rank));
        }

        public async void AutoUpdateNewPeriod()
        {
            /// Period updated from events. Update leaderboard based on new period.
            JArray leaderboardItems = await GameplayShared.GetLeaderboardItems(ApplicationState.TurboState.gametableGameData.GetCurrentPeriod(), LeaderboardGroup.GLOBAL);
            ManualSetRankSlider(leaderboardItems);
        }

        /// <summary>
        /// Same steps as ManualSetRankSlider, but using items supplied by the caller instead of
        /// fetched ones.
        /// </summary>
        public void AutoUpdateRankSlider(JArray items)
        {
            string rank = ApplicationState.TurboState.leaderboardGameData.GetMyRank(items);
            string rankOrdinal = IntegerExtensions.Ordinal(int.Parse(rank));

            view.FindViewById<TextView>(Resource.Id.rankLabel).TextFormatted = Helpers.GetOnFireAttributedText(rank, rankOrdinal, 10);
            AnimateRankChangeIndicator(int.Parse(rank));
            AnimateRankSlider(int.Parse(rank));
        }

        private void AnimateRankSlider(int myRank)
        {
            RelativeLayout relativeView = view.FindViewById<RelativeLayout>(Resource.Id.relativegameplayviewIndicator);

            int entryCount = ApplicationState.TurboState.gametableGameData.GetEntryCount();
            float density = view.Resources.DisplayMetrics.Density;
            float rankSliderY = density * 10;

            // When myRank is 0, that means the user has not scored yet and is waiting to score their first arrow animation, so the rank slider stays at the top
            // If there's only 1 entry, that means there's only 1 player who is leading, so the rank slider stays at the top
            if (myRank != 0 && entryCount > 1)
            {
                float panelHeight = view.LayoutParameters.Height;
                float count = entryCount;

                // Rank maps linearly from the top (rank 1) to the panel bottom (last rank); count
                // is a float, so the division keeps fractions. With 11 entries, height 400 and
                // density 2: rank 6 gives 200, rank 11 gives 400 − 40 = 360, and rank 1 gives 0,
                // which becomes 20.
                rankSliderY = ((myRank - 1) / (count - 1)) * panelHeight;
                // Account for the padding at the end, so ordinals fit.
                rankSliderY = myRank == entryCount ? rankSliderY - 20 * (float)density : rankSliderY;
                // If it's 0, set it to the top padding
                rankSliderY = rankSliderY == 0 ? density * 10 : rankSliderY;
            }

            // Animates the indicator's TranslationY over 1.5 seconds with an ease-in-out curve.
            relativeView.Animate().SetInterpolator(new AccelerateDecelerateInterpolator()).SetDuration(1500).TranslationY(rankSliderY);
        }

        private void AnimateRankChangeIndicator(int newRank)
        {
            ImageView upImage = view.FindViewById<ImageView>(Resource.Id.up_arrow_red);
            ImageView downImage = view.FindViewById<ImageView>(Resource.Id.down_arrow_green);
            TextView upText = view.FindViewById<TextView>(Resource.Id.up_arrow_text_red);
            TextView downText = view.FindViewById<TextView>(Resource.Id.down_arrow_text_green);

            // A smaller number is a better rank, so a lower number shows the red up arrow with the
            // gain; for example, going from 5 to 3 shows 2.
            if (newRank < oldRank)
            {
                // Went up rank
                upText.Text = (oldRank - newRank).ToString();
                RunAnimations(upImage, upText);
            }
            else if (newRank > oldRank)
            {
                // Went down rank
                downText.Text = (newRank - oldRank).ToString();
                RunAnimations(downImage, downText);
            }

            oldRank = newRank;
        }

        private void RunAnimations(ImageView iv, TextView tv)
        {
            // Each view fades in over 200 ms, then its end action fades it back out over 3
            // seconds.
            iv.Animate().SetInterpolator(new AccelerateDecelerateInterpolator()).SetDuration(200).Alpha(1).WithEndAction(new Java.Lang.Runnable
            (
                () => { iv.Animate().SetInterpolator(new AccelerateDecelerateInterpolator()).SetDuration(3000).Alpha(0); }
            ));

            tv.Animate().SetInterpolator(new AccelerateDecelerateInterpolator()).SetDuration(200).Alpha(1).WithEndAction(new Java.Lang.Runnable
            (
                () => { tv.Animate().SetInterpolator(new AccelerateDecelerateInterpolator()).SetDuration(3000).Alpha(0); }
            ));
        }
    }
}
